/*
 * Hand-written typed DataSet over three tables, plus the TableAdapters that fill it and save it
 * through Npgsql. Each fill method opens its own connection from the bdvideoConnectionString entry
 * and runs a query with one code parameter into a table of the set. The Update methods push
 * changed rows back with commands whose parameters read the matching columns. Update writes only
 * the tables held by the dsVideo passed in, so rows must be filled and changed there, not in a
 * table returned by a GetData method.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace P_Taller3
{
    // DataSet tipado de bdvideo, escrito a mano: solo las tablas y miembros que usan las paginas.
    public partial class dsVideo : DataSet
    {
        /// <summary>
        /// The tables already exist here because property initializers run before the constructor
        /// body. Adding them gives each table a DataSet and makes them reachable through Tables by
        /// name.
        /// </summary>
        public dsVideo()
        {
            DataSetName = "dsVideo";
            Tables.Add(tCliente);
            Tables.Add(tVideo1);
            Tables.Add(tAlquiler);
        }

        public tClienteDataTable tCliente { get; } = new tClienteDataTable();
        public tVideo1DataTable tVideo1 { get; } = new tVideo1DataTable();
        public tAlquilerDataTable tAlquiler { get; } = new tAlquilerDataTable();

        /// <summary>
        /// Generic base that makes a DataTable hold rows of TRow. GetRowType names the row class
        /// and subclasses build it in NewRowFromBuilder. The indexer casts Rows[index], so it
        /// throws for a row of another type or an index out of range.
        /// </summary>
        public class TypedTable<TRow> : DataTable where TRow : DataRow
        {
            public int Count { get { return Rows.Count; } }
            public TRow this[int index] { get { return (TRow)Rows[index]; } }
            protected override Type GetRowType() { return typeof(TRow); }
        }

        public class tClienteDataTable : TypedTable<tClienteRow>
        {
            public tClienteDataTable()
            {
                TableName = "tCliente";
                // Result columns come back lowercase from the adapters' SELECTs and are matched to
                // these names because DataTable column lookup ignores case when there is no exact
                // match.
                Columns.Add("Cod_Cliente", typeof(string));
                Columns.Add("Nombre_Cliente", typeof(string));
                Columns.Add("Apellidos_Cliente", typeof(string));
            }

            /// <summary>
            /// Without this override the table would build plain DataRow objects and the indexer's
            /// cast would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tClienteRow(builder); }
        }

        public class tVideo1DataTable : TypedTable<tVideo1Row>
        {
            public tVideo1DataTable()
            {
                TableName = "tVideo1";
                Columns.Add("Cod_Video", typeof(string));
                Columns.Add("Titulo_Video", typeof(string));
                Columns.Add("Precio_Video", typeof(decimal));
                Columns.Add("Stock_Video", typeof(int));
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new tVideo1Row(builder); }
        }

        /// <summary>
        /// Rows are plain DataRow, so callers read them by column name.
        /// </summary>
        public class tAlquilerDataTable : TypedTable<DataRow>
        {
            public tAlquilerDataTable()
            {
                TableName = "tAlquiler";
                Columns.Add("Cod_Alquiler", typeof(int));
                Columns.Add("Cod_Video", typeof(string));
                Columns.Add("Cod_Cliente", typeof(string));
                Columns.Add("Fecha_Alquiler", typeof(DateTime));
                Columns.Add("Fecha_Devolucion", typeof(DateTime));
                Columns.Add("Precio_Alquiler", typeof(decimal));
                Columns.Add("Estado_Alquiler", typeof(bool));
            }

            public DataRow AddtAlquilerRow(string Cod_Video, string Cod_Cliente, DateTime Fecha_Alquiler, DateTime Fecha_Devolucion, decimal Precio_Alquiler, bool Estado_Alquiler)
            {
                // Passes null for Cod_Alquiler, a column the insert command never sends. The new
                // row has RowState Added, which is what makes tAlquilerTableAdapter.Update insert
                // it.
                return Rows.Add(null, Cod_Video, Cod_Cliente, Fecha_Alquiler, Fecha_Devolucion, Precio_Alquiler, Estado_Alquiler);
            }
        }

        public class tClienteRow : DataRow
        {
            internal tClienteRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// The getters cast the stored value, so a database NULL (DBNull) makes them throw
            /// InvalidCastException.
            /// </summary>
            public string Nombre_Cliente { get { return (string)this["Nombre_Cliente"]; } }
            public string Apellidos_Cliente { get { return (string)this["Apellidos_Cliente"]; } }
        }

        public class tVideo1Row : DataRow
        {
            internal tVideo1Row(DataRowBuilder builder) : base(builder) { }
            public decimal Precio_Video { get { return (decimal)this["Precio_Video"]; } }
            public int Stock_Video
            {
                get { return (int)this["Stock_Video"]; }
                // Assigning marks the row Modified and keeps the filled value as its Original
                // version, which the WHERE clause of tVideo1TableAdapter.Update compares.
                set { this["Stock_Video"] = value; }
            }
        }
    }
}

namespace P_Taller3.dsVideoTableAdapters
{
    // Base de los TableAdapters: la conexion de Web.config y las consultas por un codigo.
    public abstract class TableAdapterBase
    {
        /// <summary>
        /// Each call builds a new, closed connection; DataAdapter Fill and Update open and close a
        /// closed connection themselves.
        /// </summary>
        protected static NpgsqlConnection Connection()
        {
            return new NpgsqlConnection(ConfigurationManager.ConnectionStrings["bdvideoConnectionString"].ConnectionString);
        }

        // Un codigo nulo (cuadro vacio) no encuentra nada.
        protected static int Fill(DataTable dataTable, string sql, string cod)
        {
            var adapter = new NpgsqlDataAdapter(sql, Connection());
            // A SQL comparison with NULL is never true, which is why DBNull yields 0 rows instead
            // of an error.
            adapter.SelectCommand.Parameters.Add("cod", NpgsqlDbType.Text).Value = (object)cod ?? DBNull.Value;
            // Returns the number of rows added; they are appended to what dataTable already holds,
            // with no clearing.
            return adapter.Fill(dataTable);
        }

        // Comando cuyos parametros toman su valor de las columnas del mismo nombre.
        protected static NpgsqlCommand Command(string sql, params string[] columns)
        {
            // The parameters get no type; it comes from the value the adapter copies from each
            // row's current version during Update.
            var command = new NpgsqlCommand(sql, Connection());
            foreach (string column in columns)
                command.Parameters.Add(new NpgsqlParameter { ParameterName = column, SourceColumn = column });
            return command;
        }
    }

    public class tClienteTableAdapter : TableAdapterBase
    {
        public int FillByXCod(dsVideo.tClienteDataTable dataTable, string Cod_Cliente)
        {
            return Fill(dataTable, "SELECT cod_cliente, nombre_cliente, apellidos_cliente FROM tcliente WHERE cod_cliente = @cod", Cod_Cliente);
        }
    }

    public class tVideo1TableAdapter : TableAdapterBase
    {
        public int FillByXCod(dsVideo.tVideo1DataTable dataTable, string Cod_Video)
        {
            return Fill(dataTable, "SELECT cod_video, titulo_video, precio_video, stock_video FROM tvideo WHERE cod_video = @cod", Cod_Video);
        }

        public dsVideo.tVideo1DataTable GetDataByXCod(string Cod_Video)
        {
            var dataTable = new dsVideo.tVideo1DataTable();
            // The returned table belongs to no dsVideo, so Update(dsVideo) never writes changes
            // made to it.
            FillByXCod(dataTable, Cod_Video);
            return dataTable;
        }

        public int Update(dsVideo dataSet)
        {
            var adapter = new NpgsqlDataAdapter();
            // Solo si el stock sigue siendo el leido: si otro lo cambio entretanto, falla en vez de perder su cambio.
            adapter.UpdateCommand = Command("UPDATE tvideo SET stock_video = @Stock_Video WHERE cod_video = @Cod_Video AND stock_video = @Original_Stock_Video", "Stock_Video", "Cod_Video");
            // Reads the same column in its Original version. For example, read 2 and set to 1: the
            // command runs with @Stock_Video 1 and @Original_Stock_Video 2, and it matches nothing
            // if the stored stock is no longer 2.
            adapter.UpdateCommand.Parameters.Add(new NpgsqlParameter { ParameterName = "Original_Stock_Video", SourceColumn = "Stock_Video", SourceVersion = DataRowVersion.Original });
            // Only an update command is set, so only modified rows can be saved. When the WHERE
            // clause matches no row, the adapter throws DBConcurrencyException; otherwise it
            // returns the number of rows updated.
            return adapter.Update(dataSet.tVideo1);
        }
    }

    public class tAlquilerTableAdapter : TableAdapterBase
    {
        // Los alquileres del cliente aun no devueltos: lo que Debe.
        public int FillByEstado(dsVideo.tAlquilerDataTable dataTable, string Cod_Cliente)
        {
            return Fill(dataTable, "SELECT cod_alquiler, cod_video, cod_cliente, fecha_alquiler, fecha_devolucion, precio_alquiler, estado_alquiler FROM talquiler WHERE cod_cliente = @cod AND NOT estado_alquiler", Cod_Cliente);
        }

        public dsVideo.tAlquilerDataTable GetDataByEstado(string Cod_Cliente)
        {
            var dataTable = new dsVideo.tAlquilerDataTable();
            FillByEstado(dataTable, Cod_Cliente);
            return dataTable;
        }

        public int Update(dsVideo dataSet)
        {
            var adapter = new NpgsqlDataAdapter();
            // Only an insert command is set: rows Added in dataSet.tAlquiler become INSERTs
            // without cod_alquiler.
            adapter.InsertCommand = Command("INSERT INTO talquiler (cod_video, cod_cliente, fecha_alquiler, fecha_devolucion, precio_alquiler, estado_alquiler) VALUES (@Cod_Video, @Cod_Cliente, @Fecha_Alquiler, @Fecha_Devolucion, @Precio_Alquiler, @Estado_Alquiler)",
                "Cod_Video", "Cod_Cliente", "Fecha_Alquiler", "Fecha_Devolucion", "Precio_Alquiler", "Estado_Alquiler");
            // After success the adapter accepts the changes, so a second Update does not insert
            // the same rows again.
            return adapter.Update(dataSet.tAlquiler);
        }
    }
}
