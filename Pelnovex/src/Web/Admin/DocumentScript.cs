/*
 * Builds one T-SQL batch, returned as a string, that records a sales, purchase or inventory
 * document and its stock effects inside a single named transaction. Generate drives the flow: it
 * declares the batch variables, picks the table set for the type, takes or draws the document
 * number, and only when no document with that number exists writes the header, the lines with
 * their parts, serials, lots, taxes and extra fields, and the changes to the source documents.
 * Most rows share one buffer: SqlPrepareFields clears DictFldVal and the parse* strings, callers
 * fill the dictionary, SqlSetFld turns it into column and value text, and SqlUpdateFields emits an
 * INSERT or UPDATE. Traced statements add @@ERROR to @NUMERRORS, and the closing block rolls back
 * when that count is above zero.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace Pelnovex.Web.Admin
{
    /// <summary>
    /// Generador de scripts SQL para manipular documentos en Inventarios
    /// </summary>
    public class DocumentScript
    {
        /// <summary>
        /// Diccionario, contenido de campos y valores para las sentencias SQL
        /// </summary>
        public Dictionary<string, object> DictFldVal = new Dictionary<string, object>();
        /// <summary>
        /// Format for the text dates written into the script; the batch issues SET DATEFORMAT YMD
        /// first, so the server reads these strings as year, month, day.
        /// </summary>
        string longDateYMD = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Date-only format, used for the emission date that UpdateExist passes to the stock
        /// procedure.
        /// </summary>
        string shortDateYMD = "yyyy-MM-dd";
        const string SQLERRORCOUNT = " SET @NUMERRORS = @NUMERRORS + @@ERROR;";
        /// <summary>
        /// The bracketed tokens are swapped in with StringBuilder.Replace, so they must stay
        /// spelled exactly as the builders expect; only this template ends in a newline, SqlUpdate
        /// adds its own, and SELECT and DELETE get none.
        /// </summary>
        const string SQLINSERT = " INSERT INTO [TABLE] ([FIELDS]) VALUES([VALUES])\n";
        const string SQLUPDATE = " UPDATE [TABLE] SET [VALUES]";
        const string SQLSELECT = " SELECT [FIELDS] FROM [TABLE] WITH (NOLOCK)";
        const string SQLDELETE = " DELETE FROM [TABLE]";
        /// <summary>
        /// Documento a generar en formato SQL, propiedad interna
        /// </summary>
        Document document;
        /// <summary>
        /// The whole script builds up here; it is created once in the constructor and only appended
        /// to, so a second Generate call on the same instance would return both scripts joined.
        /// </summary>
        StringBuilder sqlCmd;
        /// <summary>
        /// Where text handed to SqlPrepareFields for header, line, tax and extra-field rows;
        /// nothing in this class assigns it, so those rows come out as INSERT statements.
        /// </summary>
        string stMainWhere = string.Empty;
        /// <summary>
        /// Header sign, 1 or -1 for types B, D, I, K and P, set in SaveCommonFields and written to
        /// the Signo column.
        /// </summary>
        int Signo;
        /// <summary>
        /// Sentido en que UpdateProduct movió la existencia del renglón (-1 descarga, 1 carga, 0 no la movió); el lote se mueve igual
        /// </summary>
        int SignoExist;
        /// <summary>
        /// Values that QuotedStr leaves unquoted, so the function call and the batch variables
        /// reach the script as expressions rather than as text.
        /// </summary>
        List<String> KeyWords;
        /// <summary>
        /// itCount is the 1-based number of the current line and ptCount the 1-based number of the
        /// current part within it (0 for the line's own rows); they become NroLinea and NroLineaC,
        /// and SaveUpdateSerials(Parts) uses itCount - 1 to find the parent line.
        /// </summary>
        int itCount, ptCount;
        /// <summary>
        /// Key (branch + vendor + type + number) of the last source document handled in
        /// ProcessItemOperacion, so consecutive lines from one source clean it up only once.
        /// </summary>
        string LastOriginalDoc;
        /// <summary>
        /// Multiplier for lot quantities and the CantMayor column: 1 while a line's own rows are
        /// written, then the line's quantity while its parts are written; a line of 3 with a part
        /// of 2 moves the part's lot by 6.
        /// </summary>
        double CantMayor;
        /// <summary>
        /// Buffer of the row being built: column list, value list, [col]=value list, target table,
        /// and a where text whose presence makes SqlUpdateFields emit an UPDATE instead of an
        /// INSERT. Only SqlPrepareFields resets it.
        /// </summary>
        string parseVal, parseFld, parseSet, parseTable, parseWhere;
        /// <summary>
        /// Type groups used for branching; 'S' is in none of them though SetDefaultsTypes gives it
        /// the purchase tables, which is why many checks add DocType == 'S' next to PurchaseTypes.
        /// </summary>
        List<char> SalesTypes, PurchaseTypes, InventoryTypes;

        void UpdateMainTable()
        {
        }

        /// <summary>
        /// Must run first: it opens the transaction that SqlCommitTran closes by the same name and
        /// declares every variable the later statements read or set.
        /// </summary>
        void SqlBeginTran()
        {
            SqlAdd("BEGIN TRANSACTION OPERATIONUNIQUE", false);
            // Makes the yyyy-MM-dd strings parse as year-month-day whatever the session language
            // is.
            SqlAdd("\nSET DATEFORMAT YMD;", false);
            SqlAdd("\nDECLARE", false);
            SqlAdd("\n @MONTO        DECIMAL(28,4),", false);
            SqlAdd("\n @PORCT        DECIMAL(28,4),", false);
            SqlAdd("\n @NUMERODOC    VARCHAR(20),", false);
            SqlAdd("\n @NUMERONCR    VARCHAR(20),", false);
            SqlAdd("\n @NROUNICODOC  INT,", false);
            SqlAdd("\n @NROUNICOLOT  INT,", false);
            SqlAdd("\n @CORRELATIVO  INT,", false);
            SqlAdd("\n @NUMERRORS    INT,", false);
            SqlAdd("\n @EXISTANT     DECIMAL(28,4),", false);
            SqlAdd("\n @EXISTANTUND  DECIMAL(28,4);", false);
            // Start values; the final SELECT still wraps the number and identity in ISNULL because
            // @NUMERODOC has no start value.
            SqlAdd("\nSET @NROUNICODOC = 0;", false);
            SqlAdd("\nSET @NROUNICOLOT = 0;", false);
            SqlAdd("\nSET @NUMERRORS = 0;\n", false);
        }
        /// <summary>
        /// Establece el tipo de documento con el cual estaremos trabajando
        /// </summary>
        /// <param name="docType">A-Factura, B-Devolución, C-N/Entrega, D-Devolución N/Entrega, E-Pedido,F-Pre Factura, G-Factura Cotiza, H-Compra, I-Devolución Compra, J-Nota Débito, K-Nota de Crédito, L-Órden Compra, M-O.C. Salida</param>
        private void SetDefaultsTypes(char docType)
        {
            // Sets the column and table names that every later builder writes to; a letter outside
            // A to S matches no case and leaves DefaultsTypes as it was.
            switch (docType)
            {
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                    DefaultsTypes.trType = "TipoFac";
                    DefaultsTypes.trPersonFld = "CodClie";
                    DefaultsTypes.trMainTable = "SAFACT";
                    DefaultsTypes.trDetailTable = "SAITEMFAC";
                    DefaultsTypes.trMainTaxTable = "SATAXVTA";
                    DefaultsTypes.trDetailTaxTable = "SATAXITF";
                    DefaultsTypes.trSerialTable = "SASEPRFAC";
                    DefaultsTypes.trItemsPersonTable = "SACLPR";
                    break;
                case 'H':   //"Compra"
                case 'I':   //"Dev Compra"
                case 'J':   //"Nota Débito"
                case 'K':   //"Nota Crédito"
                case 'L':   //"Orden C.Ent"
                case 'M':   //"Orden C. Sal"
                case 'S':   //"Cotización"
                    // Purchase-side rows are also keyed by the supplier column, which later
                    // builders add whenever the type is in PurchaseTypes or is 'S'.
                    DefaultsTypes.trType = "TipoCom";
                    DefaultsTypes.trPersonFld = "CodProv";
                    DefaultsTypes.trMainTable = "SACOMP";
                    DefaultsTypes.trDetailTable = "SAITEMCOM";
                    DefaultsTypes.trMainTaxTable = "SATAXCOM";
                    DefaultsTypes.trDetailTaxTable ="SATAXITC";
                    DefaultsTypes.trSerialTable = "SASEPRCOM";
                    DefaultsTypes.trItemsPersonTable = "SAPVPR";
                    break;
                case 'N':    //"Traslado"
                case 'O':    //"Carg Ajuste"
                case 'P':    //"Descg Ajuste"
                case 'Q':    //"Cambio Ajuste"
                case 'R':    //"Opera. Espec."
                    // Inventory operations get no person column and no tax or person-item tables;
                    // the builders that use those names run only for sales and purchase types.
                    DefaultsTypes.trType = "TipoOpI";
                    DefaultsTypes.trPersonFld = string.Empty;
                    DefaultsTypes.trMainTable = "SAOPEI";
                    DefaultsTypes.trDetailTable = "SAITEMOPI";
                    DefaultsTypes.trMainTaxTable = string.Empty;
                    DefaultsTypes.trDetailTaxTable = string.Empty;
                    DefaultsTypes.trSerialTable = "SASEPROPI";
                    DefaultsTypes.trItemsPersonTable = string.Empty;
                    break;
            }
        }
        /// <param name="docMode">0-Normal,1-PuntoVenta, 2-Contingencia</param>
        private void GetNroCorrelativo(char docType, int docMode)
        {
            
            // Types H, I, J and K leave the name empty and take the second branch below, copying
            // @NUMERODOC into @NUMERONCR instead of drawing a number; sales, inventory, L, S and M
            // run SP_ADM_PROXCORREL with the counter column, which writes the next number into
            // @NUMERODOC. Generate calls this only when the document has no number of its own.
            string fieldName = string.Empty;

            switch (docType)
            {
                case 'A': //FACTURA
                    // Both mode 1 and mode 2 use the point-of-sale invoice counter; only mode 0
                    // uses the regular one.
                    if (docMode > 0)
                        fieldName = "PrxFactPV";
                    else
                        fieldName = "PrxFact";
                    break;
                case 'C': //N/ENTREGA
                    fieldName = "PrxNotaEn";
                    break;
                case 'D': //NO.DEV.VTA
                    fieldName = "PrxDevNEV";
                    break;
                case 'F': //P/FACTURA
                    fieldName = "PrxProf";
                    break;
                case 'B': //DEV.VTA
                    fieldName = "PrxDevVta";
                    break;
                case 'E': //PEDIDO
                    fieldName = "PrxPedido";
                    break;
                case 'G': //FACT.COTIZA
                    fieldName = "PrxFactEs";
                    break;
                case 'L': //O.C.ENT
                    fieldName = "PrxOrdenC";
                    break;
                case 'M': //Orden C. Salida
                    fieldName = "PrxCompE";
                    break;
                case 'S': //Cotiza
                    fieldName = "PrxCotiza";
                    break;
                case 'N': //Traslado
                    fieldName = "PrxTras";
                    break;
                case 'O': //Cargo
                    fieldName = "PrxCargo";
                    break;
                case 'P': //Descargo
                    fieldName = "PrxDesc";
                    break;
                case 'Q': //Ajuste
                    fieldName = "PrxAjust";
                    break;
                case 'R': //Operación Especial
                    fieldName = "PrxOpIEsp";
                    break;
            }
            //Esos si necesitan correlativo
            if (SalesTypes.Contains(docType) || InventoryTypes.Contains(docType) || docType == 'L' || docType == 'S'|| docType=='M')
                SqlAdd(" EXEC SP_ADM_PROXCORREL '00000',NULL," + QuotedStr(fieldName) + ", @NUMERODOC OUTPUT;\n", false);
            else
                SqlAdd(" SET @NUMERONCR = @NUMERODOC;\n", false);
        }

        /// <summary>
        /// Writes the sales header (common, sales/purchase and invoice-specific columns), reads its
        /// identity, then its tax rows and extra fields. The header must be emitted before those
        /// calls because each of them clears DictFldVal through SqlPrepareFields.
        /// </summary>
        private void SaveFactura()
        {
            SaveCommonFieldsSalesPurchases();

            // @CORRELATIVO is a keyword, so the column receives the variable Generate set: 1 when
            // the number was drawn, 0 when it was supplied.
            DictFldVal.Add("EsCorrel", "@CORRELATIVO");
            DictFldVal.Add("NumeroF", document.SalesPurchaseDetail.FiscalNumber.FNumber);
            DictFldVal.Add("NumeroP", document.SalesPurchaseDetail.FiscalNumber.Printer);
            DictFldVal.Add("NumeroC", document.SalesPurchaseDetail.FiscalNumber.Voucher);
            DictFldVal.Add("CodVend", document.SalesPurchaseDetail.SalesMen);
            DictFldVal.Add("CodConv", document.SalesPurchaseDetail.Agreement);
            DictFldVal.Add("NumeroR", document.SalesPurchaseDetail.ReturnInvoice.CodInvoice);
            // The withholding number and date are written only with a positive withholding amount.
            if (document.SalesPurchaseDetail.WithHoldingTax.Amount > 0)
            {
                DictFldVal.Add("NumeroT", document.SalesPurchaseDetail.WithHoldingTax.Code);
                DictFldVal.Add("FechaR", document.SalesPurchaseDetail.WithHoldingTax.Emission);
            }

            // Must come after every Add for this row; SqlSetFld reads the dictionary once.
            SqlSetFld(DictFldVal);
            SqlAdd(SqlUpdateFields(), true);
            // IDENT_CURRENT returns the latest identity of the header table, which the final
            // SELECT reports as NROUNICODOC; it has to follow the header INSERT.
            SqlAdd(" SET @NROUNICODOC = IDENT_CURRENT("+ QuotedStr(DefaultsTypes.trMainTable) +")\n", false);
            // Empty key arrays, so each document tax row carries only branch, type and number,
            // plus supplier on the purchase side.
            SaveTaxesSales(DefaultsTypes.trMainTaxTable, new string[] { }, new string[] { });
            SaveAdditionalFlds(document.AdditionalField, new string[] { }, new string[] { });
        }

        /// <summary>
        /// Turns a value into a T-SQL string literal by trimming it, doubling single quotes and
        /// wrapping it, so " O'Neil " becomes 'O''Neil'. KeyWords entries pass through unchanged;
        /// the match is exact and made before trimming, so " GETDATE()" with a leading space
        /// becomes the text 'GETDATE()'. The input must not be null because Trim is called on it.
        /// </summary>
        private string QuotedStr(string str)
        {
            string strOut = string.Empty;
            if (!KeyWords.Contains(str))
            {
                string escaped = str.Trim().Replace("'", "''");
                // Each pad adds exactly one quote: for ab, PadLeft to 3 gives 'ab and PadRight to
                // 4 gives 'ab'.
                strOut = escaped.PadLeft(escaped.Length + 1, '\'').PadRight(escaped.Length + 2, '\'');
            }
            else
                strOut = str;
            return strOut;
        }

        /// <summary>
        /// Decides whether a value is written at all: non-zero ints, chars other than '0' or
        /// whitespace, strings other than "0" or blank, and positive decimals and doubles. Every
        /// other type, such as bool or DateTime, returns false and is dropped; a null throws since
        /// GetType is called. So Signo -1, an int, is kept while a negative decimal amount is not.
        /// </summary>
        private bool HasValue(object obj)
        {
            if (obj.GetType() == typeof(int))
            {
                if ((int)obj != 0)
                    return true;
            }
            else if (obj.GetType() == typeof(string))
            {
                if (((string)obj != "0") && (!string.IsNullOrWhiteSpace((string)obj)))
                    return true;
            }
            else if (obj.GetType() == typeof(char))
            {
                if (((char)obj != '0') && (!char.IsWhiteSpace((char)obj)))
                    return true;
            }
            else if (obj.GetType() == typeof(decimal))
            {
                // Only strictly positive values pass; zero and negatives make the field disappear
                // from the row.
                if ((decimal)obj > 0)
                    return true;
            }
            else if (obj.GetType() == typeof(double))
                if ((double)obj > 0)
                    return true;
            return false;
        }

        /// <summary>
        /// DictFldVal and the date formats are set where they are declared; the constructor only
        /// fills the buffer and the lookup lists.
        /// </summary>
        public DocumentScript()
        {
            sqlCmd = new StringBuilder(string.Empty);
            // Any value written from these lists must match exactly, case included, to stay
            // unquoted.
            KeyWords = new List<string>() { "GETDATE()", "@NUMERODOC", "@CORRELATIVO", "@EXISTANTUND", "@EXISTANT" };
            SalesTypes = new List<char>() { 'A', 'B', 'C', 'D', 'E', 'F', 'G' };
            PurchaseTypes = new List<char>() { 'H', 'I', 'J', 'K', 'L', 'M' };
            InventoryTypes = new List<char>() { 'N', 'O', 'P', 'Q', 'R' };

        }

        private void SqlAdd(string st, bool trace = false)
        {
            sqlCmd.Append(st);
            if (trace)
                sqlCmd.AppendLine(SQLERRORCOUNT);
        }

        /// <summary>
        /// Rolls everything back when any traced statement failed or the document already existed
        /// (Generate sets 1004 then), commits otherwise, and returns one row: error count, the
        /// number used (empty when null) and the header identity (0 when null).
        /// </summary>
        private void SqlCommitTran()
        {
            SqlAdd("\nIF @NUMERRORS > 0", false);
            SqlAdd("\n ROLLBACK TRANSACTION OPERATIONUNIQUE;", false);
            SqlAdd("\nELSE", false);
            SqlAdd("\n COMMIT TRANSACTION OPERATIONUNIQUE;", false);
            SqlAdd("\nSELECT @NUMERRORS AS ERROR, ISNULL(@NUMERODOC, '') AS NUMEROD, ISNULL(@NROUNICODOC, 0) AS NROUNICODOC;", false);
        }

        /// <summary>
        /// Guards an INSERT with IF NOT EXISTS using the same name and value pairs both as filter
        /// and as values; values must already be SQL literals.
        /// </summary>
        private string SqlIfNotExistIns(string tableName, string[] fldNames, string[] fldValues)
        {
            return " IF NOT EXISTS(" + SqlSelect(tableName, "*", SqlWhere(fldNames, fldValues)) + ")\n" + SqlInsert(tableName, fldNames, fldValues);
        }

        /// <summary>
        /// Emits an INSERT into parseTable when parseWhere is blank, otherwise UPDATE parseTable
        /// SET parseSet WHERE parseWhere. When no field passed HasValue it returns an empty string,
        /// and the caller's SqlAdd then writes only the error-count line.
        /// </summary>
        private string SqlUpdateFields()
        {
            StringBuilder stIns = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(parseFld) && !string.IsNullOrWhiteSpace(parseVal))
            {
                // A where text present means the row exists already, as in SaveItemsPerson, where
                // the IF NOT EXISTS insert runs first.
                if (string.IsNullOrWhiteSpace(parseWhere))
                {
                    stIns = new StringBuilder(SQLINSERT);
                    stIns.Replace("[TABLE]", parseTable);
                    stIns.Replace("[FIELDS]", parseFld);
                    stIns.Replace("[VALUES]", parseVal);
                }
                else
                    stIns.Append(SqlUpdate(parseTable, parseSet, parseWhere));
            }
            return stIns.ToString();
        }

        /// <summary>
        /// Must be called before filling DictFldVal for each row: without it the previous row's
        /// columns would be reused and DictFldVal.Add would throw ArgumentException on the repeated
        /// keys.
        /// </summary>
        private void SqlPrepareFields(string tableName, string whereStr)
        {
            DictFldVal.Clear();
            parseVal = string.Empty;
            parseFld = string.Empty;
            parseSet = string.Empty;
            parseTable = tableName;
            parseWhere = whereStr;
        }

        /// <summary>
        /// Appends each kept entry as [Key] to the column list, its literal to the value list and
        /// [Key]=literal to the SET list; strings and chars go through QuotedStr, decimals and
        /// doubles use invariant culture, ints are plain. {NroLinea: 2, Descrip1: "Caja"} adds
        /// [NroLinea],[Descrip1] and 2,'Caja'. Entries rejected by HasValue add nothing, so the
        /// column and value lists stay aligned.
        /// </summary>
        private void SqlSetFld(Dictionary<string, object> fieldValues)
        {
            foreach (KeyValuePair<string, object> kv in fieldValues)
            {
                //Primer filtro es cuando el campo no tiene criterio valido,
                //no se agrega
                if (HasValue(kv.Value))
                {
                    // The separator is added only when the list already holds text, so the first
                    // column gets no leading comma.
                    parseFld += (string.IsNullOrWhiteSpace(parseFld) ? "" : ",") + '[' + kv.Key + ']';
                    if ((kv.Value.GetType() == typeof(string)) || (kv.Value.GetType() == typeof(char)))
                    {
                        parseVal += (string.IsNullOrWhiteSpace(parseVal) ? "" : ",") + QuotedStr(kv.Value.ToString());
                        parseSet += ( string.IsNullOrWhiteSpace(parseSet) ? "" : ",") + '[' + kv.Key + ']' + '=' + QuotedStr(kv.Value.ToString());
                    }
                    else if ((kv.Value.GetType() == typeof(decimal)) || (kv.Value.GetType() == typeof(double)))
                    {
                        // Invariant culture keeps the dot separator: 12.5 is written as 12.5,
                        // never 12,5, which the value list would read as two values.
                        parseVal += (string.IsNullOrWhiteSpace(parseVal) ? "" : ",") + Convert.ToDecimal(kv.Value).ToString(CultureInfo.InvariantCulture);
                        parseSet += (string.IsNullOrWhiteSpace(parseSet) ? "" : ",") + '[' + kv.Key + ']' + '=' + Convert.ToDecimal(kv.Value).ToString(CultureInfo.InvariantCulture);
                    }
                    else if ((kv.Value.GetType() == typeof(int)))
                    {
                        parseVal += (string.IsNullOrWhiteSpace(parseVal) ? "" : ",") + kv.Value.ToString();
                        parseSet += (string.IsNullOrWhiteSpace(parseSet) ? "" : ",") + '[' + kv.Key + ']' + '=' + kv.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the [key]=value list used on UPDATE statements
        /// </summary>
        /// <param name="fieldValues">Key and data</param>
        /// <param name="ins">Format for insert: only then is the list built</param>
        public string SetFields(Dictionary<string, object> fieldValues, bool ins)
        {
            // Builds [Key]=literal pairs like SqlSetFld but returns them instead of buffering;
            // with ins false nothing passes the test and the result is empty, which
            // SaveUpdateLotes uses to leave price and date columns of existing lots alone.
            string vl = string.Empty;
            foreach (KeyValuePair<string, object> kv in fieldValues)
            {
                if (ins && (HasValue(kv.Value)))
                {
                    if ((kv.Value.GetType() == typeof(string)) || (kv.Value.GetType() == typeof(char)))
                        vl += (string.IsNullOrWhiteSpace(vl) ? "" : ",") + '[' + kv.Key + ']' + '=' + QuotedStr(kv.Value.ToString());
                    else if ((kv.Value.GetType() == typeof(decimal)) || (kv.Value.GetType() == typeof(double)))
                        vl += (string.IsNullOrWhiteSpace(vl) ? "" : ",") + '[' + kv.Key + ']' + '=' + Convert.ToDecimal(kv.Value).ToString(CultureInfo.InvariantCulture);
                    else if ((kv.Value.GetType() == typeof(int)))
                        vl += (string.IsNullOrWhiteSpace(vl) ? "" : ",") + '[' + kv.Key + ']' + '=' + kv.Value.ToString();
                }
            }
            return vl;
        }

        /// <summary>
        /// A blank field list becomes *, and WHERE is appended only when a condition is given;
        /// reads use NOLOCK.
        /// </summary>
        private string SqlSelect(string tableName, string fieldStr, string whereStr)
        {
            StringBuilder stSel = new StringBuilder(SQLSELECT);
            if (string.IsNullOrWhiteSpace(fieldStr))
                fieldStr = "*";
            //Command        
            stSel.Replace("[FIELDS]", fieldStr);
            stSel.Replace("[TABLE]", tableName);
            if (!string.IsNullOrWhiteSpace(whereStr)) stSel.Append(" WHERE " + whereStr);

            return stSel.ToString();
        }

        /// <summary>
        /// Joins name = value pairs with AND, each in parentheses: names {CodProd, CodUbic} with
        /// values {'P1', '01'} give (CodProd = 'P1') AND (CodUbic = '01'). Values go in as given,
        /// so callers quote text with QuotedStr; fldValues needs at least as many entries as
        /// fldNames, and empty arrays give an empty string.
        /// </summary>
        private string SqlWhere(string[] fldNames, string[] fldValues)
        {
            string st = string.Empty;
            for (int i = 0; i < fldNames.Length; i++)
            {
                st += "(" + fldNames[i] + " = " + fldValues[i] + ")";
                if (i < fldNames.Length - 1)
                    st += " AND ";
            }
            return st;
        }

        /// <summary>
        /// Joins the parallel arrays with commas and no brackets; values are raw SQL text, quoted
        /// by the caller where needed.
        /// </summary>
        private string SqlInsert(string tableName, string[] fldNames, string[] fldValues)
        {
            StringBuilder stIns = new StringBuilder(SQLINSERT);
            string stFields = string.Empty, stVals = string.Empty;
            //Field array
            for (int i = 0; i < fldNames.Length; i++)
            {
                stFields += fldNames[i] + (i < (fldNames.Length - 1) ? "," : "");
                stVals += fldValues[i] + (i < (fldValues.Length - 1) ? "," : "");
            }
            //Command        
            stIns.Replace("[TABLE]", tableName);
            stIns.Replace("[FIELDS]", stFields);
            stIns.Replace("[VALUES]", stVals);

            return stIns.ToString();
        }

        /// <summary>
        /// WHERE is added only when given, and a newline always ends the statement so the next one
        /// starts on its own line.
        /// </summary>
        private string SqlUpdate(string tableName, string setStr, string whereStr)
        {
            StringBuilder stUpd = new StringBuilder(SQLUPDATE);
            //Command        
            stUpd.Replace("[TABLE]", tableName);
            stUpd.Replace("[VALUES]", setStr);
            if (!string.IsNullOrWhiteSpace(whereStr)) stUpd.Append(" WHERE " + whereStr);
            stUpd.Append("\n");
            return stUpd.ToString();
        }

        /// <summary>
        /// No newline is added: callers append '\n' to the where text, or continue the statement
        /// with their next SqlAdd as ProcessItemOperacion does.
        /// </summary>
        private string SqlDelete(string tableName, string whereStr)
        {
            StringBuilder stDel = new StringBuilder(SQLDELETE);
            stDel.Replace("[TABLE]", tableName);
            if (!string.IsNullOrWhiteSpace(whereStr)) stDel.Append(" WHERE " + whereStr);
            return stDel.ToString();
        }

        private void SaveCommonFields()
        {
            // Sign is 1 unless the type is one of the return or discharge letters below, which
            // give -1.
            Signo = 1;
            if ((document.DocType == 'D') || (document.DocType == 'B') || (document.DocType == 'I') || (document.DocType == 'K') || (document.DocType == 'P'))
                Signo = -1;
            SqlPrepareFields(DefaultsTypes.trMainTable, stMainWhere);
            DictFldVal.Add("CodSucu", document.DefaultBranch);
            DictFldVal.Add(DefaultsTypes.trType, document.DocType);
            DictFldVal.Add("Signo", Signo);
            DictFldVal.Add("NumeroD", "@NUMERODOC");
            DictFldVal.Add("FechaT", "GETDATE()");
            DictFldVal.Add("FechaI", document.PostingDate.ToString(longDateYMD));
            DictFldVal.Add("FechaE", document.EmissionDate.ToString(longDateYMD));
            DictFldVal.Add("FechaV", document.ExpirationDate.ToString(longDateYMD));
            DictFldVal.Add("CodUsua", document.UserCode);
            DictFldVal.Add("CodEsta", document.StationCode);
            DictFldVal.Add("CodOper", document.OperationCode);
            // Comment n goes to column Notas n, so two comments fill Notas1 and Notas2.
            for (int i = 0; i < document.Comments.Count; i++)
                DictFldVal.Add("Notas" + (i + 1), document.Comments[i]);

            //Saves Additional Infos of type CAMPOS EXTRAS, ESPECIFICO TRANSPORTADORA
            foreach (AdditionalInfos info in document.AdditionalInfo)
            {
                // Only entries whose Id is 593 and whose Info is non-blank are used; Field picks
                // the header column and any other Field value is skipped.
                switch (info.Id)
                {
                    case 593:
                        if (!string.IsNullOrWhiteSpace(info.Info))
                        {
                            if (info.Field== "Type")
                                DictFldVal.Add("TipoTraE", info.Info);
                            else if (info.Field == "Autorization")
                                DictFldVal.Add("AutSRI", info.Info);
                            else if (info.Field == "Expiration")
                                DictFldVal.Add("FechaSRI", info.Info);
                            else if (info.Field == "Location")
                                DictFldVal.Add("NroEstable", info.Info);
                            else if (info.Field == "Locale")
                                DictFldVal.Add("PtoEmision", info.Info);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Adds amounts, person data, discounts, taxes, financing and payments on top of
        /// SaveCommonFields; the person column is CodClie or CodProv as chosen by SetDefaultsTypes.
        /// </summary>
        private void SaveCommonFieldsSalesPurchases()
        {
            SaveCommonFields();
            DictFldVal.Add("Monto", document.Amount);
            DictFldVal.Add("TotalPrd", document.ProductAmount);
            DictFldVal.Add("TotalSrv", document.ServiceAmount);
            DictFldVal.Add(DefaultsTypes.trPersonFld, document.SalesPurchaseDetail.Person.Id);
            DictFldVal.Add("ID3", document.SalesPurchaseDetail.Person.FiscalId);
            DictFldVal.Add("Descrip", document.SalesPurchaseDetail.Person.Description);
            DictFldVal.Add("Direc1", document.SalesPurchaseDetail.Person.Addres1);
            DictFldVal.Add("Direc2", document.SalesPurchaseDetail.Person.Addres2);
            DictFldVal.Add("Telef", document.SalesPurchaseDetail.Person.Phones);
            DictFldVal.Add("OrdenC", document.Documents.PurchaseOrder);
            DictFldVal.Add("NroCtrol", document.Documents.ControlNumber);
            DictFldVal.Add("MtoTotal", document.SalesPurchaseDetail.TotalAmount);
            DictFldVal.Add("Factor", document.SalesPurchaseDetail.Currency.Factor);
            DictFldVal.Add("MontoMEx", document.SalesPurchaseDetail.Currency.Currency);
            DictFldVal.Add("Fletes", document.SalesPurchaseDetail.Freight);
            DictFldVal.Add("TGravable", document.SalesPurchaseDetail.Taxable);
            DictFldVal.Add("TExento", document.SalesPurchaseDetail.Exempt);
            DictFldVal.Add("DesctoP", document.SalesPurchaseDetail.PartialDiscount);
            DictFldVal.Add("Descto1", document.SalesPurchaseDetail.FirstDiscount);
            DictFldVal.Add("Descto2", document.SalesPurchaseDetail.SecondDiscount);
            DictFldVal.Add("MtoTax", document.SalesPurchaseDetail.Taxes.Amount);
            DictFldVal.Add("RetenIVA", document.SalesPurchaseDetail.WithHoldingTax.Amount);
            DictFldVal.Add("MtoExtra", document.SalesPurchaseDetail.OtherCharge);
            DictFldVal.Add("MtoFinanc", document.SalesPurchaseDetail.Financing.Amount);
            // The same month count fills both NGiros and NMeses.
            DictFldVal.Add("NGiros", document.SalesPurchaseDetail.Financing.Months);
            DictFldVal.Add("NMeses", document.SalesPurchaseDetail.Financing.Months);
            // The first interest entry sets PctAnual and the second PctManejo, while every entry's
            // amount goes to MtoInt1, MtoInt2 and so on.
            for (int i = 0; i < document.SalesPurchaseDetail.Financing.Interest.Count; i++)
            {
                switch (i)
                {
                    case 0: DictFldVal.Add("PctAnual", document.SalesPurchaseDetail.Financing.Interest[i].Percentage);
                        break;
                    case 1: DictFldVal.Add("PctManejo", document.SalesPurchaseDetail.Financing.Interest[i].Percentage);
                        break;
                }
                DictFldVal.Add("MtoInt" + (i + 1), document.SalesPurchaseDetail.Financing.Interest[i].Amount);
            }
            DictFldVal.Add("Contado", document.SalesPurchaseDetail.Payment.Amount);
            // Credit is total minus cash paid, e.g. 100 - 40 = 60; a fully paid document gives 0,
            // which HasValue drops.
            DictFldVal.Add("Credito", document.SalesPurchaseDetail.TotalAmount - document.SalesPurchaseDetail.Payment.Amount);
            foreach (Pay pay in document.SalesPurchaseDetail.Payment.Pays)
            {
                // Pay types 0 to 6 pick a Cancel column and type 1 also stores the cheque detail;
                // other types are skipped, and two pays of the same type make DictFldVal.Add throw
                // for the repeated key.
                switch (pay.Type)
                {
                    case 0: DictFldVal.Add("CancelE", pay.Amount);
                        break;
                    case 1: DictFldVal.Add("CancelC", pay.Amount);
                        DictFldVal.Add("DetalChq", pay.Description);
                        break;
                    case 2: DictFldVal.Add("CancelT", pay.Amount);
                        break;
                    case 3: DictFldVal.Add("CancelI", pay.Amount);
                        break;
                    case 4: DictFldVal.Add("CancelA", pay.Amount);
                        break;
                    case 5: DictFldVal.Add("CancelG", pay.Amount);
                        break;
                    case 6: DictFldVal.Add("CancelP", pay.Amount);
                        break;

                }
            }
        }

        /// <summary>
        /// Writes extra-field rows: consecutive entries with the same Table form one row keyed by
        /// branch, type and number (plus supplier on the purchase side) and the given key pairs. A
        /// table that shows up again after a different one starts a second row.
        /// </summary>
        private void SaveAdditionalFlds(List<AdditionalFields> additionalFields, string[] flds, string[] values)
        {
            string previousTableName = string.Empty;
            int NumFlds = 0;
            foreach (AdditionalFields item in additionalFields)
            {

                // A new table flushes the pending row first, since SqlPrepareFields would wipe it.
                if (previousTableName != item.Table)
                {
                    // The pending row is emitted only if at least one value was added to it.
                    if (NumFlds > 0)
                    {
                        SqlSetFld(DictFldVal);
                        SqlAdd(SqlUpdateFields(), true);
                    }

                    previousTableName = item.Table;
                    SqlPrepareFields(previousTableName, stMainWhere);
                    DictFldVal.Add("CodSucu", document.DefaultBranch);
                    // Only purchase-side types and 'S' add the supplier; for inventory types the
                    // person column name is empty.
                    if (PurchaseTypes.Contains(document.DocType) || document.DocType == 'S')
                        DictFldVal.Add(DefaultsTypes.trPersonFld, document.SalesPurchaseDetail.Person.Id);
                    DictFldVal.Add(DefaultsTypes.trType, document.DocType);
                    DictFldVal.Add("NumeroD", "@NUMERODOC");
                    // Key values arrive as strings and are quoted, so line keys {"1", "0", "P1"}
                    // give '1' and 'P1' while NroLineaC "0" fails HasValue and is left out.
                    for (int o = 0; o < flds.Length; o++)
                        DictFldVal.Add(flds[o], values[o]);
                    NumFlds = 0;
                }
                //Solo se agrega si la info no es vacia
                if (!string.IsNullOrWhiteSpace(item.Value.ToString()))
                {
                    // The check just above calls Value.ToString(), so a null Value throws. Values
                    // are converted per declared type; a false _fldBool becomes 0 and is then
                    // dropped by HasValue, and unknown types add nothing and don't count.
                    switch (item.Type)
                    {
                        case "_fldMemo":
                        case "_fldStr":
                            {
                                DictFldVal.Add(item.Field, Convert.ToString(item.Value));
                                NumFlds++;
                            }
                            break;
                        case "_fldInt":
                        case "_fldBool":
                            DictFldVal.Add(item.Field, Convert.ToInt32(item.Value));
                            NumFlds++;
                            break;
                        case "_fldReal":
                            DictFldVal.Add(item.Field, Convert.ToDecimal(item.Value));
                            NumFlds++;
                            break;
                        case "_fldDate":
                            {
                                DictFldVal.Add(item.Field, Convert.ToDateTime(item.Value).ToString(longDateYMD));
                                NumFlds++;
                            }
                            break;
                    }
                }
            }
            // Flushes the last group, which the loop never reaches a table change for.
            if (NumFlds > 0)
            {
                SqlSetFld(DictFldVal);
                SqlAdd(SqlUpdateFields(), true);
            }
        }

        /// <summary>
        /// Writes every line in order: stock move, serials and lots, the line row, its extra
        /// fields, item taxes and person-item data for A, B, H and D, then its parts and the
        /// source-document changes. itCount is advanced first so all rows of a line share NroLinea.
        /// </summary>
        private void SaveUpdateItems()
        {
            itCount = 0;
            LastOriginalDoc = string.Empty;

            foreach (Item item in document.Items)
            {
                itCount++;
                ptCount = 0;
                // The line's own rows get NroLineaC 0 and CantMayor 1.
                CantMayor = 1;

                // Types F and S never move stock, serials or lots; G, M and R move stock but skip
                // serials and lots, and only Type 0 lines (the value stored as EsServ) are
                // affected.
                if ((document.DocType != 'F') && (document.DocType != 'S'))
                {
                    if (item.Type == 0)
                    {
                        UpdateProduct(item);//Actualiza existencia producto
                        if ((document.DocType != 'G') && (document.DocType != 'M') && (document.DocType != 'R'))
                        {
                            if (item.Serial.Count > 0) 
                                SaveUpdateSerials(item);//Serial
                            if (item.Lote.Id != -1) 
                                SaveUpdateLotes(item);//Lotes
                        }
                    }
                }
                // The line row is written after UpdateProduct so @EXISTANT and @EXISTANTUND hold
                // the stock read before this line moved it.
                SaveItemRenglon(item);
                SaveAdditionalFlds(item.AdditionalField, new string[] { "NroLinea", "NroLineaC", "CodItem" },
                    new string[] { itCount.ToString(), ptCount.ToString(), item.Id });

                //Impuestos por item (Solo para facturas y compras)
                if ((document.DocType == 'A') || (document.DocType == 'B') || (document.DocType == 'H') || (document.DocType == 'D'))
                {
                    SaveTaxesItem(item.Tax, new string[] { "NroLinea", "NroLineaC", "CodItem" }, new string[] { itCount.ToString(), ptCount.ToString(), item.Id });
                    SaveItemsPerson(item);
                }

                // Set after the line's own rows so only the parts get the line quantity as
                // multiplier.
                CantMayor = item.Quantity;
                ProcessCompuesto(item.Part);
                // Runs last for the line, after its parts, and reads the line's own
                // source-document data.
                ProcessItemOperacion(item);
            }
        }

        /// <summary>
        /// Parts follow the same stock, serial and lot rules as lines and are numbered 1, 2, ...
        /// under the current itCount; they get no extra fields, taxes or person-item rows.
        /// </summary>
        private void ProcessCompuesto(List<Parts> listParts)
        {
            ptCount = 0;
            foreach (Parts part in listParts)
            {
                ptCount++;
                // Same type gates as in SaveUpdateItems: F and S skip stock, G, M and R skip
                // serials and lots.
                if ((document.DocType != 'F') && (document.DocType != 'S'))
                {
                    if (part.Type == 0)
                    {
                        UpdateProduct(part);//Actualiza existencia producto
                        if ((document.DocType != 'G') && (document.DocType != 'M') && (document.DocType != 'R'))
                        {
                            if (part.Serial.Count > 0)
                                SaveUpdateSerials(part);
                            if (part.Lote.Id != -1)
                                SaveUpdateLotes(part);
                        }
                    }
                }
                SaveItemRenglon(part);
            }
        }


        /// <summary>
        /// For each serial, inserts a serial row for this document, then adjusts SASERI by type: A
        /// and C delete it, B and D add it if absent, N moves it to the line's location, P deletes
        /// it, O adds it if absent; other types leave SASERI untouched.
        /// </summary>
        private void SaveUpdateSerials(Item item)
        {
            string wSeriales = string.Empty;

            foreach (string srl in item.Serial)
            {
                //Insertar seriales
                SqlPrepareFields(DefaultsTypes.trSerialTable, "");
                // The serial row has empty where text, so it is always an INSERT.
                DictFldVal.Add("CodSucu", document.DefaultBranch);
                if (document.DocType == 'S' || PurchaseTypes.Contains(document.DocType))
                    DictFldVal.Add(DefaultsTypes.trPersonFld, document.SalesPurchaseDetail.Person.Id);
                DictFldVal.Add(DefaultsTypes.trType, document.DocType);
                DictFldVal.Add("NumeroD", "@NUMERODOC");
                DictFldVal.Add("CodUbic", item.Ubication);
                DictFldVal.Add("CodItem", item.Id);
                DictFldVal.Add("NroLinea", itCount);
                DictFldVal.Add("NroLineaC", ptCount);
                DictFldVal.Add("NroSerial", srl);
               
                SqlSetFld(DictFldVal);
                SqlAdd(SqlUpdateFields(),true);

                //Eliminar de la SASERI
                wSeriales = SqlWhere(new string[] { "CodProd", "CodUbic", "NroSerial" }, new string[] { QuotedStr(item.Id), QuotedStr(item.Ubication), QuotedStr(srl) });
                switch (document.DocType)
                {
                    case 'A':
                    case 'C':
                        SqlAdd(SqlDelete("SASERI", wSeriales + '\n'), false);
                        break;
                    case 'B':
                    case 'D':
                        SqlAdd(SqlIfNotExistIns("SASERI", new string[] { "CodProd", "CodUbic", "NroSerial" }, new string[] { QuotedStr(item.Id), QuotedStr(item.Ubication), QuotedStr(srl) }), false);
                        break;
                    // For H and J, a non-blank source type other than J adds the serial if absent;
                    // a blank or J source deletes it instead.
                    case 'H':
                    case 'J':
                        if (!string.IsNullOrWhiteSpace(item.OriginalDoc.Type.ToString()) && item.OriginalDoc.Type != 'J')
                            SqlAdd(SqlIfNotExistIns("SASERI", new string[] { "CodProd", "CodUbic", "NroSerial" }, new string[] { QuotedStr(item.Id), QuotedStr(item.Ubication), QuotedStr(srl) }), false);
                        else
                            SqlAdd(SqlDelete("SASERI", wSeriales + '\n'), true);
                        break;
                    case 'I':
                    case 'K':
                        if (!string.IsNullOrWhiteSpace(item.OriginalDoc.Type.ToString()))
                        {
                            if ((item.OriginalDoc.Type != 'M') && (item.OriginalDoc.Type != 'S') && (item.OriginalDoc.Type != 'L'))
                                SqlAdd(SqlDelete("SASERI", wSeriales + '\n'), true);
                        }
                        break;
                    // A transfer keeps the serial row and only rewrites its location.
                    case 'N':
                        SqlAdd(SqlUpdate("SASERI", "CodUbic=" + QuotedStr(item.Ubication), wSeriales), false);
                        break;
                    case 'P':
                        SqlAdd(SqlDelete("SASERI", wSeriales + '\n'), false);
                        break;
                    case 'O':
                        SqlAdd(SqlIfNotExistIns("SASERI", new string[] { "CodProd", "CodUbic", "NroSerial" }, new string[] { QuotedStr(item.Id), QuotedStr(item.Ubication), QuotedStr(srl) }), false);
                        break;
                }
            }
        }

        /// <summary>
        /// Same rules as the Item version, but the source type comes from the parent line,
        /// document.Items[itCount - 1], since itCount is 1-based.
        /// </summary>
        private void SaveUpdateSerials(Parts part)
        {
            char origenDocType = document.Items[itCount - 1].OriginalDoc.Type;
            string wSeriales = string.Empty;

            foreach (string srl in part.Serial)
            {
                //Insertar seriales
                SqlPrepareFields(DefaultsTypes.trSerialTable, "");
                DictFldVal.Add("CodSucu", document.DefaultBranch);
                if (document.DocType == 'S' || PurchaseTypes.Contains(document.DocType))
                    DictFldVal.Add(DefaultsTypes.trPersonFld, document.SalesPurchaseDetail.Person.Id);
                DictFldVal.Add(DefaultsTypes.trType, document.DocType);
                DictFldVal.Add("NumeroD", "@NUMERODOC");
                DictFldVal.Add("CodUbic", part.Ubication);
                DictFldVal.Add("CodItem", part.Id);
                DictFldVal.Add("NroLinea", itCount);
                DictFldVal.Add("NroLineaC", ptCount);
                DictFldVal.Add("NroSerial", srl);

                SqlSetFld(DictFldVal);
                SqlAdd(SqlUpdateFields(), true);

                //Eliminar de la SASERI
                wSeriales = SqlWhere(new string[] { "CodProd", "CodUbic", "NroSerial" }, new string[] { QuotedStr(part.Id), QuotedStr(part.Ubication), QuotedStr(srl) });
                switch (document.DocType)
                {
                    case 'A':
                    case 'C':
                        SqlAdd(SqlDelete("SASERI", wSeriales + '\n'), false);
                        break;
                    case 'B':
                    case 'D':
                        SqlAdd(SqlIfNotExistIns("SASERI", new string[] { "CodProd", "CodUbic", "NroSerial" }, new string[] { QuotedStr(part.Id), QuotedStr(part.Ubication), QuotedStr(srl) }), false);
                        break;
                    case 'H':
                    case 'J':
                        if (!string.IsNullOrWhiteSpace(origenDocType.ToString()) && origenDocType != 'J') 
                            SqlAdd(SqlIfNotExistIns("SASERI", new string[] { "CodProd", "CodUbic", "NroSerial" }, new string[] { QuotedStr(part.Id), QuotedStr(part.Ubication), QuotedStr(srl) }), false);
                            else
                            SqlAdd(SqlDelete("SASERI", wSeriales + '\n'), true);
                        break;
                    case 'I':
                    case 'K':
                        if (!string.IsNullOrWhiteSpace(origenDocType.ToString()))
                            if (origenDocType != 'M' && origenDocType != 'S' && origenDocType != 'L' && !string.IsNullOrWhiteSpace(origenDocType.ToString()))
                                SqlAdd(SqlDelete("SASERI", wSeriales), true);
                        break;
                    case 'N':
                        SqlAdd(SqlUpdate("SASERI", "CodUbic=" + QuotedStr(part.Ubication), wSeriales), false);
                        break;
                    case 'P':
                        SqlAdd(SqlDelete("SASERI", wSeriales + '\n'), false);
                        break;
                    case 'O':
                        SqlAdd(SqlIfNotExistIns("SASERI", new string[] { "CodProd", "CodUbic", "NroSerial" }, new string[] { QuotedStr(part.Id), QuotedStr(part.Ubication), QuotedStr(srl) }), false);
                        break;
                }
            }
        }

        private void SaveUpdateLotes(Parts part)
        {
            string fldCantStr = string.Empty;
            string setFldStr = string.Empty;
            //SALOTE
            if (part.IsUnit > 0)
                fldCantStr = "CantidadU";
            else
                fldCantStr = "Cantidad";

            if (part.Lote.Id == 0)
            {
                SqlAdd(SqlInsert("SALOTE", new string[] { "CodProd", "CodUbic", "NroLote" }, new string[] { QuotedStr(part.Id), QuotedStr(part.Ubication), QuotedStr(part.Lote.Number) }), true);
                SqlAdd(" SET @NROUNICOLOT = IDENT_CURRENT(" + QuotedStr("SALOTE") + ")\n", false);
            }
            else
                SqlAdd(" SET @NROUNICOLOT = " + part.Lote.Id.ToString() + "\n", false);

            // SignoExist comes from the UpdateProduct call just before, so a transfer (net 0) or a
            // free or composed part (left at 0) adds 0.
            setFldStr = SqlSuma(fldCantStr, SignoExist * part.Quantity * CantMayor);

            if (part.Lote.Info != null)
            {
                Dictionary<string, object> dctLoteinfo = new Dictionary<string, object>();
                dctLoteinfo.Add("Precio1", part.Lote.Info.Price1);
                dctLoteinfo.Add("PrecioU1", part.Lote.Info.UPrice1);
                dctLoteinfo.Add("Precio2", part.Lote.Info.Price2);
                dctLoteinfo.Add("PrecioU2", part.Lote.Info.UPrice2);
                dctLoteinfo.Add("Precio3", part.Lote.Info.Price3);
                dctLoteinfo.Add("PrecioU3", part.Lote.Info.UPrice3);
                dctLoteinfo.Add("FechaE", part.Lote.Info.Emission);
                dctLoteinfo.Add("FechaV", part.Lote.Info.Expiration);

                // Prices and dates are written only for a lot created here; for an existing lot
                // SetFields returns an empty string.
                string infoStr = SetFields(dctLoteinfo, part.Lote.Id == 0);
                if (!string.IsNullOrWhiteSpace(infoStr))
                    setFldStr += ", " + infoStr;
            }
            // Targets the lot by @NROUNICOLOT, so it must follow the SET emitted above.
            SqlAdd(SqlUpdate("SALOTE", setFldStr, "NroUnico = @NROUNICOLOT"), false);
        }

        /// <summary>
        /// Item version; CantMayor is still 1 for a line, so a sale of 4 gives [Cantidad] =
        /// [Cantidad] + -4.
        /// </summary>
        private void SaveUpdateLotes(Item item)
        {
            string fldCantStr = string.Empty;
            string setFldStr = string.Empty;
            //SALOTE
            if (item.IsUnit > 0)
                fldCantStr = "CantidadU";
            else
                fldCantStr = "Cantidad";

            if (item.Lote.Id == 0)
            {
                SqlAdd(SqlInsert("SALOTE", new string[] { "CodProd", "CodUbic", "NroLote" }, new string[] { QuotedStr(item.Id), QuotedStr(item.Ubication), QuotedStr(item.Lote.Number) }), true);
                SqlAdd(" SET @NROUNICOLOT = IDENT_CURRENT(" + QuotedStr("SALOTE") + ")\n", false);
            }
            else
                SqlAdd(" SET @NROUNICOLOT = " + item.Lote.Id.ToString() + "\n", false);

            setFldStr = SqlSuma(fldCantStr, SignoExist * item.Quantity * CantMayor);

            if (item.Lote.Info != null)
            {
                Dictionary<string, object> dctLoteinfo = new Dictionary<string, object>();
                dctLoteinfo.Add("Precio1", item.Lote.Info.Price1);
                dctLoteinfo.Add("PrecioU1", item.Lote.Info.UPrice1);
                dctLoteinfo.Add("Precio2", item.Lote.Info.Price2);
                dctLoteinfo.Add("PrecioU2", item.Lote.Info.UPrice2);
                dctLoteinfo.Add("Precio3", item.Lote.Info.Price3);
                dctLoteinfo.Add("PrecioU3", item.Lote.Info.UPrice3);
                dctLoteinfo.Add("FechaE", item.Lote.Info.Emission);
                dctLoteinfo.Add("FechaV", item.Lote.Info.Expiration);

                // Only a new lot (Id 0) gets its prices and dates here.
                string infoStr = SetFields(dctLoteinfo, item.Lote.Id == 0);
                if (!string.IsNullOrWhiteSpace(infoStr))
                    setFldStr += ", " + infoStr;
            }
            SqlAdd(SqlUpdate("SALOTE", setFldStr, "NroUnico = @NROUNICOLOT"), false);
        }

        /// <summary>
        /// Builds an increment clause; a negative value renders as + -2.5, which T-SQL reads as a
        /// subtraction. Decimal and double use invariant culture so the dot stays the separator.
        /// </summary>
        private string SqlSuma(string fldName, decimal fldValue)
        {
            return '[' + fldName + ']' + " = " + '[' + fldName + ']' + " + " + fldValue.ToString(CultureInfo.InvariantCulture);
        }
        private string SqlSuma(string fldName, double fldValue)
        {
            return '[' + fldName + ']' + " = " + '[' + fldName + ']' + " + " + fldValue.ToString(CultureInfo.InvariantCulture);
        }
        private string SqlSuma(string fldName, int fldValue)
        {
            return '[' + fldName + ']' + " = " + '[' + fldName + ']' + " + " + fldValue;
        }

        /// <summary>
        /// Consumes the source document a line came from: lowers the source line's quantity, for A
        /// and H from E or L also lowers the committed or ordered stock counters, and unless
        /// KeepOriginal is above 0 deletes source lines that reached zero and the source header
        /// once it has no lines left.
        /// </summary>
        private void ProcessItemOperacion(Item item)
        {
            List<char> usaOrigen = new List<char>() { 'C', 'G', 'M', 'J', 'L', 'R' };
            double cant;
            string lineWhere;
            string docWhere = string.Empty;
            Signo = 1;
            if (document.DocType == 'B')
                Signo = -1;
            // The consumed amount is capped at the source quantity: a line of 5 from a source of 3
            // takes 3, a line of 2 takes 2.
            if(item.Quantity > item.OriginalDoc.Quantity)
                cant = item.OriginalDoc.Quantity;
            else
                cant = item.Quantity;

            //Detalle
            switch (document.DocType)
            {
                case 'A':
                case 'C':
                    usaOrigen.Add('F');
                    usaOrigen.Add('E');
                    break;
                case 'H':
                case 'J':
                    usaOrigen.Add('S');
                    usaOrigen.Add('L');
                    break;
                case 'B':
                case 'I':
                    break;
            }

            // A blank type means the line has no source document.
            if (item.OriginalDoc.Type != ' ' && usaOrigen.Contains(item.OriginalDoc.Type))
            {
                // Finds the source line by branch, type, number, NroLinea and NroLineaC; text
                // values are quoted, line numbers are not, and purchase-side sources also match on
                // supplier.
                lineWhere = SqlWhere(new string[] { "CodSucu", DefaultsTypes.trType, "NumeroD", "NroLinea", "NroLineaC" }, new string[] { QuotedStr(item.OriginalDoc.Branch), QuotedStr(item.OriginalDoc.Type.ToString()), QuotedStr(item.OriginalDoc.Doc), item.OriginalDoc.Line.ToString(), item.OriginalDoc.LineC.ToString() });
                if (PurchaseTypes.Contains(item.OriginalDoc.Type) || item.OriginalDoc.Type == 'S')
                    lineWhere += " AND " + SqlWhere(new string[] { DefaultsTypes.trPersonFld }, new string[] { QuotedStr(document.SalesPurchaseDetail.Person.Id) });
                // SqlSuma with -cant writes [Cantidad] = [Cantidad] + -3 for cant 3; it uses this
                // document's detail table and type column, so the source has to live in the same
                // table set.
                SqlAdd(" UPDATE " + DefaultsTypes.trDetailTable + " WITH (ROWLOCK) SET " + SqlSuma("Cantidad", -cant) + " WHERE " + lineWhere, false);

                //UPDATE PARA SAEXIS  . SOLO DESDE FACTURAS Y COMPRAS
                if (document.DocType == 'A' || document.DocType =='H')
                {
                    // An invoice from an order (E) lowers CANTCOM or UNIDCOM, a purchase from a
                    // purchase order (L) lowers CANTPED or UNIDPED, at the source location; IsUnit
                    // picks the unit columns.
                    if (item.OriginalDoc.Type == 'E' || item.OriginalDoc.Type == 'L')
                    {
                        SqlAdd(" UPDATE SAEXIS WITH (ROWLOCK) SET ", false);
                        if (item.OriginalDoc.Type == 'E')
                        {
                            if (item.IsUnit > 0)
                                SqlAdd(" UNIDCOM = UNIDCOM-" + cant.ToString(CultureInfo.InvariantCulture), false);
                            else
                                SqlAdd(" CANTCOM = CANTCOM-" + cant.ToString(CultureInfo.InvariantCulture), false);
                        }
                        else
                        {
                            if (item.IsUnit > 0)
                                SqlAdd( " UNIDPED = UNIDPED-" + cant.ToString(CultureInfo.InvariantCulture), false);
                            else
                                SqlAdd( " CANTPED = CANTPED-" + cant.ToString(CultureInfo.InvariantCulture), false);
                        }
                        SqlAdd(" WHERE " + SqlWhere(new string[] { "CodProd", "CodUbic" }, new string[] { QuotedStr(item.Id), QuotedStr(item.OriginalDoc.Ubication) }), false);
                    }
                }

                // Compared only with the previous key, so a source that comes back after a
                // different one is handled again.
                if (LastOriginalDoc != (item.OriginalDoc.Branch+item.OriginalDoc.Vendor+item.OriginalDoc.Type+item.OriginalDoc.Doc))
                {
                    // With KeepOriginal above 0 the source rows stay, though their quantities were
                    // already lowered above.
                    if (document.KeepOriginal <= 0)
                    {
                        docWhere = SqlWhere(new string[] { "CodSucu", DefaultsTypes.trType, "NumeroD" }, new string[] { QuotedStr(item.OriginalDoc.Branch), QuotedStr(item.OriginalDoc.Type.ToString()), QuotedStr(item.OriginalDoc.Doc) });
                        if (PurchaseTypes.Contains(item.OriginalDoc.Type) || item.OriginalDoc.Type == 'S')
                            docWhere += " AND " + SqlWhere(new string[] { DefaultsTypes.trPersonFld }, new string[] { QuotedStr(document.SalesPurchaseDetail.Person.Id) });
                        // Selects rows of the source line whose Cantidad has reached 0.
                        lineWhere = docWhere + " AND " + SqlWhere(new string[] { "NroLinea", "Cantidad" }, new string[] { item.OriginalDoc.Line.ToString(), "0" });
                        // The first DELETE removes those rows; the second ends in AND and is
                        // finished by the next SqlAdd, limiting it to rows whose line number no
                        // longer has a NroLineaC 0 row.
                        SqlAdd(SqlDelete(DefaultsTypes.trDetailTable, lineWhere + '\n' ), false);
                        SqlAdd(SqlDelete(DefaultsTypes.trDetailTable, lineWhere + " AND "), false);
                        SqlAdd("       (NOT (NroLinea In (SELECT NROLINEA FROM " + DefaultsTypes.trDetailTable + " WHERE " + docWhere + " AND (NROLINEAC=0))))\n", false);
                        // IF NOT EXISTS guards the single header DELETE after it, so the source
                        // header goes only when none of its detail rows are left.
                        SqlAdd(" IF NOT EXISTS(SELECT NumeroD FROM " + DefaultsTypes.trDetailTable + " WITH (NOLOCK)  WHERE " + docWhere + ")\n", false);
                        SqlAdd(" " + SqlDelete(DefaultsTypes.trMainTable, docWhere + '\n' ), false);
                    }
                    // The key is recorded even when the source is kept, so later lines from it
                    // skip this block.
                    LastOriginalDoc = (item.OriginalDoc.Branch + item.OriginalDoc.Vendor + item.OriginalDoc.Type + item.OriginalDoc.Doc);
                }
            }
        }

        /// <summary>
        /// Ensures a person-item row exists, then updates it with type, number, quantity, date and
        /// either Precio (A, B) or Costo (H, I); the where text given to SqlPrepareFields makes
        /// SqlUpdateFields emit an UPDATE. Called only for A, B, H and D, so a D row gets neither
        /// price nor cost.
        /// </summary>
        private void SaveItemsPerson(Item item)
        {
            //DOCUMENTO PERSONA ITEM
            //SAVE,Ultima Compra, Último Costo, Última venta,Último precio, 
            SqlAdd(SqlIfNotExistIns(DefaultsTypes.trItemsPersonTable, new string[] { DefaultsTypes.trPersonFld, "CodItem" }, new string[] { QuotedStr(document.SalesPurchaseDetail.Person.Id), QuotedStr(item.Id) }), false);
            SqlPrepareFields(DefaultsTypes.trItemsPersonTable, SqlWhere(new string[] { DefaultsTypes.trPersonFld, "CodItem" }, new string[] { QuotedStr(document.SalesPurchaseDetail.Person.Id), QuotedStr(item.Id) }));

            DictFldVal.Add(DefaultsTypes.trType, document.DocType);
            DictFldVal.Add("NumeroD", "@NUMERODOC");
            DictFldVal.Add("Cantidad", item.Quantity);
            DictFldVal.Add("FechaE", document.EmissionDate.ToString(longDateYMD));
            switch (document.DocType)
            {
                case 'A'://Venta
                case 'B':
                    DictFldVal.Add("Precio", item.Total);
                    break;
                case 'H'://compra
                case 'I':
                    DictFldVal.Add("Costo", item.Total);
                    break;
            }
            SqlSetFld(DictFldVal);
            SqlAdd(SqlUpdateFields(), true);
        }

        /// <summary>
        /// Builds one detail row for a line; with empty stMainWhere it is an INSERT, and the
        /// supplier is added only on the purchase side.
        /// </summary>
        private void SaveItemRenglon(Item item)
        {
            SqlPrepareFields(DefaultsTypes.trDetailTable, stMainWhere);
            if (PurchaseTypes.Contains(document.DocType) || document.DocType == 'S')
                DictFldVal.Add(DefaultsTypes.trPersonFld, document.SalesPurchaseDetail.Person.Id);
            DictFldVal.Add("CodSucu", document.DefaultBranch);
            DictFldVal.Add(DefaultsTypes.trType, document.DocType);
            DictFldVal.Add("NumeroD", "@NUMERODOC");
            DictFldVal.Add("NroLinea", itCount);
            DictFldVal.Add("NroLineaC", ptCount);
            DictFldVal.Add("Signo", item.Sign);
            DictFldVal.Add("EsServ", item.Type);
            // DEsComp is 1 when the line has parts, DEsSeri when it has serials.
            DictFldVal.Add("DEsComp",(item.Part.Count>0)?1:0);
            DictFldVal.Add("DEsSeri", ((item.Serial.Count > 0) ? 1 : 0));
            DictFldVal.Add("FechaE", document.EmissionDate.ToString(longDateYMD));
            DictFldVal.Add("CodItem", item.Id);
            DictFldVal.Add("Refere", item.Reference);
            DictFldVal.Add("CodUbic", item.Ubication);
            // Always 1 at this point for a line; parts get the line quantity.
            DictFldVal.Add("CantMayor", CantMayor);
            for (int i = 0; i < item.Description.Count; i++)
                DictFldVal.Add("Descrip" + (i + 1), item.Description[i]);
            DictFldVal.Add("Cantidad", item.Quantity);
            DictFldVal.Add("TotalItem", item.Total);
            DictFldVal.Add("EsUnid", (item.IsUnit > 0) ? 1 : 0);
            DictFldVal.Add("EsFreeP", (item.Free > 0) ? 1 : 0);
            DictFldVal.Add("EsExento", (item.Exempt > 0) ? 1 : 0);
            // Lot columns only when Lote.Info is given; NroUnicoL is added unless Id is -1, and Id
            // 0 (a lot created in this batch) is dropped by HasValue.
            if (item.Lote.Info != null)
            {
                DictFldVal.Add("DEsLote", 1);
                DictFldVal.Add("NroLote", item.Lote.Number);
                DictFldVal.Add("FechaL", item.Lote.Info.Emission);
                DictFldVal.Add("FechaV", item.Lote.Info.Expiration);
                if (item.Lote.Id != -1)
                    DictFldVal.Add("NroUnicoL", item.Lote.Id);
            }
            // Sales types store seller, service person, price, discount and cost; purchase types
            // cost and discount; inventory types cost only.
            switch (document.DocType)
            {
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                    DictFldVal.Add("CodVend", item.SalesMan);
                    DictFldVal.Add("UsaServ", (string.IsNullOrWhiteSpace(item.ServerMan)) ? 0 : 1);
                    DictFldVal.Add("CodMeca", item.ServerMan);
                    DictFldVal.Add("Precio", item.Price);
                    DictFldVal.Add("Descto", item.Discount);
                    DictFldVal.Add("Costo", item.Cost);
                    break;
                case 'H':
                case 'I':
                case 'J':
                case 'K':
                case 'L':
                case 'M':
                case 'S':
                    DictFldVal.Add("Costo", item.Cost);
                    DictFldVal.Add("Descto", item.Discount);
                    break;
                case 'N':
                case 'O':
                case 'P':
                case 'Q':
                case 'R':
                    DictFldVal.Add("Costo", item.Cost);
                    break;
            }
            // Previous-stock columns take the variables filled by UpdateProduct's SELECT; they are
            // keywords, so the variables themselves are written, not text.
            if ((item.Type == 0) && (document.DocType != 'G') && (document.DocType != 'F') && (document.DocType != 'S') && (document.DocType != 'M') && (document.DocType != 'R'))
            {
                DictFldVal.Add("ExistAntU", "@EXISTANTUND");
                DictFldVal.Add("ExistAnt", "@EXISTANT");
            }
            SqlSetFld(DictFldVal);
            SqlAdd(SqlUpdateFields(),true);
        }
        /// <summary>
        /// Same layout as the Item version, except DEsComp is always 0 and CantMayor holds the
        /// parent line's quantity.
        /// </summary>
        private void SaveItemRenglon(Parts part)
        {
            SqlPrepareFields(DefaultsTypes.trDetailTable, stMainWhere);
            if (PurchaseTypes.Contains(document.DocType) || document.DocType == 'S')
                DictFldVal.Add(DefaultsTypes.trPersonFld, document.SalesPurchaseDetail.Person.Id);
            DictFldVal.Add("CodSucu", document.DefaultBranch);
            DictFldVal.Add(DefaultsTypes.trType, document.DocType);
            DictFldVal.Add("NumeroD", "@NUMERODOC");
            DictFldVal.Add("NroLinea", itCount);
            DictFldVal.Add("NroLineaC", ptCount);
            DictFldVal.Add("Signo", part.Sign);
            DictFldVal.Add("EsServ", part.Type);
            DictFldVal.Add("DEsComp", 0);
            DictFldVal.Add("DEsSeri", ((part.Serial.Count > 0) ? 1 : 0));
            DictFldVal.Add("FechaE", document.EmissionDate.ToString(longDateYMD));
            DictFldVal.Add("CodItem", part.Id);
            DictFldVal.Add("Refere", part.Reference);
            DictFldVal.Add("CodUbic", part.Ubication);
            // For a part of a line with quantity 3 this writes 3.
            DictFldVal.Add("CantMayor", CantMayor);
            for (int i = 0; i < part.Description.Count; i++)
                DictFldVal.Add("Descrip" + (i + 1), part.Description[i]);
            DictFldVal.Add("Cantidad", part.Quantity);
            DictFldVal.Add("TotalItem", part.Total);
            DictFldVal.Add("EsUnid", (part.IsUnit> 0) ? 1 : 0);
            DictFldVal.Add("EsFreeP", (part.Free > 0) ? 1 : 0);
            DictFldVal.Add("EsExento", (part.Exempt> 0) ? 1 : 0);

            if (part.Lote.Info != null)
            {
                DictFldVal.Add("DEsLote", 1);
                DictFldVal.Add("NroLote", part.Lote.Number);
                DictFldVal.Add("FechaL", part.Lote.Info.Emission);
                DictFldVal.Add("FechaV", part.Lote.Info.Expiration);
                if (part.Lote.Id != -1)
                    DictFldVal.Add("NroUnicoL", part.Lote.Id);
            }
            switch (document.DocType)
            {
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                    DictFldVal.Add("CodVend", part.SalesMan);
                    DictFldVal.Add("UsaServ", (string.IsNullOrWhiteSpace(part.ServerMan)) ? 0 : 1);
                    DictFldVal.Add("CodMeca", part.ServerMan);
                    DictFldVal.Add("Precio", part.Price);
                    DictFldVal.Add("Descto", part.Discount);
                    DictFldVal.Add("Costo", part.Cost);
                    break;
                case 'H':
                case 'I':
                case 'J':
                case 'K':
                case 'L':
                case 'M':
                case 'S':
                    DictFldVal.Add("Costo", part.Cost);
                    DictFldVal.Add("Descto", part.Discount);
                    break;
                case 'N':
                case 'O':
                case 'P':
                case 'Q':
                case 'R':
                    DictFldVal.Add("Costo", part.Cost);
                    break;
            }
            if ((part.Type == 0) && (document.DocType != 'G') && (document.DocType != 'F') && (document.DocType != 'S') && (document.DocType != 'M') && (document.DocType != 'R'))
            {
                DictFldVal.Add("ExistAntU", "@EXISTANTUND");
                DictFldVal.Add("ExistAnt", "@EXISTANT");
            }
            SqlSetFld(DictFldVal);
            SqlAdd(SqlUpdateFields(), true);
        }

        /// <summary>
        /// Writes one row per tax of a line, keyed by document and the given line keys; TGravable
        /// takes the base, MtoTax the percentage and Monto the amount.
        /// </summary>
        private void SaveTaxesItem(List<ItemsTaxes> aTaxesItem, string[] flds, string[] values)
        {
            for (int o = 0; o < aTaxesItem.Count; o++)
            {
                //Impuestos del ítem
                SqlPrepareFields(DefaultsTypes.trDetailTaxTable, stMainWhere);

                DictFldVal.Add("CodSucu", document.DefaultBranch);
                if (PurchaseTypes.Contains(document.DocType) || document.DocType == 'S')
                    DictFldVal.Add(DefaultsTypes.trPersonFld, document.SalesPurchaseDetail.Person.Id);

                DictFldVal.Add(DefaultsTypes.trType, document.DocType);
                DictFldVal.Add("NumeroD", "@NUMERODOC");
                for (int i = 0; i < flds.Length; i++)
                    DictFldVal.Add(flds[i], values[i]);
                DictFldVal.Add("CodTaxs", aTaxesItem[o].Id);
                DictFldVal.Add("TGravable", aTaxesItem[o].Base);
                // The percentage, not the amount, goes to MtoTax here, as in SaveTaxesSales.
                DictFldVal.Add("MtoTax", aTaxesItem[o].Percentage);
                DictFldVal.Add("Monto", aTaxesItem[o].Amount);

                SqlSetFld(DictFldVal);
                SqlAdd(SqlUpdateFields(), true);
            }

        }

        /// <summary>
        /// One row per document tax in txTable, same column layout as the item taxes without line
        /// keys.
        /// </summary>
        private void SaveTaxesSales(string txTable, string[] flds, string[] values)
        {
            foreach (Tax tax in document.SalesPurchaseDetail.Taxes.Taxs)
            {
                SqlPrepareFields(txTable, stMainWhere);
                DictFldVal.Add("CodSucu", document.DefaultBranch);
                if (PurchaseTypes.Contains(document.DocType) || document.DocType == 'S')
                    DictFldVal.Add(DefaultsTypes.trPersonFld, document.SalesPurchaseDetail.Person.Id);
                DictFldVal.Add(DefaultsTypes.trType, document.DocType);
                DictFldVal.Add("NumeroD", "@NUMERODOC");
                for (int i = 0; i < flds.Length; i++)
                    DictFldVal.Add(flds[i], values[i]);
                DictFldVal.Add("CodTaxs", tax.CodTax);
                DictFldVal.Add("TGravable", tax.Base);
                DictFldVal.Add("MtoTax", tax.Percentage);
                DictFldVal.Add("Monto", tax.Amount);
                SqlSetFld(DictFldVal);
                SqlAdd(SqlUpdateFields(), true);
            }
        }

        private void UpdateProduct(Item item)
        {
            SignoExist = 0;
            //EXISTENCIAS
            SqlAdd(" SELECT @EXISTANT = EXISTEN, @EXISTANTUND = EXUNIDAD FROM SAEXIS WITH (NOLOCK) WHERE " + SqlWhere(new string[] { "CodProd", "CodUbic" }, new string[] { QuotedStr(item.Id), QuotedStr(item.Ubication) }) + "\n", false);
            //Only for non free items
            if (item.Free <= 0 && item.Composed <= 0)
            {
                switch (document.DocType)
                {
                    case 'A':
                    case 'C':
                    case 'I':
                    case 'J':
                    case 'P'://this should be subtractive, is a loss
                        UpdateExist(item, -1);
                        break;
                    case 'B':
                    case 'D':
                    case 'H':
                    case 'K':
                    case 'O':
                        UpdateExist(item, 1);
                        break;
                    // Both calls use the same product and location, -quantity then +quantity, so
                    // SignoExist nets to 0 and the lot quantity is left unchanged.
                    case 'N':
                        UpdateExist(item, -1);
                        UpdateExist(item, 1);
                        break;
                }
            }
        }
        /// <summary>
        /// Adds fact to SignoExist and emits the stock procedure call with product, location,
        /// signed quantity (2.5 with fact -1 gives -2.5), IsUnit flag and emission date.
        /// </summary>
        private void UpdateExist(Item item, int fact = 1)
        {
            SignoExist += fact;
            SqlAdd(" EXEC TR_ADM_UPDATE_EXISTENCIAS " + QuotedStr(item.Id) + "," + QuotedStr(item.Ubication) + "," + (item.Quantity * fact).ToString(CultureInfo.InvariantCulture) + "," + item.IsUnit + "," + QuotedStr (document.EmissionDate.ToString(shortDateYMD)) + "\n", false);
        }

        /// <summary>
        /// Same rules as the Item version, using the part's own quantity, product and location.
        /// </summary>
        private void UpdateProduct(Parts part)
        {
            SignoExist = 0;
            //EXISTENCIAS
            SqlAdd(" SELECT @EXISTANT = EXISTEN, @EXISTANTUND = EXUNIDAD FROM SAEXIS WITH (NOLOCK) WHERE " + SqlWhere(new string[] { "CodProd", "CodUbic" }, new string[] { QuotedStr(part.Id), QuotedStr(part.Ubication) }) + "\n", false);
            //Only for non free items

            if (part.Free <= 0 && part.Composed <= 0)
            {
                // Direction per type is identical to the line version.
                switch (document.DocType)
                {
                    case 'A':
                    case 'C':
                    case 'I':
                    case 'J':
                    case 'P'://this should be subtractive, is a loss
                        UpdateExist(part, -1);
                        break;
                    case 'B':
                    case 'D':
                    case 'H':
                    case 'K':
                    case 'O':
                        UpdateExist(part, 1);
                        break;
                    case 'N':
                        UpdateExist(part, -1);
                        UpdateExist(part, 1);
                        break;
                }
            }
        }
        /// <summary>
        /// Adds fact to SignoExist and passes the part's quantity times fact to the stock
        /// procedure.
        /// </summary>
        private void UpdateExist(Parts part, int fact = 1)
        {
            SignoExist += fact;
            SqlAdd(" EXEC TR_ADM_UPDATE_EXISTENCIAS " + QuotedStr(part.Id) + "," + QuotedStr(part.Ubication) + "," + (part.Quantity * fact).ToString(CultureInfo.InvariantCulture) + "," + part.IsUnit + "," + QuotedStr(document.EmissionDate.ToString(shortDateYMD)) + "\n", false);
        }

        /// <summary>
        /// Inventory header: common columns plus authorization, second location, responsible
        /// person, use and internal flag; type R gets a fixed authorization text. Then the INSERT,
        /// its identity and the extra fields, in that order.
        /// </summary>
        private void SaveOperacionInv()
        {
            SaveCommonFields();
            if (document.DocType == 'R')
                DictFldVal.Add("Autori", "TRANSACCION EN ESPERA");
            else 
                DictFldVal.Add("Autori", document.InventoryDetail.Authorized);
            DictFldVal.Add("CodUbic2", document.InventoryDetail.UbicationCode);
            DictFldVal.Add("Respon", document.InventoryDetail.Responsible);
            DictFldVal.Add("UsoMat", document.InventoryDetail.Use);
            DictFldVal.Add("UsoInterno", document.InventoryDetail.Internal);

            SqlSetFld(DictFldVal);
            SqlAdd(SqlUpdateFields(), true);
            // Must follow the header INSERT so IDENT_CURRENT sees its identity.
            SqlAdd(" SET @NROUNICODOC = IDENT_CURRENT(" + QuotedStr(DefaultsTypes.trMainTable) + ")\n", false);
            SaveAdditionalFlds(document.AdditionalField, new string[] { }, new string[] { });
        }

        /// <summary>
        /// Purchase header: the common sales/purchase columns plus importation number, return
        /// document and other charges, then identity, document taxes and extra fields, in that
        /// order.
        /// </summary>
        private void SaveCompra()
        {
            SaveCommonFieldsSalesPurchases();            
            DictFldVal.Add("NumeroP", document.Documents.Importation);
            DictFldVal.Add("NumeroN", document.SalesPurchaseDetail.ReturnInvoice.CodInvoice);
            DictFldVal.Add("OtrosC", document.SalesPurchaseDetail.OtherCharge);

            SqlSetFld(DictFldVal);
            SqlAdd(SqlUpdateFields(), true);
            SqlAdd(" SET @NROUNICODOC = IDENT_CURRENT(" + QuotedStr(DefaultsTypes.trMainTable) + ")\n", false);

            SaveTaxesSales(DefaultsTypes.trMainTaxTable, new string[] { }, new string[] { });
            SaveAdditionalFlds(document.AdditionalField, new string[] { }, new string[] { });

        }

        /// <summary>
        /// Genera el script para transacción sql en documentos de Inventarios
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public string Generate(Document doc)
        {
            // Stored for every helper; all builders read the document through this field.
            document = doc;
            SqlBeginTran();
            // Must run before anything that reads DefaultsTypes, which includes the existence
            // check below.
            SetDefaultsTypes(document.DocType);
            // Convert.ToInt32 of the blank test gives 1 when the number will be drawn and 0 when
            // the document brings its own.
            SqlAdd("SET @CORRELATIVO = " + Convert.ToInt32(string.IsNullOrWhiteSpace(document.DocNumber)) + ";\n", false);


            //Asigna un número de documento Confirmado solo si este tiene un valor asignado
            if (!string.IsNullOrWhiteSpace(document.DocNumber))
                SqlAdd("SET @NUMERODOC = " + QuotedStr(document.DocNumber) + ";\n", false);
            else
                GetNroCorrelativo(document.DocType, document.DocMode);

            //Si aun no existe el documento con ese nro de documento
            SqlAdd("IF NOT EXISTS(SELECT NUMEROD FROM " + DefaultsTypes.trMainTable + " WITH (NOLOCK) WHERE " +
                "(CODSUCU = " + QuotedStr(document.DefaultBranch) + ") AND " 
                + "(" + DefaultsTypes.trType + " = " + QuotedStr(document.DocType.ToString()) + ") AND "
                + "(NUMEROD = @NUMERODOC)",false);
            // Purchase-side documents are unique per supplier, so the check also matches CODPROV.
            if (PurchaseTypes.Contains(document.DocType) || document.DocType == 'S')
                SqlAdd(" AND " +"(CODPROV = " + QuotedStr(document.SalesPurchaseDetail.Person.Id) + ")", false);
            // Everything up to END runs only when no document with this branch, type, number and,
            // where it applies, supplier exists.
            SqlAdd(")\nBEGIN\n", false);

            // FirstSql and LastSql are inserted as given inside the BEGIN block, before the header
            // and after the lines; they are not traced, so their errors don't add to @NUMERRORS.
            if (!string.IsNullOrWhiteSpace(document.FirstSql))
                SqlAdd(document.FirstSql + "\n", false);

            // An unknown type writes no header, though the lines below are still processed.
            switch (document.DocType)
            {
                case 'A': //Factura Venta
                case 'B': //Devolución Venta
                case 'C': //Notas de Entrega
                case 'D': //Notas Devolución Venta
                case 'E': //Pedido
                case 'F': //Pró-Factura
                case 'G': //Factura Cotización
                    SaveFactura();
                    break;
                case 'H': //Compra
                case 'I': //Devolución de Compra
                case 'J': //Nota Débito
                case 'K': //Nota Crédito
                case 'L': //Orden de Compra
                case 'M': //Orden de Salida
                case 'S': //Cotización
                    SaveCompra();
                    break;
                case 'N': //Traslado
                case 'O': //Cargo Ajuste
                case 'P': //Descargo Ajuste
                case 'Q': //cambio de ítem Ajuste
                case 'R': //Operación Especial
                    SaveOperacionInv();
                    break;
            }
            // Lines come after the header so their rows follow it in the batch and share
            // @NUMERODOC.
            SaveUpdateItems();
            if (!string.IsNullOrWhiteSpace(document.LastSql))
                SqlAdd(document.LastSql, false);
            // An existing document makes @NUMERRORS 1004, which causes the rollback and comes back
            // as ERROR.
            SqlAdd("END\n" + "ELSE\n"
                + " SET @NUMERRORS=1004;", false);
            // Closes the transaction and adds the result SELECT, so the caller gets one row with
            // error count, number and identity.
            SqlCommitTran();
            return sqlCmd.ToString();
        }
    }
}
