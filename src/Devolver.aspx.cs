/*
 * Looks up a client by normalized code and reports in Label4 whether FillByEstado returns any
 * tAlquiler rows for them, rebinding GridView1 when it does. Button2_Click separately normalizes a
 * video code, looks it up and enables Button1 only when its stock is above zero.
 */
using System;

namespace P_Taller3
{
    public partial class Devolver : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string codigo;
            // The code gets a 'C' prefix and is zero-padded to four characters, so '42' becomes
            // 'C0042'.
            codigo = "C" + TextBox1.Text.TrimStart('C').PadLeft(4, '0');
            TextBox1.Text = codigo;
            P_Taller3.dsVideoTableAdapters.tClienteTableAdapter ta;
            ta = new P_Taller3.dsVideoTableAdapters.tClienteTableAdapter();
            dsVideo ds;
            ds = new dsVideo();
            ta.FillByXCod(ds.tCliente,codigo);
            if (ds.tCliente.Count == 1)
            {
                Label4.Text=ds.tCliente[0].Nombre_Cliente+" "+ds.tCliente[0].Apellidos_Cliente;
                P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter tAq;
                tAq=new P_Taller3.dsVideoTableAdapters.tAlquilerTableAdapter();
                dsVideo dsAq;
                dsAq = new dsVideo();

                tAq.FillByEstado(dsAq.tAlquiler,codigo);

                // Button2 is enabled for every found client and disabled again only in the branch
                // where rows were returned, just before GridView1 is rebound.
                Button2.Enabled = true;

                if (dsAq.tAlquiler.Count == 0)
                {
                    Label4.Text = "el cliente " + ds.tCliente[0].Nombre_Cliente + " " + ds.tCliente[0].Apellidos_Cliente +" no Debe";
                 
                }
                else
                {
                    Label4.Text = "el cliente " + ds.tCliente[0].Nombre_Cliente + " " + 
                        ds.tCliente[0].Apellidos_Cliente +" Debe";
                    Button2.Enabled = false;
                    GridView1.DataBind();

                }
            }
            else
            {
                Label4.Text = "Cliente No Existe";
            }

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            try
            {
                string codigo;
                // Same rule with 'V', so 'V3' becomes 'V0003'.
                codigo = "V" + TextBox2.Text.TrimStart('V').PadLeft(4, '0');
                TextBox2.Text = codigo;
                P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter ta;
                ta = new P_Taller3.dsVideoTableAdapters.tVideo1TableAdapter();
                dsVideo ds;
                ds = new dsVideo();
                ta.FillByXCod(ds.tVideo1, codigo);
                if (ds.tVideo1.Count == 1)
                {
                    // Only a positive stock enables Button1; zero writes to Label5, and a negative
                    // stock changes nothing.
                    if (ds.tVideo1[0].Stock_Video > 0)
                    {
                       
                        Button1.Enabled = true;
                    }

                    else if (ds.tVideo1[0].Stock_Video == 0)
                    {
                        Label5.Text = "no hay stock disponible";
                    }
                }
                else
                {
                    Label5.Text = "No Existe la Pelicula";
                }
            }
            catch (Exception ex)
            {
                Label5.Text = ex.Message;
            }
        }
    }
}
