/*
 * Builds SELECT statements for the admin search screens by putting caller-supplied field, table,
 * condition and order text into three templates. It runs them through one DataContext and returns
 * the rows as compact JSON. Each public method copies a template into a StringBuilder, turns blank
 * conditions into empty text, replaces the bracketed placeholders, then calls Select and
 * serializes the resulting list. A DbException is serialized in place of the rows, so callers
 * always receive a JSON string and must tell results from errors by its shape. The context is
 * opened in the constructor and shared by every call until Dispose.
 */
namespace Pelnovex.Web.Admin
{
    using System.Collections.Generic;
    using System.Text;
    using Newtonsoft.Json;
    using Pelnovex.Web.Storage;

    /// <summary>
    /// Proceso que contiene todos los métodos que recuperan información de búsqueda para las diferentes aplicaciones
    /// </summary>
    public sealed class InfoProcess : System.IDisposable
    {
        private const string SqlInfo = "SELECT *, B.ROW AS LASTROW FROM\t(SELECT A.* FROM (SELECT [Fields], ROW_NUMBER() OVER (ORDER BY [Orders]) AS ROW FROM [Tables] [Wheres]) AS A WHERE A.ROW < @StartPage) AS B WHERE B.ROW >= @EndPage";

        /// <summary>
        /// Count template, returning one row whose QUANTITY column holds the number of rows
        /// matching [Wheres].
        /// </summary>
        private const string SqlQuantity = @"SELECT COALESCE(COUNT(*),0) AS QUANTITY FROM [Tables] [Wheres]";

        /// <summary>
        /// Unpaged template in which [Wheres] and [Orders] receive whole clauses with their
        /// keywords, so either can vanish entirely.
        /// </summary>
        private const string SqlQuery = @"SELECT [Fields] FROM [Tables] [Wheres] [Orders]";

        // Objeto para manejar las instrucciones hacia la capa data del proceso
        private DataContext m_Context;

        /// <summary>
        /// Libera los recursos de la clase
        /// </summary>
        public void Dispose()
        {
            // Releases the context shared by all queries, so no method of this instance should be
            // called afterwards.
            if (m_Context != null)
            {
                m_Context.Dispose();
            }
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="conectionString">Cadena de conexion y proveedor</param>
        public InfoProcess(string conectionString)
        {
            // The one context built here serves every query this instance runs.
            this.m_Context = new DataContext(conectionString);
        }

        /// <summary>
        /// Recupera información global según la consulta que se envie
        /// </summary>
        /// <param name="fields">Campos a retornar en la consulta</param>
        /// <param name="orders">Ordenes que se aplicaran para retornar la consulta</param>
        /// <param name="tables">Tablas que se usaran en la consulta</param>
        /// <param name="wheres">Condiciones que aplicaran en la consulta</param>
        /// <param name="qty">Cantidad de registros que se desea retornar</param>
        /// <param name="start">Página inicial que se desea leer</param>
        /// <returns>Cadena JSon con la información resultante de la consulta</returns>
        public string GetInfoGlobal(string fields, string orders, string tables, string wheres, int qty, int start)
        {
            string Return = "";
            try
            {
                StringBuilder Sql = new StringBuilder(InfoProcess.SqlInfo);

                // Null or blank conditions become an empty string so the Length test below cannot
                // throw.
                if (string.IsNullOrWhiteSpace(wheres)) wheres = "";
                Sql.Replace("[Fields]", fields);
                Sql.Replace("[Orders]", orders);
                Sql.Replace("[Tables]", tables);
                // Conditions shorter than two characters add no WHERE clause, and longer ones are
                // prefixed with WHERE and inserted unchanged.
                Sql.Replace("[Wheres]", (wheres.Length > 1) ? " WHERE " + wheres : "");

                // StartPage is qty + start and EndPage is start, so rows start through start + qty
                // - 1 come back. For example, qty 10 and start 21 give ROW < 31 and ROW >= 21,
                // which is rows 21 to 30, while qty 0 matches nothing.
                List<DataRow> Datos = m_Context.Select(Sql.ToString(), new DataParam("StartPage", qty + start), new DataParam("EndPage", start));
                // Each DataRow becomes a JSON object and the list becomes a JSON array.
                Return = JsonConvert.SerializeObject(Datos, Formatting.None);
            }
            catch (DbException err)
            {
                // Only database errors are caught here, and the exception itself is serialized, so
                // the caller gets an object instead of an array.
                Return = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return Return;
        }

        /// <summary>
        /// Obtiene la información de la cantidad de registros de las tablas
        /// </summary>
        /// <param name="tables">Tablas</param>
        /// <param name="wheres">Condiciones del query</param>
        /// <returns>Cantidad de registros de las tablas</returns>
        public string GetInfoQuantity(string tables, string wheres)
        {
            string Return = "";
            try
            {
                StringBuilder Sql = new StringBuilder(InfoProcess.SqlQuantity);

                if (string.IsNullOrWhiteSpace(wheres)) wheres = "";

                Sql.Replace("[Tables]", tables);
                Sql.Replace("[Wheres]", (wheres.Length > 1) ? " WHERE " + wheres : "");

                // No parameters are passed because all values are part of the text, and the result
                // is an array holding a single row.
                List<DataRow> Datos = m_Context.Select(Sql.ToString());
                Return = JsonConvert.SerializeObject(Datos, Formatting.None);
            }
            catch (DbException err)
            {
                Return = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return Return;
        }

        /// <summary>
        /// Recupera información global según la consulta que se envie
        /// </summary>
        /// <param name="fields">Campos a retornar en la consulta</param>
        /// <param name="tables">Tablas que se usaran en la consulta</param>
        /// <param name="wheres">Condiciones que aplicaran en la consulta</param>
        /// <param name="orders">Ordenes que se aplicaran para retornar la consulta</param>
        /// <returns>Cadena JSon con la información resultante de la consulta</returns>
        public string GetInfoQuery(string fields, string tables, string wheres, string orders)
        {
            string Return = "";
            try
            {
                StringBuilder Sql = new StringBuilder(InfoProcess.SqlQuery);

                if (string.IsNullOrWhiteSpace(wheres)) wheres = "";
                // Unlike the paged query, an empty order is allowed here, so orders gets the same
                // blank handling as wheres.
                if (string.IsNullOrWhiteSpace(orders)) orders = "";

                Sql.Replace("[Fields]", fields);
                Sql.Replace("[Tables]", tables);
                Sql.Replace("[Wheres]", (wheres.Length > 1) ? " WHERE " + wheres : "");
                // An empty order leaves the rows in whatever order the database returns them.
                Sql.Replace("[Orders]", (orders.Length > 1) ? " ORDER BY " + orders : "");

                List<DataRow> Datos = m_Context.Select(Sql.ToString());
                Return = JsonConvert.SerializeObject(Datos, Formatting.None);
            }
            catch (DbException err)
            {
                Return = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return Return;
        }
    }
}
