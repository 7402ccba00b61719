/*
 * Rents a video in three postbacks: Button3_Click normalizes the client code, looks the client up
 * and enables Button2 only when FillByEstado returns no tAlquiler rows for them; Button2_Click
 * normalizes the video code, checks stock and writes price times the months in TextBox4 into
 * lbl_Precio; Button1_Click takes one off the stock and inserts a tAlquiler row with that amount.
 * Button4_Click recomputes the amount for the current months. The steps pass data only through
 * TextBox1, TextBox2 and lbl_Precio.
 */
using System;

namespace P_Taller3
{
    public partial class Alquilar_Video : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before any click handler on each request, so Button2 is on only when
            // Button3_Click enables it in that same request.
            Button2.Enabled = false;
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            try
            {
                string codigo;
                // '5' and 'C5' both become 'C0005'; all leading 'C's are trimmed, and the padding
                // never shortens longer input.
                codigo = "C" + TextBox1.Text.TrimStart('C').PadLeft(4, '0');
                TextBox1.Text = codigo;
                P_Taller3.dsVideoTableAdapters.tClienteTableAdapter ta;
                ta = new P_Taller3.dsVideoTableAdapters.tClienteTableAdapter();
                dsVideo ds;
                ds = new dsVideo();
                ta.FillByXCod(ds.tCliente, codigo);
                // Zero or several matching rows both fall to 'Cliente No Existe'.
                if (ds.tCliente.Count == 1)
                {
                    lbl_estado.Text = ds.tCliente[0].Nombre_Cliente + " " + ds.tCliente[0].Apellidos_Cliente;
                    P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter tAq;
                    tAq = new P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter();
                    dsVideo dsAq;
                    dsAq = new dsVideo();

                    tAq.FillByEstado(dsAq.tAlquiler, codigo);

                    Button2.Enabled = true;

                    // An empty FillByEstado result keeps Button2 enabled and moves focus to
                    // TextBox2; any row switches the label to the 'Debe' message and turns Button2
                    // off.
                    if (dsAq.tAlquiler.Count == 0)
                    {
                       
                        Button2.Enabled = true;
                        TextBox2.Enabled = true;
                        TextBox2.Focus();
                    }
                    else
                    {
                        lbl_estado.Text = "el cliente " + ds.tCliente[0].Nombre_Cliente + " " +
                            ds.tCliente[0].Apellidos_Cliente + " Debe";
                        Button2.Enabled = false;
                    }
                }
                else
                {
                    lbl_estado.Text = "Cliente No Existe";
                }
            }
            catch (Exception ex)
            {
                lbl_estado.Text = ex.Message;
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            try
            {
                string codigo;
                codigo = "V" + TextBox2.Text.TrimStart('V').PadLeft(4, '0');
                // The months are parsed before the normalized code is written back, so a
                // non-numeric TextBox4 throws here, leaves TextBox2 as typed and puts the message
                // in lbl_estado.
                int meses = Convert.ToInt32(TextBox4.Text);
                TextBox2.Text = codigo;

                decimal totalaPagar;


                P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter ta;
                ta = new P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter();
                dsVideo ds;
                ds = new dsVideo();
                ta.FillByXCod(ds.tVideo1, codigo);
                if (ds.tVideo1.Count == 1)
                {
                    // Stock above zero enables Button1 and fills lbl_Precio, so price 4.00 for 2
                    // months gives 8.00; zero sets Label9; a negative stock matches neither
                    // branch.
                    if (ds.tVideo1[0].Stock_Video > 0)
                    {
                        DetailsView1.DataBind();
                        //otn precio
                        Button1.Enabled = true;
                        totalaPagar = ds.tVideo1[0].Precio_Video * meses;
                        lbl_Precio.Text = Convert.ToString(totalaPagar);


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
                string codcliente = TextBox1.Text;
                string codvideo = TextBox2.Text;
                // Parses the amount written by Button2_Click or Button4_Click; both Convert calls
                // use the current culture for formatting and parsing.
                decimal preciovideo = Convert.ToDecimal(lbl_Precio.Text);


                //restamos 1 al stock
                P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter ta;
                ta = new P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter();
                dsVideo ds;
                ds = new dsVideo();

                ta.FillByXCod(ds.tVideo1, codvideo);
                // No count check: if TextBox2 holds a code with no match, tVideo1[0] throws before
                // any write and the message goes to lbl_estado.
                ds.tVideo1[0].Stock_Video = ds.tVideo1[0].Stock_Video - 1;
                ta.Update(ds);

                //actualizamos tablas Alquiler

                P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter ta2;
                ta2 = new P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter();
                dsVideo ds2;
                ds2 = new dsVideo();

                // A fresh dataset holding only this added row makes Update insert that row and
                // nothing else.
                ds2.tAlquiler.AddtAlquilerRow(codvideo,codcliente,DateTime.Now,DateTime.Now,preciovideo,false);
                ta2.Update(ds2);

                Label10.Text = "Alquiler completo";
                Button1.Enabled = false;
                DetailsView1.DataBind();
            }
            catch (Exception ex)
            {
                lbl_estado.Text = ex.Message;
            }
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            try
            {
                string codigo;
                // Read as Button2_Click wrote it back; no normalization happens here, so the
                // lookup relies on that earlier step.
                codigo = TextBox2.Text;
                int meses = Convert.ToInt32(TextBox4.Text);

                P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter ta;
                ta = new P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter();
                dsVideo ds;
                ds = new dsVideo();
                ta.FillByXCod(ds.tVideo1, codigo);

                decimal totalaPagar = ds.tVideo1[0].Precio_Video * meses;
                lbl_Precio.Text = Convert.ToString(totalaPagar);
            }
            catch (Exception ex)
            {
                lbl_estado.Text = ex.Message;
            }
        }
    }
}
