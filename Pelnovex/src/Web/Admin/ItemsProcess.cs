namespace Pelnovex.Web.Admin
{
    using System.Collections.Generic;
    using System.Text;
    using Newtonsoft.Json;
    using Pelnovex.Web.Storage;

    /// <summary>
    /// Proceso que contiene los métodos que recuperan la información de productos y servicios
    /// </summary>
    public sealed class ItemsProcess : System.IDisposable
    {
        #region Sql
        private const string ProductFields = "P.CODPROD, P.DESCRIP, ISNULL(P.DESCRIP2,'') DESCRIP2, ISNULL(P.REFERE,'') REFERE, ISNULL(P.MARCA,'') MARCA, ISNULL(P.UNIDAD,'') UNIDAD, ISNULL(P.UNDEMPAQ,'') UNDEMPAQ, P.CANTEMPAQ, P.PRECIO1, P.PRECIO2, P.PRECIO3, P.PRECIOU1, P.PRECIOU2, P.PRECIOU3, P.COSTACT, P.COSTPRO, P.EXISTEN, P.EXUNIDAD, P.ESENSER, P.DESLOTE, P.DESSERI, P.ESEMPAQUE, P.ESEXENTO, P.DESCOMP, P.ACTIVO";

        private const string SqlFindAll = @"SELECT P.CODPROD AS CODITEM, P.DESCRIP, ISNULL(P.REFERE,'') REFERE, 0 AS ESSERV FROM SAPROD P WITH (NOLOCK) WHERE P.CODPROD LIKE @codFind OR P.DESCRIP LIKE @codFind OR P.REFERE LIKE @codFind OR P.CODPROD IN (SELECT B.CODPROD FROM SACODBAR B WITH (NOLOCK) WHERE B.CODALTE LIKE @codFind) UNION SELECT S.CODSERV, S.DESCRIP, ISNULL(S.REFERE,''), 1 FROM SASERV S WITH (NOLOCK) WHERE S.CODSERV LIKE @codFind OR S.DESCRIP LIKE @codFind OR S.REFERE LIKE @codFind ORDER BY CODITEM";

        private const string SqlGetProduct = "SELECT " + ProductFields + " FROM SAPROD P WITH (NOLOCK) WHERE P.CODPROD = @codprod";

        private const string SqlGetProductRef = "SELECT " + ProductFields + " FROM SAPROD P WITH (NOLOCK) WHERE P.REFERE = @refere ORDER BY P.CODPROD";

        /// <summary>
        /// Páginas como HeaderProcess.SqlGetSuppliers: la página n va de la fila (n*tamaño)-tamaño+1 a n*tamaño
        /// </summary>
        private const string SqlGetProducts = "SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY [Order]) AS FILA, " + ProductFields + " FROM SAPROD P WITH (NOLOCK) WHERE P.ESENSER = @isenser) AS A WHERE A.FILA > (@page * @pagesize)-@pagesize AND A.FILA <= (@page * @pagesize)";

        private const string SqlGetProductsLoc = "SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY [Order]) AS FILA, " + ProductFields + ", E.CODUBIC, E.EXISTEN AS EXISTUBIC, E.EXUNIDAD AS EXUNIDUBIC FROM SAPROD P WITH (NOLOCK) INNER JOIN SAEXIS E WITH (NOLOCK) ON E.CODPROD = P.CODPROD WHERE P.ESENSER = @isenser AND E.CODUBIC = @codubic) AS A WHERE A.FILA > (@page * @pagesize)-@pagesize AND A.FILA <= (@page * @pagesize)";

        /// <summary>
        /// Depósito "*" o vacío: la existencia de las partes en todos los depósitos
        /// </summary>
        private const string SqlGetPartsProduct = "SELECT A.CODALTE AS CODPART, ISNULL(P.DESCRIP, S.DESCRIP) DESCRIP, A.CANTIDAD, A.ESSERV, ISNULL((SELECT SUM(E.EXISTEN) FROM SAEXIS E WITH (NOLOCK) WHERE E.CODPROD = A.CODALTE AND (@codubic = '*' OR @codubic = '' OR E.CODUBIC = @codubic)),0) EXISTEN FROM SAPART A WITH (NOLOCK) LEFT JOIN SAPROD P ON P.CODPROD = A.CODALTE LEFT JOIN SASERV S ON S.CODSERV = A.CODALTE WHERE A.CODPROD = @codinv ORDER BY A.CODALTE";

        private const string SqlGetTaxesProd = "SELECT T.CODTAXS, X.DESCRIP, T.MONTO, T.ESPORCT FROM SATAXPRD T WITH (NOLOCK) INNER JOIN SATAXES X ON X.CODTAXS = T.CODTAXS WHERE T.CODPROD = @codice ORDER BY T.CODTAXS";

        private const string SqlGetTaxesServ = "SELECT T.CODTAXS, X.DESCRIP, T.MONTO, T.ESPORCT FROM SATAXSRV T WITH (NOLOCK) INNER JOIN SATAXES X ON X.CODTAXS = T.CODTAXS WHERE T.CODSERV = @codice ORDER BY T.CODTAXS";

        /// <summary>
        /// Impuesto porcentual sobre precio x cantidad; el monto fijo es por empaque, así que por unidad se divide entre CANTEMPAQ
        /// </summary>
        private const string SqlCalculatedTaxProd = "SELECT T.CODTAXS, X.DESCRIP, T.MONTO, T.ESPORCT, CAST(@precio * @cantidad AS DECIMAL(28,2)) AS TGRAVABLE, CAST(CASE WHEN T.ESPORCT = 1 THEN @precio * @cantidad * T.MONTO / 100 WHEN @esunid = 1 AND P.CANTEMPAQ > 0 THEN T.MONTO * @cantidad / P.CANTEMPAQ ELSE T.MONTO * @cantidad END AS DECIMAL(28,2)) AS MTOTAX FROM SATAXPRD T WITH (NOLOCK) INNER JOIN SATAXES X ON X.CODTAXS = T.CODTAXS INNER JOIN SAPROD P ON P.CODPROD = T.CODPROD WHERE T.CODPROD = @codinv ORDER BY T.CODTAXS";

        private const string SqlCalculatedTaxServ = "SELECT T.CODTAXS, X.DESCRIP, T.MONTO, T.ESPORCT, CAST(@precio * @cantidad AS DECIMAL(28,2)) AS TGRAVABLE, CAST(CASE WHEN T.ESPORCT = 1 THEN @precio * @cantidad * T.MONTO / 100 ELSE T.MONTO * @cantidad END AS DECIMAL(28,2)) AS MTOTAX FROM SATAXSRV T WITH (NOLOCK) INNER JOIN SATAXES X ON X.CODTAXS = T.CODTAXS WHERE T.CODSERV = @codinv ORDER BY T.CODTAXS";

        /// <summary>
        /// El descuento del convenio del cliente, como lo obtiene TotalizerProcess.ValidateAgreements
        /// </summary>
        private const string SqlOffersAgreements = "SELECT C.CODCONV, C.DESCRIP, C.FECHAE, C.FECHAV, C.ACTIVO, DBO.FN_ADM_DESCTOCONVENIO(@codclie, @montobase, @cantidad, @fechae) AS DESCTOCV FROM SACONV C WITH (NOLOCK) WHERE C.CODCONV = @codconv";

        private const string SqlGetService = "SELECT CODSERV, DESCRIP, ISNULL(DESCRIP2,'') DESCRIP2, ISNULL(REFERE,'') REFERE, PRECIO1, PRECIO2, PRECIO3, COSTO, ESEXENTO, ESPORCOMI, COMISION, USASERV, ACTIVO FROM SASERV WITH (NOLOCK) WHERE CODSERV = @codserv";

        private const string SqlProdExistence = "SELECT CODPROD, CODUBIC, EXISTEN, EXUNIDAD, CANTPED, UNIDPED, CANTCOM, UNIDCOM FROM SAEXIS WITH (NOLOCK) WHERE CODPROD = @codprod AND CODUBIC = @codubic";

        private const string SqlGetLotes = "SELECT NROUNICO, CODUBIC, NROLOTE, CANTIDAD, CANTIDADU, PRECIO1, PRECIO2, PRECIO3, PRECIOU1, PRECIOU2, PRECIOU3, COSTO, FECHAE, FECHAV FROM SALOTE WITH (NOLOCK) WHERE CODPROD = @codprod ORDER BY FECHAV";

        private const string SqlGetSerials = "SELECT CODUBIC, NROSERIAL FROM SASERI WITH (NOLOCK) WHERE CODPROD = @codprod ORDER BY NROSERIAL";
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
                m_Context.Dispose();
            }
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="conectionString">Cadena de conexion y proveedor</param>
        public ItemsProcess(string conectionString)
        {
            this.m_Context = new DataContext(conectionString);
        }

        /// <summary>
        /// Busca productos y servicios por código, descripción, referencia o código de barras
        /// </summary>
        /// <param name="codFind">Texto a buscar</param>
        public string GetFindAll(string codFind)
        {
            return SelectJson(SqlFindAll, new DataParam("codFind", "%" + codFind + "%"));
        }

        /// <summary>
        /// Obtiene el descuento por convenio del cliente para el ítem
        /// </summary>
        public string GetOffersAgreements(string codInv, string codClie, string codConv, decimal montoBase, decimal cantidad, string fechaE)
        {
            return FindJson(SqlOffersAgreements, new DataParam("codclie", codClie), new DataParam("montobase", montoBase),
                new DataParam("cantidad", cantidad), new DataParam("fechae", fechaE), new DataParam("codconv", codConv));
        }

        /// <summary>
        /// Calcula los impuestos del ítem sobre precio x cantidad
        /// </summary>
        /// <param name="esServ">1 servicio, otro valor producto</param>
        /// <param name="esUnid">1 venta por unidad, otro valor por empaque</param>
        public string CalculatedTax(string codInv, decimal precio, decimal cantidad, int esServ, int esUnid)
        {
            return SelectJson((esServ == 1) ? SqlCalculatedTaxServ : SqlCalculatedTaxProd, new DataParam("codinv", codInv),
                new DataParam("precio", precio), new DataParam("cantidad", cantidad), new DataParam("esunid", esUnid));
        }

        /// <summary>
        /// Producto por su código
        /// </summary>
        public string GetProduct(string codProd)
        {
            return FindJson(SqlGetProduct, new DataParam("codprod", codProd));
        }

        /// <summary>
        /// Página de productos (isEnser 0) o de enseres (isEnser 1), ordenada por la columna dada
        /// </summary>
        public string GetProduct(int isEnser, string order, int page, int pageSize)
        {
            return SelectJson(Ordered(SqlGetProducts, order), new DataParam("isenser", isEnser),
                new DataParam("page", page), new DataParam("pagesize", pageSize));
        }

        /// <summary>
        /// Página de productos o enseres con existencia registrada en el depósito
        /// </summary>
        public string GetProduct(int isEnser, string codUbic, string order, int page, int pageSize)
        {
            return SelectJson(Ordered(SqlGetProductsLoc, order), new DataParam("isenser", isEnser), new DataParam("codubic", codUbic),
                new DataParam("page", page), new DataParam("pagesize", pageSize));
        }

        /// <summary>
        /// Partes del producto compuesto con su existencia; codUbic "*" o vacío suma todos los depósitos
        /// </summary>
        public string GetPartsProduct(string codInv, string codUbic)
        {
            return SelectJson(SqlGetPartsProduct, new DataParam("codinv", codInv), new DataParam("codubic", codUbic ?? ""));
        }

        /// <summary>
        /// Impuestos del ítem: type 1 servicio, otro valor producto
        /// </summary>
        public string GetTaxes(string codice, int type)
        {
            return SelectJson((type == 1) ? SqlGetTaxesServ : SqlGetTaxesProd, new DataParam("codice", codice));
        }

        /// <summary>
        /// Servicio por su código
        /// </summary>
        public string GetService(string codServ)
        {
            return FindJson(SqlGetService, new DataParam("codserv", codServ));
        }

        /// <summary>
        /// Existencia del producto en el depósito
        /// </summary>
        public string ProdExistence(string codProd, string codUbic)
        {
            return FindJson(SqlProdExistence, new DataParam("codprod", codProd), new DataParam("codubic", codUbic));
        }

        /// <summary>
        /// Lotes del producto
        /// </summary>
        public string GetLotes(string codProd)
        {
            return SelectJson(SqlGetLotes, new DataParam("codprod", codProd));
        }

        /// <summary>
        /// Seriales del producto
        /// </summary>
        public string GetSerials(string codProd)
        {
            return SelectJson(SqlGetSerials, new DataParam("codprod", codProd));
        }

        /// <summary>
        /// Productos con la referencia dada
        /// </summary>
        public string GetProductRef(string refere)
        {
            return SelectJson(SqlGetProductRef, new DataParam("refere", refere));
        }

        private static string Ordered(string sql, string order)
        {
            StringBuilder Sql = new StringBuilder(sql);
            Sql.Replace("[Order]", string.IsNullOrWhiteSpace(order) ? "P.CODPROD" : order);
            return Sql.ToString();
        }

        private string SelectJson(string sql, params DataParam[] parameters)
        {
            string Return = "";
            try
            {
                List<DataRow> Datos = m_Context.Select(sql, parameters);
                Return = JsonConvert.SerializeObject(Datos, Formatting.None);
            }
            catch (DbException err)
            {
                Return = JsonConvert.SerializeObject(err, Formatting.None);
            }
            return Return;
        }

        private string FindJson(string sql, params DataParam[] parameters)
        {
            string Return = "";
            try
            {
                DataRow Datos = m_Context.Find(sql, parameters);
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
