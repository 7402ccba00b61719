/*
 * End-to-end tests that drive the running site's rental and return pages through Pagina, then
 * check label and table text and read the database directly. xUnit builds a new instance for each
 * test, so the constructor resets the fixture rows before every test. The theories run the same
 * cases on the three rental pages, each given its own box and button ids.
 */
using Npgsql;
using Xunit;

namespace P_Taller3.Tests
{
    // Cada prueba parte de sus propias filas: C0901 (no debe), C0902 (debe V0901),
    // V0901 (stock 2, 3.50) y V0902 (sin stock).
    public class PaginasTests
    {
        /// <summary>
        /// Used only to seed and check rows directly, outside the pages.
        /// </summary>
        const string Conexion = "Host=127.0.0.1;Database=bdvideo;Username=video;Password=video";

        public PaginasTests()
        {
            // Rentals go first because they hold the client and video codes deleted next. A
            // leftover C0901 rental would otherwise upset AssertAlquilado.
            Sql("DELETE FROM talquiler WHERE cod_cliente IN ('C0901', 'C0902')");
            Sql("DELETE FROM tcliente WHERE cod_cliente IN ('C0901', 'C0902')");
            Sql("DELETE FROM tvideo WHERE cod_video IN ('V0901', 'V0902')");
            Sql("INSERT INTO tcliente VALUES ('C0901', 'Ana', 'Prueba'), ('C0902', 'Luis', 'Moroso')");
            // Columns in order: code, title, price, stock. V0902 has stock 0 for the no-stock
            // cases.
            Sql("INSERT INTO tvideo VALUES ('V0901', 'Matrix', 3.50, 2), ('V0902', 'Alien', 2, 0)");
            // The only seeded rental: C0902 owes V0901, with estado false.
            Sql("INSERT INTO talquiler (cod_video, cod_cliente, precio_alquiler, estado_alquiler) VALUES ('V0901', 'C0902', 1, false)");
        }

        static object Sql(string sql)
        {
            using (var cn = new NpgsqlConnection(Conexion))
            {
                cn.Open();
                // ExecuteScalar returns the first column of the first row, or null when no row
                // comes back, as with DELETE and INSERT.
                return new NpgsqlCommand(sql, cn).ExecuteScalar();
            }
        }

        // Lo que escribe un alquiler: stock uno menos y una fila sin devolver con el precio.
        static void AssertAlquilado(string precio)
        {
            // Stock started at 2, so exactly one rental was written across the whole test, failed
            // attempts included.
            Assert.Equal(1, Sql("SELECT stock_video FROM tvideo WHERE cod_video = 'V0901'"));
            // Decimal equality ignores scale, so a parsed 10.50 matches a stored 10.5. The query
            // returns null, and the check fails, if no unreturned row exists.
            Assert.Equal(decimal.Parse(precio), Sql("SELECT precio_alquiler FROM talquiler WHERE cod_cliente = 'C0901' AND cod_video = 'V0901' AND NOT estado_alquiler"));
        }

        [Fact]
        public void Alquilar_BuscaClienteYPelicula_CalculaPrecio_Alquila()
        {
            // The box takes only the number; 901 finds C0901.
            var p = new Pagina("Alquilar.aspx").Click("Button2", ("TextBox3", "901"));
            Assert.Equal("Ana Prueba", p.Text("lbl_estado"));
            p.Click("Button3", ("TextBox4", "901"));
            Assert.Equal("Cod_Video V0901 Titulo_Video Matrix Precio_Video 3.50 Stock_Video 2", p.Text("DetailsView1"));
            // Sin meses no hay precio, y sin precio no se alquila: el error sale en lbl_estado.
            Assert.Contains("format", p.Click("Button4", ("TextBox5", "")).Text("lbl_estado"));
            Assert.Contains("format", p.Click("Button1").Text("lbl_estado"));
            // Searches again before the valid attempt; the final stock check of 1 shows the failed
            // clicks wrote nothing.
            p.Click("Button2", ("TextBox3", "901")).Click("Button3", ("TextBox4", "901"));
            // 3 months at 3.50 gives 10.50.
            Assert.Equal("10.50", p.Click("Button4", ("TextBox5", "3")).Text("lbl_Precio"));
            Assert.Equal("Alquiler completo", p.Click("Button1").Text("Label13"));
            AssertAlquilado("10.50");
        }

