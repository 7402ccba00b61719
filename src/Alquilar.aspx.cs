/*
 * Runs one rental over four postbacks: Button2_Click finds the client and enables the video step
 * only when FillByEstado returns no tAlquiler rows for them, Button3_Click finds the video and
 * enables the months, price and confirm controls when its stock is above zero, Button4_Click puts
 * price times months into lbl_Precio, and Button1_Click subtracts one from the stock and inserts a
 * tAlquiler row with that amount. No fields are shared; each step reads what earlier ones left in
 * TextBox3, TextBox4 and lbl_Precio, so the steps must run in that order.
 */
using System;

namespace P_Taller3
{
    public partial class Alquilar : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs on every request before the click handlers, so these controls start
            // each request disabled unless a handler in that same request enables them.
            Button3.Enabled = false;
            Button4.Enabled = false;
            TextBox5.Enabled = false;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            string codigo;
            // Every leading 'C' is trimmed, the rest is left-padded with zeros to at least four
            // characters and one 'C' is put back: '12' and 'C12' both give 'C0012', while '12345'
            // is not cut and gives 'C12345'.
            codigo="C"+TextBox3.Text.TrimStart('C').PadLeft(4,'0');

            TextBox3.Text=codigo;
            P_Taller3.dsVideoTableAdapters.tClienteTableAdapter ta;
            ta=new P_Taller3.dsVideoTableAdapters.tClienteTableAdapter();
            dsVideo ds;
            ds = new dsVideo();
            ta.FillByXCod(ds.tCliente,codigo);
            if (ds.tCliente.Count == 1)
            {
                lbl_estado.Text=ds.tCliente[0].Nombre_Cliente+" "+ds.tCliente[0].Apellidos_Cliente;
                P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter tAq;
                tAq=new P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter();
                dsVideo dsAq;
                dsAq = new dsVideo();

                tAq.FillByEstado(dsAq.tAlquiler,codigo);

                Button2.Enabled = true;

                // Only an empty FillByEstado result enables Button3 and TextBox4; any returned row
                // replaces the name with the 'Debe' message.
                if (dsAq.tAlquiler.Count == 0)
                {
                  
                    Button3.Enabled = true;
                    TextBox4.Enabled = true;
                    TextBox4.Focus();
                }
                else
                {
                    lbl_estado.Text = "el cliente " + ds.tCliente[0].Nombre_Cliente + " " + 
                        ds.tCliente[0].Apellidos_Cliente +" Debe";
                    Button3.Enabled = false;
                }
            }
            else
            {
                lbl_estado.Text = "Cliente No Existe";
            }

        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            try
            {
                string codigo;
                // Same rule with 'V', so '7' becomes 'V0007'; it is written back because
                // Button4_Click and Button1_Click read TextBox4.Text as is.
                codigo = "V" + TextBox4.Text.TrimStart('V').PadLeft(4, '0');
                TextBox4.Text = codigo;
                P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter ta;
                ta = new P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter();
                dsVideo ds;
                ds = new dsVideo();
                ta.FillByXCod(ds.tVideo1, codigo);
                if (ds.tVideo1.Count == 1)
                {
                    // A stock of zero only sets Label9; a negative stock matches neither branch
                    // and leaves the page as it was.
                    if (ds.tVideo1[0].Stock_Video > 0)
                    {
                        DetailsView1.DataBind();
                        Button1.Enabled = true;
                        Button3.Enabled = true;
                        Button4.Enabled = true;
                        TextBox5.Enabled = true;
                    }

                    else if (ds.tVideo1[0].Stock_Video == 0)
                    {
                        Label9.Text = "no hay stock disponible";
                    }
                }
                else
                {
                    Label9.Text = "No Existe la Pelicula";
                }
            }
            catch (Exception ex)
            {
                lbl_estado.Text = ex.Message;
            }
           
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                string codcliente = TextBox3.Text;
                string codvideo = TextBox4.Text;
                // The amount is the text Button4_Click left in lbl_Precio; if it is not a number,
                // Convert.ToDecimal throws and the catch shows the message.
                decimal preciovideo = Convert.ToDecimal(lbl_Precio.Text);

                //restamos 1 al stock
                P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter ta;
                ta = new P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter();
                dsVideo ds;
                ds = new dsVideo();
                ta.FillByXCod(ds.tVideo1, codvideo);
                // Takes the first row without checking the count, so an unknown code throws here
                // before anything is written.
                ds.tVideo1[0].Stock_Video = ds.tVideo1[0].Stock_Video - 1;
                ta.Update(ds);

                //actualizamos tablas Alquiler
                
                P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter ta2;
                ta2 = new P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter();
                dsVideo ds2;
                ds2 = new dsVideo();

                // The new dataset holds only this added row, so Update inserts just that one row.
                ds2.tAlquiler.AddtAlquilerRow(codvideo,codcliente,DateTime.Now,DateTime.Now,preciovideo,false);
                ta2.Update(ds2);

                Label13.Text = "Alquiler completo";
                Button1.Enabled = false;
                DetailsView1.DataBind();
            }
            catch (Exception ex)
            {
                lbl_estado.Text = ex.Message;
            }
        }

        protected void TextBox5_TextChanged(object sender, EventArgs e)
        {

        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            try
            {
                string codigo;
                codigo = TextBox4.Text;
                P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter ta;
                ta = new P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter();
                dsVideo ds;
                ds = new dsVideo();
                ta.FillByXCod(ds.tVideo1, codigo);

                int meses=Convert.ToInt32(TextBox5.Text);
                // Price 2.50 with months '3' gives 7.50; a non-numeric TextBox5 makes
                // Convert.ToInt32 throw, and the message goes to lbl_estado.
                decimal totalaPagar=ds.tVideo1[0].Precio_Video*meses;
                lbl_Precio.Text = Convert.ToString(totalaPagar);
            }
            catch (Exception ex)
            {
                lbl_estado.Text = ex.Message;
            }
        }
    }
}
