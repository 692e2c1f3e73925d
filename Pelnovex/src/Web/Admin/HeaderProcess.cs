/*
 * Turns JSON requests into reads and writes on customer, supplier, seller, deposit and agreement
 * tables, and turns the results back into JSON strings. Each public method runs one or more
 * parameterized SQL constants through the single DataContext built in the constructor and
 * serializes what comes back. Lookups use Find for one row or Select for a list. Writes first
 * deserialize the JSON into Customer or Supplier, then wrap the Update call between BeginChanges
 * and SaveChanges. Caught exceptions are serialized and returned in place of data, so callers get
 * a string in every case they don't see thrown.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Pelnovex.Web.Storage;

namespace Pelnovex.Web.Admin
{
    /// <summary>
    /// Owns one DataContext for its whole lifetime; dispose the instance to release it, and do not
    /// use it after Dispose.
    /// </summary>
    public sealed class HeaderProcess : IDisposable
    {
        #region CONSTANTS

        /// <summary>
        /// AddCustomer uses this to find the agreement code flagged ESBASE=1, which fills CODCONV
        /// when the incoming customer leaves it blank.
        /// </summary>
        private const string SqlGetAgreement = "SELECT TOP 1 CODCONV FROM SACONV WHERE ESBASE=1";
        /// <summary>
        /// Each @ name must match a DataParam name passed in AddCustomer; a mismatch leaves that
        /// parameter unbound at execution.
        /// </summary>
        private const string SqlAddCustomer = "INSERT INTO SACLIE (CODCLIE,DESCRIP,ID3,CLASE,CODCONV,REPRESENT,DIREC1,DIREC2,PAIS,ESTADO,CIUDAD,MUNICIPIO,ZIPCODE,TELEF,MOVIL,FAX,EMAIL,FECHAE,OBSERVA,TIPOCLI,ACTIVO) VALUES (@CodClie,@Descrip,@ID3,@Clase,@CodConv,@Represent,@Direc1,@Direc2,@Pais,@Estado,@Ciudad,@Municipio,@ZipCode,@Telef,@Movil,@Fax,@Email,@FechaE,@Observa,@TipoCli,@Activo)";
        /// <summary>
        /// Overwrites every listed column for the matched CODCLIE, so any field the caller leaves
        /// out of the JSON is written with the value the deserialized Customer holds for it.
        /// </summary>
        private const string SqlSaveCustomer = "UPDATE SACLIE SET DESCRIP=@descrip,ID3=@id3,CLASE=@clase,CODCONV=@codconv,REPRESENT=@represent,DIREC1=@direc1, DIREC2=@direc2,PAIS=@pais,ESTADO=@estado,CIUDAD=@ciudad,MUNICIPIO=@municipio,ZIPCODE=@zipcode,TELEF=@telef, MOVIL=@movil,FAX=@fax,EMAIL=@email,FECHAE=@fechae,OBSERVA=@observa,TIPOCLI=@tipocli,ACTIVO=@activo WHERE CODCLIE = @codclie";
        /// <summary>
        /// WITH (NOLOCK) reads without taking shared locks, so the row can reflect uncommitted
        /// changes from other sessions.
        /// </summary>
        private const string SqlGetCustomer = "SELECT C.TIPOCLI, C.DESCRIP, C.ID3, C.ACTIVO, C.DIREC1, C.DIREC2, C.TELEF, C.EMAIL, C.CODCONV, C.ESMONEDA, C.CODVEND, C.TIPOPVP, C.DESCTO, C.DIASCRED, C.LIMITECRED,  C.ESCREDITO, C.CODALTE, C.SALDO, C.DESCRIPEXT, C.INTMORA, C.ESTOLERAN, C.DIASTOLE, C.OBSERVA, C.PAGOSA FROM SACLIE C WITH (NOLOCK) WHERE (C.CODCLIE = @CodClie)";
        /// <summary>
        /// Returns only rows that still carry a positive SALDO and whose TIPOCXC is one of the four
        /// listed codes, oldest FECHAE first.
        /// </summary>
        private const string SqlGetReturnsAdditional = "SELECT T.SALDO, T.MONTO, T.SALDOMEX, T.BASEIMPO, T.MTOTAX, T.TIPOCXC, T.NUMEROD, T.DOCUMENT, T.CODVEND, T.FECHAE, T.FECHAV, T.NROUNICO, T.COMISION FROM SAACXC T WITH (NOLOCK) WHERE T.CODCLIE = @CodClie AND T.SALDO > 0 AND T.TIPOCXC IN ('10','20','60','70') ORDER BY T.FECHAE";
        private const string SqlGetCustomerAgreements = "SELECT CODCONV, CODSUCU, DESCRIP, AUTORI, RESPON, FECHAE, FECHAV, FRECUENCIA, FECHAUC, ESFIJO, TIPOCNV, ESBASE, ACTIVO FROM SACONV WITH (NOLOCK) WHERE CODCONV = @CodConv";
        /// <summary>
        /// The LEFT JOIN keeps the seller even when SACVEN has no matching CODVEND; in that case
        /// the C.* columns come back null.
        /// </summary>
        private const string SqlGetSeller = "SELECT V.DESCRIP, V.ESCOMIPV, V.ACTIVO, C.CODVEND, C.TIPORGO, C.NROUNICO, C.DESDE, C.HASTA, C.MONTO FROM SAVEND V WITH (NOLOCK) LEFT JOIN SACVEN C ON V.CODVEND = C.CODVEND WHERE V.CODVEND = @CodVend";
        private const string SqlGetDeposit = "SELECT CODUBIC, DESCRIP, CODSUCU, CLASE, ACTIVO, REPRESENT, DIREC1, DIREC2, TELEF, PAIS, ESTADO, CIUDAD, ESVIRTUAL, CODALTE, PRINTER, MUNICIPIO, ZIPCODE FROM SADEPO WITH (NOLOCK) WHERE CODUBIC = @CodUbic";

        /// <summary>
        /// ROW_NUMBER numbers suppliers from 1 in CODPROV order, and the outer filter keeps one
        /// page: for page 3 and pagesize 20 the bounds are FILA &gt; 40 and FILA &lt;= 60, giving
        /// rows 41 to 60. Page 0 gives FILA &gt; -20 and FILA &lt;= 0, which matches nothing.
        /// ISNULL turns null text columns into empty strings, and CONVERT style 120 cut to 10
        /// characters renders dates as yyyy-mm-dd.
        /// </summary>
        private const string SqlGetSuppliers = "SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY CODPROV) AS FILA, CODPROV,ISNULL(DESCRIP,'') DESCRIP,ISNULL(CODSUCU,'') CODSUCU,TIPOPRV,ISNULL(ID3,'') ID3,ISNULL(CLASE,'') CLASE,ACTIVO,ISNULL(REPRESENT,'') REPRESENT,ISNULL(DIREC1,'') DIREC1,ISNULL(DIREC2,'') DIREC2,PAIS,ESTADO,CIUDAD,ISNULL(TELEF,'') TELEF,ISNULL(FAX,'') FAX,ISNULL(NIT,'') NIT,ISNULL(EMAIL,'') EMAIL,ISNULL(CONVERT(VARCHAR(10),FECHAE,120),'')FECHAE,ISNULL(OBSERVA,'') OBSERVA,ESMONEDA,DIASCRED,SALDO,MONTOMAX,PAGOSA,PROMPAGO,RETENIVA,ISNULL(CONVERT(VARCHAR(10),FECHAUC,120),'')FECHAUC,MONTOUC,ISNULL(NUMEROUC,'') NUMEROUC,ISNULL(CONVERT(VARCHAR(10),FECHAUP,120),'') FECHAUP,MONTOUP,ISNULL(NUMEROUP,'') NUMEROUP,ISNULL(EDOKC,'') EDOKC,ISNULL(MOVIL,'') MOVIL,ESRETEN,TIPOID3,ISNULL(DESCORDER,'') DESCORDER,RETENISLR,MUNICIPIO,ISNULL(ZIPCODE,'') ZIPCODE,TIPOID FROM SAPROV) AS P WHERE P.FILA > (@page * @pagesize)-@pagesize AND P.FILA <= (@page * @pagesize)";
        /// <summary>
        /// Same column list and null handling as the paged query, for a single CODPROV. AddSupplier
        /// also runs it to test whether the code is already taken.
        /// </summary>
        private const string SqlGetSupplier = "SELECT CODPROV,ISNULL(DESCRIP,'') DESCRIP,ISNULL(CODSUCU,'') CODSUCU,TIPOPRV,ISNULL(ID3,'') ID3,ISNULL(CLASE,'') CLASE,ACTIVO,ISNULL(REPRESENT,'') REPRESENT,ISNULL(DIREC1,'') DIREC1,ISNULL(DIREC2,'') DIREC2,PAIS,ESTADO,CIUDAD,ISNULL(TELEF,'') TELEF,ISNULL(FAX,'') FAX,ISNULL(NIT,'') NIT,ISNULL(EMAIL,'') EMAIL,ISNULL(CONVERT(VARCHAR(10),FECHAE,120),'') FECHAE,ISNULL(OBSERVA,'') OBSERVA,ESMONEDA,DIASCRED,SALDO,MONTOMAX,PAGOSA,PROMPAGO,RETENIVA,ISNULL(CONVERT(VARCHAR(10),FECHAUC,120),'') FECHAUC,MONTOUC,ISNULL(NUMEROUC,'') NUMEROUC,ISNULL(CONVERT(VARCHAR(10),FECHAUP,120),'') FECHAUP,MONTOUP,ISNULL(NUMEROUP,'') NUMEROUP,ISNULL(EDOKC,'') EDOKC,ISNULL(MOVIL,'') MOVIL,ESRETEN,TIPOID3,ISNULL(DESCORDER,'') DESCORDER,RETENISLR,MUNICIPIO,ISNULL(ZIPCODE,'') ZIPCODE,TIPOID FROM SAPROV WHERE CODPROV = @codprov";
        /// <summary>
        /// Parameter names here are lower case and must match the DataParam names in AddSupplier
        /// exactly.
        /// </summary>
        private const string SqlAddSupplier = "INSERT INTO SAPROV(CODPROV,DESCRIP,CODSUCU,TIPOPRV,ID3,CLASE,ACTIVO,REPRESENT,DIREC1,DIREC2,PAIS,ESTADO,CIUDAD,TELEF,FAX,NIT,EMAIL,FECHAE,OBSERVA,ESMONEDA,DIASCRED,SALDO,MONTOMAX,PAGOSA,PROMPAGO,RETENIVA,FECHAUC,MONTOUC,NUMEROUC,FECHAUP,MONTOUP,NUMEROUP,EDOKC,MOVIL,ESRETEN,TIPOID3,DESCORDER,RETENISLR,MUNICIPIO,ZIPCODE,TIPOID) VALUES(@codprov,@descrip,@codsucu,@tipoprv,@id3,@clase,@activo,@represent,@direc1,@direc2,@pais,@estado,@ciudad,@telef,@fax,@nit,@email,@fechae,@observa,@esmoneda,@diascred,@saldo,@montomax,@pagosa,@prompago,@reteniva,@fechauc,@montouc,@numerouc,@fechaup,@montoup,@numeroup,@edokc,@movil,@esreten,@tipoid3,@descorder,@retenislr,@municipio,@zipcode,@tipoid)";
        /// <summary>
        /// Shares its parameter set with SqlAddSupplier, so SaveSupplier and AddSupplier pass the
        /// same DataParam list.
        /// </summary>
        private const string SqlSaveSupplier = "UPDATE SAPROV SET DESCRIP=@descrip,CODSUCU=@codsucu,TIPOPRV=@tipoprv,ID3=@id3,CLASE=@clase,ACTIVO=@activo,REPRESENT=@represent,DIREC1=@direc1,DIREC2=@direc2,PAIS=@pais,ESTADO=@estado,CIUDAD=@ciudad,TELEF=@telef,FAX=@fax,NIT=@nit,EMAIL=@email,FECHAE=@fechae,OBSERVA=@observa,ESMONEDA=@esmoneda,DIASCRED=@diascred,SALDO=@saldo,MONTOMAX=@montomax,PAGOSA=@pagosa,PROMPAGO=@prompago,RETENIVA=@reteniva,FECHAUC=@fechauc,MONTOUC=@montouc,NUMEROUC=@numerouc,FECHAUP=@fechaup,MONTOUP=@montoup,NUMEROUP=@numeroup,EDOKC=@edokc,MOVIL=@movil,ESRETEN=@esreten,TIPOID3=@tipoid3,DESCORDER=@descorder,RETENISLR=@retenislr,MUNICIPIO=@municipio,ZIPCODE=@zipcode,TIPOID=@tipoid WHERE CODPROV = @codprov";
        /// <summary>
        /// The delete methods run these two only after checking the latest balance row in SAACXP or
        /// SAACXC.
        /// </summary>
        private const string SqlDelSupplier = "DELETE FROM SAPROV WHERE CODPROV = @codprov";
        private const string SqlDelCustomer = "DELETE FROM SACLIE WHERE CODCLIE = @codclie";

        #endregion

        /// <summary>
        /// Created in the constructor and shared by every method, so calls on one instance all go
        /// through the same context.
        /// </summary>
        private DataContext m_Context;
        /// <summary>
        /// Disposes the context when one exists; the field itself is left set.
        /// </summary>
        public void Dispose()
        {
            if (m_Context != null)
            {
                m_Context.Dispose();
            }
        }

        /// <summary>
        /// The connection string is passed straight to DataContext; nothing is opened or checked
        /// here beyond what DataContext's constructor does.
        /// </summary>
        public HeaderProcess(string conectionString)
        {
            m_Context = new DataContext(conectionString);
        }


        #region PELNOVEX.MODULO.FACTURAS

        /// <summary>
        /// Returns the customer row as JSON. Only DbException is caught, so any other exception
        /// reaches the caller.
        /// </summary>
        public string GetCustomer(string codClie)
        {
            string strResult = "";

            try
            {
                // The row is serialized whatever it contains, so a code with no match returns
                // whatever Find yields for no result.
                DataRow returnRow = m_Context.Find(SqlGetCustomer, new DataParam("CodClie", codClie));
                strResult = JsonConvert.SerializeObject(returnRow, Formatting.None);
            }
            catch (DbException err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return strResult;
        }

        /// <summary>
        /// Returns an OK status, the "Desconocido" error JSON when BeginChanges or SaveChanges
        /// reports false, or a serialized exception for any failure.
        /// </summary>
        public string AddCustomer(string jsonClie)
        {
            string strResult = "{\"error\":\"Desconocido\" }";
            try
            {
                // The base agreement is read before the JSON is parsed, so a parse error still
                // costs this query.
                DataRow rowAgreement = m_Context.Find(SqlGetAgreement);
                Customer customer = JsonConvert.DeserializeObject<Customer>(jsonClie);

                // New customers are always stored active, whatever Activo the JSON carried.
                customer.Activo = 1;

                // The default agreement is used only when CodConv is null, empty or whitespace and
                // the lookup row holds a CODCONV key. For example, CodConv "  " with a base
                // agreement row present takes that row's code.
                if ((string.IsNullOrWhiteSpace(customer.CodConv)) && (rowAgreement.ContainsKey("CODCONV")))
                {
                    customer.CodConv = rowAgreement["CODCONV"].ToString();
                }

                // When a change scope cannot be started, the method returns the default error
                // before any insert runs.
                if (!m_Context.BeginChanges())
                {
                    return strResult;
                }

                // The insert is built from the deserialized object, with CodConv and Activo
                // already adjusted above.
                m_Context.Update(SqlAddCustomer, 
                    new DataParam("CodClie", customer.CodClie),
                    new DataParam("Descrip", customer.Descrip),
                    new DataParam("ID3", customer.ID3),
                    new DataParam("Clase", customer.Clase),
                    new DataParam("CodConv", customer.CodConv),
                    new DataParam("Represent", customer.Represent),
                    new DataParam("Direc1", customer.Direc1),
                    new DataParam("Direc2", customer.Direc2),
                    new DataParam("Pais", customer.Pais),
                    new DataParam("Estado", customer.Estado),
                    new DataParam("Ciudad", customer.Ciudad),
                    new DataParam("Municipio", customer.Municipio),
                    new DataParam("ZipCode", customer.ZipCode),
                    new DataParam("Telef", customer.Telef),
                    new DataParam("Movil", customer.Movil),
                    new DataParam("Fax", customer.Fax),
                    new DataParam("Email", customer.Email),
                    new DataParam("FechaE", customer.FechaE),
                    new DataParam("Observa", customer.Observa),
                    new DataParam("TipoCli", customer.TipoCli),
                    new DataParam("Activo", customer.Activo));

                // A false SaveChanges returns the default error JSON, the same text as a failed
                // BeginChanges, so callers cannot tell the two apart.
                if (!m_Context.SaveChanges())
                {
                    return strResult;
                }

                // Reached only when both BeginChanges and SaveChanges returned true.
                strResult = "{\"status\":\"OK\" }";
            }
            catch (Exception err)
            {
                // Catching Exception here covers malformed JSON as well as database errors; the
                // exception object itself is serialized as the reply.
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }
            return strResult;
        }

        /// <summary>
        /// Lists the customer's open balance rows as a JSON array; a code with no such rows yields
        /// whatever Select returns for no result.
        /// </summary>
        public string GetAdditionalReturns(string codClie)
        {
            string strResult = "";

            try
            {
                List<DataRow> rows = m_Context.Select(SqlGetReturnsAdditional, new DataParam("CodClie", codClie));
                strResult = JsonConvert.SerializeObject(rows, Formatting.None);
            }
            catch (DbException err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return strResult;
        }

        /// <summary>
        /// Selects by agreement code; the result is serialized as a list even though CODCONV is
        /// normally matched one row at a time.
        /// </summary>
        public string GetCustomerAgreements(string codConv)
        {
            string strResult = "";

            try
            {
                List<DataRow> rows = m_Context.Select(SqlGetCustomerAgreements, new DataParam("CodConv", codConv));
                strResult = JsonConvert.SerializeObject(rows, Formatting.None);
            }
            catch (DbException err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }    

            return strResult;
        }

        /// <summary>
        /// Returns one seller row merged with its SACVEN data by the LEFT JOIN in SqlGetSeller.
        /// </summary>
        public string GetSeller(string codVend)
        {
            string strResult = "";

            try
            {
                // The parameter name "CodVend" binds to @CodVend in the query.
                DataRow returnRow = m_Context.Find(SqlGetSeller, new DataParam("CodVend", codVend));
                strResult = JsonConvert.SerializeObject(returnRow, Formatting.None);
            }
            catch (DbException err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return strResult;
        }

        /// <summary>
        /// Returns one deposit row; like the other lookups it catches only DbException.
        /// </summary>
        public string GetDeposit(string codUbic)
        {
            string strResult = "";

            try
            {
                DataRow returnRow = m_Context.Find(SqlGetDeposit, new DataParam("CodUbic", codUbic));
                strResult = JsonConvert.SerializeObject(returnRow, Formatting.None);
            }
            catch (DbException err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return strResult;
        }

        /// <summary>
        /// The paged overload of GetSupplier. Page numbers start at 1; the window arithmetic lives
        /// in SqlGetSuppliers.
        /// </summary>
        public string GetSupplier(int page, int pagesize)
        {
            string strResult = "";
	
            try
            {
                // Page and size are bound as integers and the page bounds are computed in SQL, so
                // no paging math runs in C#.
                List<DataRow> rows = m_Context.Select(SqlGetSuppliers,new DataParam("page",page),new DataParam("pagesize",pagesize));
                strResult = JsonConvert.SerializeObject(rows, Formatting.None);
            }
            catch(DbException err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }
			
            return strResult;
        }    

        /// <summary>
        /// The single-supplier overload, chosen by the string argument; it uses the same query
        /// AddSupplier uses for its existence check.
        /// </summary>
        public string GetSupplier(string codProv)
        {
            string strResult = "";
	
            try
            {
                DataRow returnRow = m_Context.Find(SqlGetSupplier, new DataParam("codprov",codProv));
                strResult = JsonConvert.SerializeObject(returnRow, Formatting.None);
            }
            catch(DbException err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }
	    
            return strResult;
        }   	
	
        /// <summary>
        /// Inserts only when no supplier with the same CodProv exists. An existing code returns a
        /// status message rather than the error key.
        /// </summary>
        public string AddSupplier(string jsonSupplier)
        {
            string strResult = "{\"error\":\"Desconocido\" }";
            try
            {
                Supplier supplier = JsonConvert.DeserializeObject<Supplier>(jsonSupplier);
                // The code is taken from the parsed JSON, so deserialization must succeed before
                // the duplicate check can run.
                DataRow rowResult = m_Context.Find(SqlGetSupplier,new DataParam("codprov",supplier.CodProv));
            	// A row with Count zero is how the code reads "no such supplier"; any other count
            	// is taken as a duplicate.
            	if(rowResult.Count == 0)
                {
                    // If BeginChanges fails, strResult keeps the default error JSON and the insert
                    // is skipped.
                    if (m_Context.BeginChanges())
                    {   
                        m_Context.Update(SqlAddSupplier,
                            new DataParam("codprov", supplier.CodProv),
                            new DataParam("descrip", supplier.Descrip),
                            new DataParam("codsucu", supplier.CodSucu),
                            new DataParam("tipoprv", supplier.TipoPrv),
                            new DataParam("id3", supplier.ID3),
                            new DataParam("clase", supplier.Clase),
                            new DataParam("activo", supplier.Activo),
                            new DataParam("represent", supplier.Represent),
                            new DataParam("direc1", supplier.Direc1),
                            new DataParam("direc2", supplier.Direc2),
                            new DataParam("pais", supplier.Pais),
                            new DataParam("estado", supplier.Estado),
                            new DataParam("ciudad", supplier.Ciudad),
                            new DataParam("telef", supplier.Telef),
                            new DataParam("fax", supplier.Fax),
                            new DataParam("nit", supplier.Nit),
                            new DataParam("email", supplier.Email),
                            new DataParam("fechae", supplier.FechaE),
                            new DataParam("observa", supplier.Observa),
                            new DataParam("esmoneda", supplier.EsMoneda),
                            new DataParam("diascred", supplier.DiasCred),
                            new DataParam("saldo", supplier.Saldo),
                            new DataParam("montomax", supplier.MontoMax),
                            new DataParam("pagosa", supplier.PagosA),
                            new DataParam("prompago", supplier.PromPago),
                            new DataParam("reteniva", supplier.RetenIVA),
                            new DataParam("fechauc", supplier.FechaUC),
                            new DataParam("montouc", supplier.MontoUC),
                            new DataParam("numerouc", supplier.NumeroUC),
                            new DataParam("fechaup", supplier.FechaUP),
                            new DataParam("montoup", supplier.MontoUP),
                            new DataParam("numeroup", supplier.NumeroUP),
                            new DataParam("edokc", supplier.EdoKC),
                            new DataParam("movil", supplier.Movil),
                            new DataParam("esreten", supplier.EsReten),
                            new DataParam("tipoid3", supplier.TipoID3),
                            new DataParam("descorder", supplier.DescOrder),
                            new DataParam("retenislr", supplier.RetenISLR),
                            new DataParam("municipio", supplier.Municipio),
                            new DataParam("zipcode", supplier.ZipCode),
                            new DataParam("tipoid", supplier.TipoID));
					
                        // Only a true SaveChanges turns the result into OK; false leaves the
                        // default error JSON.
                        if (m_Context.SaveChanges())
                        { 
                            strResult = "{\"status\":\"OK\" }";
                        }
                    }
                }
                else
                {
                    // Returned as a status, not an error, so callers checking for an "error" key
                    // will not see this case as a failure.
                    strResult = "{\"status\":\"Ya existe un proveedor registrado con ese código.\" }";   
                }
            }
            catch (Exception err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }
		
            return strResult;
        }  
	
        /// <summary>
        /// Updates every supplier column from the JSON, matched on CodProv. Unlike SaveCustomer it
        /// does not look the record up first.
        /// </summary>
        public string SaveSupplier(string jsonSupplier)
        {
            string strResult = "{\"error\":\"Desconocido\" }";
            try
            {
                Supplier supplier = JsonConvert.DeserializeObject<Supplier>(jsonSupplier);
                // A false BeginChanges skips the update and returns the default error JSON.
                if (m_Context.BeginChanges())
                {                
                    // Every column in SqlSaveSupplier is set from the object, so fields missing
                    // from the JSON overwrite stored values with the object's defaults.
                    m_Context.Update(SqlSaveSupplier,
                        new DataParam("codprov", supplier.CodProv),
                        new DataParam("descrip", supplier.Descrip),
                        new DataParam("codsucu", supplier.CodSucu),
                        new DataParam("tipoprv", supplier.TipoPrv),
                        new DataParam("id3", supplier.ID3),
                        new DataParam("clase", supplier.Clase),
                        new DataParam("activo", supplier.Activo),
                        new DataParam("represent", supplier.Represent),
                        new DataParam("direc1", supplier.Direc1),
                        new DataParam("direc2", supplier.Direc2),
                        new DataParam("pais", supplier.Pais),
                        new DataParam("estado", supplier.Estado),
                        new DataParam("ciudad", supplier.Ciudad),
                        new DataParam("telef", supplier.Telef),
                        new DataParam("fax", supplier.Fax),
                        new DataParam("nit", supplier.Nit),
                        new DataParam("email", supplier.Email),
                        new DataParam("fechae", supplier.FechaE),
                        new DataParam("observa", supplier.Observa),
                        new DataParam("esmoneda", supplier.EsMoneda),
                        new DataParam("diascred", supplier.DiasCred),
                        new DataParam("saldo", supplier.Saldo),
                        new DataParam("montomax", supplier.MontoMax),
                        new DataParam("pagosa", supplier.PagosA),
                        new DataParam("prompago", supplier.PromPago),
                        new DataParam("reteniva", supplier.RetenIVA),
                        new DataParam("fechauc", supplier.FechaUC),
                        new DataParam("montouc", supplier.MontoUC),
                        new DataParam("numerouc", supplier.NumeroUC),
                        new DataParam("fechaup", supplier.FechaUP),
                        new DataParam("montoup", supplier.MontoUP),
                        new DataParam("numeroup", supplier.NumeroUP),
                        new DataParam("edokc", supplier.EdoKC),
                        new DataParam("movil", supplier.Movil),
                        new DataParam("esreten", supplier.EsReten),
                        new DataParam("tipoid3", supplier.TipoID3),
                        new DataParam("descorder", supplier.DescOrder),
                        new DataParam("retenislr", supplier.RetenISLR),
                        new DataParam("municipio", supplier.Municipio),
                        new DataParam("zipcode", supplier.ZipCode),
                        new DataParam("tipoid", supplier.TipoID));
					
                    // The OK status depends only on SaveChanges returning true.
                    if(m_Context.SaveChanges())
                    { 
                        strResult = "{\"status\":\"OK\" }";
                    }
                }
            }
            catch (Exception err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }
		
            return strResult;
        } 	

        /// <summary>
        /// Deletes a supplier unless its most recent SAACXP row shows an outstanding balance; a
        /// supplier with no SAACXP rows is deleted outright.
        /// </summary>
        public string DeleteSupplier(string codProv)
        {
            string strResult = "{\"error\":\"Desconocido\" }";
            try
            {
                // Ordering by FECHAE DESC puts the latest row first, so the check sees that row's
                // SALDOACT.
                DataRow rowResult = m_Context.Find("SELECT SALDOACT FROM SAACXP WHERE CODPROV = @codprov ORDER BY FECHAE DESC", new DataParam("codprov",codProv));
                if (rowResult.Count != 0)
                {
                    // Only an exact zero allows deletion. For example, 0.00 deletes, while 150.50
                    // or -5 leads to the refusal message. A value Convert.ToDecimal cannot handle
                    // throws, and the catch below serializes it.
                    if (Convert.ToDecimal(rowResult["SALDOACT"]) == 0)  
                    {
                        // The DELETE is issued through Find rather than Update inside
                        // BeginChanges/SaveChanges, and the returned row is not inspected; OK is
                        // set once Find returns without throwing.
                        rowResult = m_Context.Find(SqlDelSupplier, new DataParam("codprov",codProv));
                        strResult = "{\"status\":\"OK\" }";
                    }
                    else
                    {
                        // The refusal is sent as a status, not under an "error" key.
                        strResult="{\"status\":\"No se puede eliminar\"}";
                    }
                }
                else
                {
                    // No balance rows at all counts the same as a zero balance.
                    rowResult = m_Context.Find(SqlDelSupplier, new DataParam("codprov",codProv));
                    strResult = "{\"status\":\"OK\" }";
                }
            }
            catch(Exception err)
            {
                // Exceptions from either the balance check or the delete end up here.
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }
			
            return strResult;
        } 

        /// <summary>
        /// Same rule as DeleteSupplier, applied to SAACXC and SACLIE. The status texts here end
        /// with a period, so callers matching exact strings must allow for it.
        /// </summary>
        public string DeleteCustomer(string codClie)
        {
            string strResult = "{\"error\":\"Desconocido\" }";
            try
            {
                // The latest SAACXC row by FECHAE decides whether the customer may be removed.
                DataRow rowResult = m_Context.Find("SELECT SALDOACT FROM SAACXC WHERE CODCLIE = @codclie ORDER BY FECHAE DESC ", new DataParam("codclie",codClie));
                if (rowResult.Count != 0)
                {
                    if (Convert.ToDecimal(rowResult["SALDOACT"]) == 0)  
                    {
                        rowResult = m_Context.Find(SqlDelCustomer, new DataParam("codclie",codClie));
                        // The delete runs through Find, like the supplier path, with no change
                        // scope around it.
                        strResult = "{\"status\":\"OK.\" }";
                    }
                    else
                    {
                        strResult="{\"status\":\"No se puede eliminar.\"}";
                    }
                }
                else
                {
                    rowResult = m_Context.Find(SqlDelCustomer, new DataParam("codclie",codClie));
                    strResult = "{\"status\":\"OK.\" }";
                }
            }
            catch(Exception err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return strResult;
        }
    
        /// <summary>
        /// Updates an existing customer and returns "No encontrado" when the code does not exist.
        /// Unlike AddCustomer, it writes Activo and CodConv exactly as they arrive.
        /// </summary>
        public string SaveCustomer(string jsonCustomer)
        {
            string strResult = "{\"error\":\"Desconocido\" }";
            try
            {
                Customer customer = JsonConvert.DeserializeObject<Customer>(jsonCustomer);
                // Existence is checked before any change scope is opened, so a missing customer
                // never reaches BeginChanges.
                DataRow rowResult = m_Context.Find("SELECT CODCLIE FROM SACLIE WHERE CODCLIE = @codclie", new DataParam("codclie",customer.CodClie));
                if (rowResult.Count != 0)
                {
                    if (m_Context.BeginChanges())
                    {                
                        // Parameter names are lower case to match SqlSaveCustomer, whereas
                        // AddCustomer uses mixed case for SqlAddCustomer.
                        m_Context.Update(SqlSaveCustomer, 
                            new DataParam("codclie", customer.CodClie),
                            new DataParam("descrip", customer.Descrip),
                            new DataParam("id3", customer.ID3),
                            new DataParam("clase", customer.Clase),
                            new DataParam("codconv", customer.CodConv),
                            new DataParam("represent", customer.Represent),
                            new DataParam("direc1", customer.Direc1),
                            new DataParam("direc2", customer.Direc2),
                            new DataParam("pais", customer.Pais),
                            new DataParam("estado", customer.Estado),
                            new DataParam("ciudad", customer.Ciudad),
                            new DataParam("municipio", customer.Municipio),
                            new DataParam("zipcode", customer.ZipCode),
                            new DataParam("telef", customer.Telef),
                            new DataParam("movil", customer.Movil),
                            new DataParam("fax", customer.Fax),
                            new DataParam("email", customer.Email),
                            new DataParam("fechae", customer.FechaE),
                            new DataParam("observa", customer.Observa),
                            new DataParam("tipocli", customer.TipoCli),
                            new DataParam("activo", customer.Activo));
					
                        // A false SaveChanges leaves strResult at the default error JSON.
                        if (m_Context.SaveChanges())
                        { 
                            strResult = "{\"status\":\"OK\" }";
                        }
                    }
                }
                else
                {
                    // Sent as a status rather than under an "error" key, the same way AddSupplier
                    // reports a duplicate.
                    strResult = "{\"status\":\"No encontrado\" }";
                }
            }
            catch (Exception err)
            {
                strResult = JsonConvert.SerializeObject(err, Formatting.None);
            }

            return strResult;
        }

        #endregion
    }
}