        [Fact]
        public void Alquilar_Video_BuscaPeliculaConPrecio_Recalcula_Alquila()
        {
            var p = new Pagina("Alquilar_Video.aspx").Click("Button3", ("TextBox1", "901"));
            Assert.Equal("Ana Prueba", p.Text("lbl_estado"));
            // Video and months go in one click, so the price shows right away: 2 × 3.50 = 7.00.
            p.Click("Button2", ("TextBox2", "901"), ("TextBox4", "2"));
            Assert.Contains("Matrix", p.Text("DetailsView1"));
            Assert.Equal("7.00", p.Text("lbl_Precio"));
            // Recalculates from the new months, 4 × 3.50 = 14.00, and that price is the one saved.
            Assert.Equal("14.00", p.Click("Button4", ("TextBox4", "4")).Text("lbl_Precio"));
            Assert.Equal("Alquiler completo", p.Click("Button1").Text("Label10"));
            AssertAlquilado("14.00");
        }

        [Fact]
        public void Alquiler_Video_BuscaPeliculaConPrecio_Alquila()
        {
            var p = new Pagina("Alquiler_Video.aspx").Click("Button6", ("TextBox1", "901"));
            Assert.Equal("Ana Prueba", p.Text("lbl_estado"));
            // No recalculate step here: the price from the search, 7.00, is the one saved.
            p.Click("Button5", ("TextBox2", "901"), ("TextBox4", "2"));
            Assert.Contains("Matrix", p.Text("DetailsView1"));
            Assert.Equal("7.00", p.Text("lbl_Precio"));
            Assert.Equal("Alquiler completo", p.Click("Button4").Text("Label10"));
            AssertAlquilado("7.00");
        }

        [Fact]
        public void Devolver_ListaLoQueDebeElCliente()
        {
            // Text turns tags into spaces, so V0901 and C0902 appear as adjacent cells of the
            // seeded rental.
            var p = new Pagina("Devolver.aspx").Click("Button1", ("TextBox1", "902"));
            Assert.Equal("el cliente Luis Moroso Debe", p.Text("Label4"));
            Assert.Contains("V0901 C0902", p.Text("GridView1"));
            Assert.Equal("el cliente Ana Prueba no Debe", p.Click("Button1", ("TextBox1", "901")).Text("Label4"));
            // C0901 has no unreturned rental, so V0901 is no longer listed.
            Assert.DoesNotContain("V0901", p.Text("GridView1"));
        }

        [Fact]
        public void Devolver_BuscaPelicula_SinStockONoExiste()
        {
            var p = new Pagina("Devolver.aspx").Click("Button1", ("TextBox1", "901"));
            // V0902 has stock 0; V0903 is not among the seeded videos.
            Assert.Equal("no hay stock disponible", p.Click("Button2", ("TextBox2", "902")).Text("Label5"));
            Assert.Equal("No Existe la Pelicula", p.Click("Button2", ("TextBox2", "903")).Text("Label5"));
        }

        [Theory]
        [InlineData("Alquilar.aspx", "TextBox3", "Button2")]
        [InlineData("Alquilar_Video.aspx", "TextBox1", "Button3")]
        [InlineData("Alquiler_Video.aspx", "TextBox1", "Button6")]
        public void PaginaDeAlquiler_ClienteQueDebeONoExiste(string pagina, string cuadro, string boton)
        {
            var p = new Pagina(pagina);
            // C0902 owes the seeded rental; C0903 is not seeded.
            Assert.Equal("el cliente Luis Moroso Debe", p.Click(boton, (cuadro, "902")).Text("lbl_estado"));
            Assert.Equal("Cliente No Existe", p.Click(boton, (cuadro, "903")).Text("lbl_estado"));
        }

        [Theory]
        [InlineData("Alquilar.aspx", "TextBox3", "TextBox4", "TextBox5", "Button2", "Button3")]
        [InlineData("Alquilar_Video.aspx", "TextBox1", "TextBox2", "TextBox4", "Button3", "Button2")]
        [InlineData("Alquiler_Video.aspx", "TextBox1", "TextBox2", "TextBox4", "Button6", "Button5")]
        public void PaginaDeAlquiler_PeliculaSinStockONoExiste(string pagina, string cliente, string video, string numero, string botonCliente, string botonVideo)
        {
            var p = new Pagina(pagina).Click(botonCliente, (cliente, "901"));
            Assert.Equal("no hay stock disponible", p.Click(botonVideo, (video, "902"), (numero, "1")).Text("Label9"));
            // Reloads the page and finds the client again, so the second case starts like the
            // first.
            p = new Pagina(pagina).Click(botonCliente, (cliente, "901"));
            Assert.Equal("No Existe la Pelicula", p.Click(botonVideo, (video, "903"), (numero, "1")).Text("Label9"));
        }

        [Fact]
        public void Alquilar_Video_SinNumero_MuestraElError()
        {
            var p = new Pagina("Alquilar_Video.aspx").Click("Button3", ("TextBox1", "901"));
            // An empty months box gives a format error and no price.
            p.Click("Button2", ("TextBox2", "901"), ("TextBox4", ""));
            Assert.Contains("format", p.Text("lbl_estado"));
            Assert.Equal("", p.Text("lbl_Precio"));
        }
    }
}
