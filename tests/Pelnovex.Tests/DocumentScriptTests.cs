/*
 * Checks the SQL text that DocumentScript.Generate builds from a Json.NET-deserialized Document,
 * with no database involved. Each test passes a JSON literal, or a variant made with string
 * Replace, through Generate and asserts on fragments of the returned script. The fragments cover
 * the transaction wrapper, how the document number is chosen, which tables a sales or purchase
 * document writes, and the closing SELECT. Assertions match exact spacing, quoting and number
 * formatting, so any formatting change in the generator has to be mirrored here.
 */
using Newtonsoft.Json;
using Pelnovex.Web.Admin;
using Xunit;

// DefaultsTypes es estático: las pruebas no corren en paralelo.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelnovex.Tests
{
    /// <summary>
    /// Job 17 sin base de datos: el script que TotalizerProcess.SaveDocument envía, generado desde
    /// el JSON como SaveDocument lo lee.
    /// </summary>
    public class DocumentScriptTests
    {
        /// <summary>
        /// A type 'A' document with an empty DocNumber, so the script must fetch a correlative. The
        /// customer name carries an apostrophe to exercise escaping, and Financing holds two
        /// interest entries. AdditionalField spreads over two tables, with two fields in SAFACT_02.
        /// The single item has a tax and a lot with Id 0. Json.NET accepts the single-quoted
        /// strings, and the doubled "" writes literal double quotes around the name.
        /// </summary>
        public const string SalesJson = @"{
  'DefaultBranch': '00000', 'DocType': 'A', 'DocNumber': '', 'UserCode': '001', 'StationCode': 'E1',
  'EmissionDate': '2026-03-01T10:20:30', 'ExpirationDate': '2026-03-31T00:00:00', 'PostingDate': '2026-03-01T00:00:00',
  'Amount': 100.00, 'ProductAmount': 100.00,
  'SalesPurchaseDetail': { 'Person': { 'Id': 'CL001', 'Description': ""Juan O'Neil"" }, 'SalesMen': 'V01',
    'TotalAmount': 112.00, 'Taxable': 100.00, 'Taxes': { 'Amount': 12.00, 'Taxs': [ { 'CodTax': 'IVA', 'Percentage': 12, 'Base': 100.00, 'Amount': 12.00 } ] },
    'Payment': { 'Amount': 112.00, 'Pays': [ { 'Type': 0, 'Amount': 112.00 } ] },
    'Financing': { 'Interest': [ { 'Percentage': 5, 'Amount': 1.50 }, { 'Percentage': 2, 'Amount': 0.60 } ] } },
  'AdditionalField': [ { 'Table': 'SAFACT_01', 'Type': '_fldStr', 'Field': 'Placa', 'Value': 'ABC-123' },
                       { 'Table': 'SAFACT_02', 'Type': '_fldInt', 'Field': 'Km', 'Value': 1500 },
                       { 'Table': 'SAFACT_02', 'Type': '_fldDate', 'Field': 'FechaEnt', 'Value': '2026-03-05' } ],
  'Items': [ { 'Id': 'P001', 'Type': 0, 'Sign': 1, 'Ubication': '01', 'Quantity': 2, 'Price': 50.00, 'Total': 100.00,
               'Description': [ 'Tornillo 3/4' ], 'Tax': [ { 'Id': 'IVA', 'Percentage': 12, 'Base': 100.00, 'Amount': 12.00 } ],
               'Lote': { 'Id': 0, 'Number': 'L1', 'Info': { 'Price1': 55.5, 'Emission': '2026-01-15', 'Expiration': '2027-01-31' } } } ]
}";

        /// <summary>
        /// A type 'H' document that brings its own number and a supplier, with Cost instead of
        /// Price and one Part under the item. The third test rewrites it with Replace on the exact
        /// substrings 'DocType': 'H', 'Total': 30.00, and 'Quantity': 1 }, so those must keep their
        /// spacing.
        /// </summary>
        public const string PurchaseJson = @"{
  'DefaultBranch': '00000', 'DocType': 'H', 'DocNumber': 'C-100', 'UserCode': '001',
  'EmissionDate': '2026-03-01T00:00:00', 'ExpirationDate': '2026-03-31T00:00:00', 'PostingDate': '2026-03-01T00:00:00',
  'Amount': 30.00, 'ProductAmount': 30.00,
  'SalesPurchaseDetail': { 'Person': { 'Id': 'PR001', 'Description': 'Proveedor Uno' }, 'TotalAmount': 30.00 },
  'Items': [ { 'Id': 'P001', 'Type': 0, 'Sign': 1, 'Ubication': '01', 'Quantity': 3, 'Cost': 10.00, 'Total': 30.00,
               'Part': [ { 'Id': 'P002', 'Type': 0, 'Sign': 1, 'Ubication': '01', 'Quantity': 1 } ] } ]
}";

        /// <summary>
        /// Each call uses a fresh DocumentScript, so tests share no generator state and only the
        /// returned text is examined.
        /// </summary>
        private static string Generate(string json)
        {
            return new DocumentScript().Generate(JsonConvert.DeserializeObject<Document>(json));
        }

        [Fact]
        public void SalesInvoiceWithoutNumberTakesTheCorrelativeAndWritesItsParts()
        {
            string sql = Generate(SalesJson);

            // The named transaction has to open the script before any other statement.
            Assert.StartsWith("BEGIN TRANSACTION OPERATIONUNIQUE", sql);
            // With DocNumber empty, the flag is 1 and the number comes from SP_ADM_PROXCORREL for
            // branch '00000' and 'PrxFact' into @NUMERODOC.
            Assert.Contains("SET @CORRELATIVO = 1;", sql);
            Assert.Contains(" EXEC SP_ADM_PROXCORREL '00000',NULL,'PrxFact', @NUMERODOC OUTPUT;", sql);
            // The guard compares against the variable rather than a literal, because the number is
            // only known when the script runs.
            Assert.Contains("IF NOT EXISTS(SELECT NUMEROD FROM SAFACT WITH (NOLOCK) WHERE (CODSUCU = '00000') AND (TipoFac = 'A') AND (NUMEROD = @NUMERODOC))", sql);
            Assert.Contains(" INSERT INTO SAFACT ([CodSucu],[TipoFac],[Signo],[NumeroD],[FechaT],[FechaI],[FechaE],[FechaV]", sql);
            // The apostrophe in O'Neil is doubled, which is how SQL escapes a quote inside a
            // string literal.
            Assert.Contains("'Juan O''Neil'", sql);
            // With two Financing.Interest entries, the header's column list carries these four
            // interest columns.
            Assert.Contains("[PctAnual],[MtoInt1],[PctManejo],[MtoInt2]", sql);
            // IDENT_CURRENT on SAFACT gives @NROUNICODOC the identity of the header row that was
            // just inserted.
            Assert.Contains(" SET @NROUNICODOC = IDENT_CURRENT('SAFACT')", sql);
            // Base 100.00 and Amount 12.00 come from Taxes.Taxs, and MtoTax is the percentage
            // written as 12 with no decimals.
            Assert.Contains(" INSERT INTO SATAXVTA ([CodSucu],[TipoFac],[NumeroD],[CodTaxs],[TGravable],[MtoTax],[Monto]) VALUES('00000','A',@NUMERODOC,'IVA',100.00,12,12.00)", sql);
            // Los campos adicionales de cada tabla, no solo de la última.
            Assert.Contains(" INSERT INTO SAFACT_01 ([CodSucu],[TipoFac],[NumeroD],[Placa]) VALUES('00000','A',@NUMERODOC,'ABC-123')", sql);
            // Both SAFACT_02 fields go into one insert. The integer 1500 is unquoted, and the date
            // '2026-03-05' becomes '2026-03-05 00:00:00'.
            Assert.Contains(" INSERT INTO SAFACT_02 ([CodSucu],[TipoFac],[NumeroD],[Km],[FechaEnt]) VALUES('00000','A',@NUMERODOC,1500,'2026-03-05 00:00:00')", sql);
            // A sale of Quantity 2 with Sign 1 passes -2 to the stock procedure, dated with the
            // day of PostingDate.
            Assert.Contains(" EXEC TR_ADM_UPDATE_EXISTENCIAS 'P001','01',-2,0,'2026-03-01'", sql);
            // A lot with Id 0 is created first, and the following update then finds it through
            // @NROUNICOLOT.
            Assert.Contains(" INSERT INTO SALOTE (CodProd,CodUbic,NroLote) VALUES('P001','01','L1')", sql);
            // The lot takes the same -2 as the stock, plus Price1 and the dates from Lote.Info.
            Assert.Contains(" UPDATE SALOTE SET [Cantidad] = [Cantidad] + -2, [Precio1]=55.5,[FechaE]='2026-01-15',[FechaV]='2027-01-31' WHERE NroUnico = @NROUNICOLOT", sql);
            // NroLinea starts at 1, and FechaE is the full emission timestamp. Descrip1 is the
            // first Description, DEsLote 1 brings the lot dates, and the previous stock comes from
            // the script variables.
            Assert.Contains(" INSERT INTO SAITEMFAC ([CodSucu],[TipoFac],[NumeroD],[NroLinea],[Signo],[FechaE],[CodItem],[CodUbic],[CantMayor],[Descrip1],[Cantidad],[TotalItem],[DEsLote],[NroLote],[FechaL],[FechaV],[Precio],[ExistAntU],[ExistAnt]) VALUES('00000','A',@NUMERODOC,1,1,'2026-03-01 10:20:30','P001','01',1,'Tornillo 3/4',2,100.00,1,'L1','2026-01-15','2027-01-31',50.00,@EXISTANTUND,@EXISTANT)", sql);
            // Here NroLinea is the quoted string '1', while SAITEMFAC receives the number 1.
            Assert.Contains(" INSERT INTO SATAXITF ([CodSucu],[TipoFac],[NumeroD],[NroLinea],[CodItem],[CodTaxs],[TGravable],[MtoTax],[Monto]) VALUES('00000','A',@NUMERODOC,'1','P001','IVA',100.00,12,12.00)", sql);
            // The script ends with a newline and one result row: the error count, the number (''
            // when null) and the unique id (0 when null).
            Assert.EndsWith("\nSELECT @NUMERRORS AS ERROR, ISNULL(@NUMERODOC, '') AS NUMEROD, ISNULL(@NROUNICODOC, 0) AS NROUNICODOC;", sql);
        }

        [Fact]
        public void PurchaseWithItsNumberUsesThePurchaseTablesAndTheSupplier()
        {
            string sql = Generate(PurchaseJson);

            // Because DocNumber 'C-100' is given, the flag is 0 and the number is assigned as a
            // literal with no correlative call.
            Assert.Contains("SET @CORRELATIVO = 0;", sql);
            Assert.Contains("SET @NUMERODOC = 'C-100';", sql);
            Assert.DoesNotContain("SP_ADM_PROXCORREL", sql);
            // Purchases also filter on CODPROV, so the same number from another supplier is not
            // treated as a duplicate.
            Assert.Contains("IF NOT EXISTS(SELECT NUMEROD FROM SACOMP WITH (NOLOCK) WHERE (CODSUCU = '00000') AND (TipoCom = 'H') AND (NUMEROD = @NUMERODOC) AND (CODPROV = 'PR001'))", sql);
            Assert.Contains(" INSERT INTO SACOMP ([CodSucu],[TipoCom],[Signo],[NumeroD]", sql);
            Assert.Contains(" SET @NROUNICODOC = IDENT_CURRENT('SACOMP')", sql);
            // Purchases add stock: +3 for the item.
            Assert.Contains(" EXEC TR_ADM_UPDATE_EXISTENCIAS 'P001','01',3,0,'2026-03-01'", sql);
            // The Part P002 updates its own stock with its own quantity of 1.
            Assert.Contains(" EXEC TR_ADM_UPDATE_EXISTENCIAS 'P002','01',1,0,'2026-03-01'", sql);
            Assert.Contains(" INSERT INTO SAITEMCOM ([CodProv],[CodSucu],[TipoCom],[NumeroD],[NroLinea],[Signo]", sql);
            // The supplier/item pair in SAPVPR is checked before it is written.
            Assert.Contains(" IF NOT EXISTS( SELECT * FROM SAPVPR WITH (NOLOCK) WHERE (CodProv = 'PR001') AND (CodItem = 'P001'))", sql);
            // A purchase touches none of the SAFACT tables.
            Assert.DoesNotContain("SAFACT", sql);
            // The commit comes right before the closing SELECT.
            Assert.EndsWith(" COMMIT TRANSACTION OPERATIONUNIQUE;\nSELECT @NUMERRORS AS ERROR, ISNULL(@NUMERODOC, '') AS NUMEROD, ISNULL(@NROUNICODOC, 0) AS NROUNICODOC;", sql);
        }

        [Fact]
        public void APurchaseReturnFromAnOrderKeepsTheSerialsOfItsParts()
        {
            // Las partes siguen el documento de origen de su ítem: una orden de compra no deja seriales.
            string sql = Generate(PurchaseJson.Replace("'DocType': 'H'", "'DocType': 'I'")
                .Replace("'Total': 30.00,", "'Total': 30.00, 'OriginalDoc': { 'Type': 'L', 'Doc': 'OC0001' },")
                .Replace("'Quantity': 1 }", "'Quantity': 1, 'Serial': [ 'SN-9' ] }"));

            // Type 'I' with OriginalDoc type 'L' writes the part's serial 'SN-9' to SASEPRCOM,
            // with NroLinea and NroLineaC both 1.
            Assert.Contains(" INSERT INTO SASEPRCOM ([CodSucu],[CodProv],[TipoCom],[NumeroD],[CodUbic],[CodItem],[NroLinea],[NroLineaC],[NroSerial]) VALUES('00000','PR001','I',@NUMERODOC,'01','P002',1,1,'SN-9')", sql);
            // No statement in the script touches SASERI.
            Assert.DoesNotContain("SASERI", sql);
        }
    }
}
