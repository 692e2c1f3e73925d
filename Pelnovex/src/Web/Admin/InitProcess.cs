/*
 * Reads the startup data that sales operations need, such as additional-field definitions,
 * document counters and branch fiscal settings, and returns each result as compact JSON. Every
 * query is a fixed statement with named parameters run on one DataContext opened in the
 * constructor. Methods that call Select return a JSON array and those that call Find return a
 * single object. A DbException is serialized in place of the data, while other exceptions, such as
 * an out-of-range operation index, reach the caller.
 */
namespace Pelnovex.Web.Admin
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using Pelnovex.Web.Storage;

    /// <summary>
    /// Proceso que contiene todos los métodos que recuperan información de inicio para las diferentes aplicaciones
    /// </summary>
    public sealed class InitProcess : System.IDisposable
    {
        #region Sql
        /// <summary>
        /// Returns the additional-field rows for both codes of one operation pair, sorted by table
        /// name. WITH (NOLOCK) reads without waiting on locks, so uncommitted rows may appear.
        /// </summary>
        private const string SqlGetAdditionalFields = @"SELECT TBLNAME, CODTBL, TIPOCPO, NROOPER, NUMGRP, ALIASGRP, NOMBCPO, ALIASCPO, LONGITUD, REQUERIDO, COLORDER FROM VW_ADM_FLDSADDVTA WITH (NOLOCK) WHERE NROOPER IN (@TypeOper, @TypeOperItem) ORDER BY TBLNAME";

        /// <summary>
        /// COALESCE turns a missing prefix into an empty string and a missing counter into 0.
        /// </summary>
        private const string SqlGetCorrelatesOperation = @"SELECT COALESCE(VALUESTR,'') AS PREFIJO, COALESCE(VALUEINT,0) AS CORRELATIVO FROM SACORRELSIS WHERE CODSUCU = @CodSucu AND FIELDNAME = @FieldName";

        /// <summary>
        /// Reads the counter width from the LenCorrel row for any branch, and a null value reads as
        /// 0.
        /// </summary>
        private const string SqlGetCorrelatesFact = @"SELECT COALESCE(VALUEINT,0) AS LENGTH  FROM SACORRELSIS WHERE FIELDNAME = 'LenCorrel' ";

        /// <summary>
        /// Joins the branch's SAESTA row to its SACONF row on CODSUCU, so a branch missing from
        /// either table yields an empty array.
        /// </summary>
        private const string SqlEcuador = @"SELECT ES.FECHASRI, ES.AUTSRI, CF.NROESTABLE, ES.PTOEMISION FROM SAESTA ES INNER JOIN SACONF CF ON  CF.CODSUCU = ES.CODSUCU WHERE ES.CODSUCU = @CodSucu";
        #endregion

        // Objeto para manejar las instrucciones hacia la capa data del proceso
        private DataContext m_Context;

        /// <summary>
        /// Libera los recursos de la clase
        /// </summary>
        public void Dispose()
        {
            if (m_Context != null)
            {
                // Closes the context that every query of this instance depends on.
                m_Context.Dispose();
            }
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="conectionString">Cadena de conexion y proveedor</param>
        public InitProcess(string conectionString)
        {
            // One context, created here, is reused by all methods until Dispose.
            this.m_Context = new DataContext(conectionString);
        }

        /// <summary>
        /// Obtiene la información de los campos adicionales de las operaciones de ventas requeridos
        /// </summary>
        /// <param name="typeOperation">Tipo de operación solicitada</param>
        /// <returns>Cadena JSON con la información de los campos adicionales</returns>
        public string GetAdditionalFields(int typeOperation)
        {
            string Return = "";
            // Valid typeOperation values are 0 to 5, and each entry holds two codes.
            string[] Operaciones = { "330,370", "331,371", "332,372", "333,373", "334,374", "335,375" };

            try
            {
                // Cada operación son dos números: un parámetro por número
                string[] Operacion = Operaciones[typeOperation].Split(',');
                // For example, typeOperation 2 selects "332,372", giving TypeOper "332" and
                // TypeOperItem "372", and both are passed as strings. An index outside 0 to 5
                // throws IndexOutOfRangeException, which the catch below does not handle.
                List<DataRow> Datos = m_Context.Select(InitProcess.SqlGetAdditionalFields, 
                    new DataParam("TypeOper", Operacion[0]), new DataParam("TypeOperItem", Operacion[1]));
                Return = JsonConvert.SerializeObject(Datos, Formatting.None);
            }
            catch (DbException err)
            {
                Return = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return Return;
        }

        /// <summary>
        /// Obtiene la información de los correlativos de las operaciones
        /// </summary>
        /// <param name="codSuc">Sucursal</param>
        /// <param name="fieldName">Nombre del correlativo</param>
        /// <returns>Cadena JSON con la información deseada</returns>
        public string GetCorrelatesOperation(string codSuc, string fieldName)
        {
            string Return = "";

            try
            {
                // Find yields one row, so the JSON is a single object with PREFIJO and
                // CORRELATIVO.
                DataRow Datos = m_Context.Find(InitProcess.SqlGetCorrelatesOperation,
                    new DataParam("CodSucu", codSuc),
                    new DataParam("FieldName", fieldName));
                Return = JsonConvert.SerializeObject(Datos, Formatting.None);
            }
            catch (DbException err)
            {
                Return = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return Return;
        }

        /// <summary>
        /// Obtiene la información del correlativo de facturación
        /// </summary>
        /// <param name="codSuc">Sucursal</param>
        /// <param name="fieldName">Nombre del correlativo</param>
        /// <returns>Cadena JSON con la información del correlativo</returns>
        public string GetCorrelatesFact(string codSuc, string fieldName)
        {
            string Return = "";

            try
            {
                // A width of 0 means no padding is applied.
                int lenCor = 0;

                // The width is read first because it controls the padding of the counter fetched
                // next.
                DataRow Datos = m_Context.Find(InitProcess.SqlGetCorrelatesFact);
                // If the row has no LENGTH column, lenCor stays 0.
                if (Datos.ContainsKey("LENGTH")) lenCor = System.Convert.ToInt32(Datos["LENGTH"]);

                Datos = m_Context.Find(InitProcess.SqlGetCorrelatesOperation,
                    new DataParam("CodSucu", codSuc),
                    new DataParam("FieldName", fieldName));
                // A counter shorter than the width is left-padded with zeros and stored back as
                // text, so width 8 and counter 123 give "00000123". A counter already as long as
                // the width stays numeric, so the JSON type of CORRELATIVO can vary between calls.
                if (Datos.ContainsKey("CORRELATIVO") && Datos["CORRELATIVO"].ToString().Length < lenCor)
                    Datos["CORRELATIVO"] = Datos["CORRELATIVO"].ToString().PadLeft(lenCor, '0');
                     
                Return = JsonConvert.SerializeObject(Datos, Formatting.None);
            }
            catch (DbException err)
            {
                Return = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return Return;
        }

        /// <summary>
        /// Obtiene la información fiscal de Ecuador de la sucursal
        /// </summary>
        /// <param name="codSuc">Sucursal</param>
        /// <returns>Cadena JSON con la información deseada</returns>
        public string GetEcuador(string codSuc)
        {
            string Return = "";

            try
            {
                // Select returns every joined row for the branch, so the JSON is an array even
                // when only one row matches.
                List<DataRow> Datos = m_Context.Select(InitProcess.SqlEcuador, 
                    new DataParam("CodSucu", codSuc));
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
