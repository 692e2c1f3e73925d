/*
 * Runs TotalizerProcess.SaveDocument against the database that the Database class fixture
 * supplies, then reads back what the script left behind. Every test in the class shares that
 * fixture's data, so expected values such as correlative 00000005, DS00000003 and the seeded stock
 * come from its seed. Where earlier saves could shift a figure, the test reads the value before
 * saving and compares the change. Row turns a query result from DataContext.Find into JSON, so
 * assertions pin exact column names, decimal scales and values.
 */
using Newtonsoft.Json;
using Pelnovex.Web.Admin;
using Pelnovex.Web.Storage;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Job 17 en el sustituto de SQL Server: TotalizerProcess.SaveDocument y lo que su script deja
    /// escrito.
    /// </summary>
    public class DocumentTests : IClassFixture<Database>
    {
        /// <summary>
        /// Shared sale template with an empty number. Other tests build variants with Replace on
        /// exact substrings ('DocNumber': '', 'P003', 'DEP1', 'Quantity': 2,, 'Total': 100.00,,
        /// 'Cliente Sin Saldo'). Editing this text can therefore make a variant stop applying
        /// without any error.
        /// </summary>
        private const string Sale = @"{
  'DefaultBranch': '00000', 'DocType': 'A', 'DocNumber': '', 'UserCode': '001', 'StationCode': 'EST1',
  'EmissionDate': '2026-07-01T09:00:00', 'ExpirationDate': '2026-07-31T00:00:00', 'PostingDate': '2026-07-01T00:00:00',
  'Amount': 100.00, 'ProductAmount': 100.00,
  'SalesPurchaseDetail': { 'Person': { 'Id': 'CLI03', 'Description': 'Cliente Sin Saldo' }, 'TotalAmount': 116.00, 'Taxable': 100.00,
    'Taxes': { 'Amount': 16.00, 'Taxs': [ { 'CodTax': 'IVA', 'Percentage': 16, 'Base': 100.00, 'Amount': 16.00 } ] },
    'Payment': { 'Amount': 116.00, 'Pays': [ { 'Type': 0, 'Amount': 116.00 } ] } },
  'AdditionalField': [ { 'Table': 'SAFACT_01', 'Type': '_fldStr', 'Field': 'Campo1', 'Value': 'Transportes Uno' } ],
  'Items': [ { 'Id': 'P003', 'Type': 0, 'Sign': 1, 'Ubication': 'DEP1', 'Quantity': 2, 'Price': 50.00, 'Total': 100.00,
               'Description': [ 'Producto Tres' ], 'Tax': [ { 'Id': 'IVA', 'Percentage': 16, 'Base': 100.00, 'Amount': 16.00 } ] } ]
}";
        /// <summary>
        /// Taken from the fixture and passed to every TotalizerProcess, DataContext and
        /// ReportProcess the tests create.
        /// </summary>
        private readonly string m_ConnectionString;

        public DocumentTests(Database database)
        {
            m_ConnectionString = database.ConnectionString;
        }

        /// <summary>
        /// Creates and disposes a TotalizerProcess per call. The result is SaveDocument's string:
        /// either the result JSON or the error text.
        /// </summary>
        private string Save(string json)
        {
            using (TotalizerProcess totalizer = new TotalizerProcess(m_ConnectionString))
                return totalizer.SaveDocument(json);
        }

        /// <summary>
        /// Opens its own DataContext for each query, so the read sees what the preceding save
        /// committed.
        /// </summary>
        private string Row(string sql)
        {
            using (DataContext context = new DataContext(m_ConnectionString))
                return JsonConvert.SerializeObject(context.Find(sql));
        }

        [Fact]
        public void ASalesInvoiceWithoutNumberIsSavedOnceWithTheNextCorrelative()
        {
            string saved = Save(Sale);

            // Substring(12) drops the 12 characters {"NroUnico": from the read-back row, leaving
            // the id and the closing brace as the tail of the expected result.
            Assert.Equal("{\"ERROR\":0,\"NUMEROD\":\"00000005\",\"NROUNICODOC\":" + Row("SELECT NroUnico FROM SAFACT WHERE NumeroD = '00000005'").Substring(12), saved);
            // EsCorrel 1 marks a number taken from the correlative, because the template's
            // DocNumber is empty.
            Assert.Equal("{\"TipoFac\":\"A\",\"CodClie\":\"CLI03\",\"Monto\":100.0000,\"MtoTax\":16.0000,\"EsCorrel\":1}",
                Row("SELECT TipoFac, CodClie, Monto, MtoTax, EsCorrel FROM SAFACT WHERE NumeroD = '00000005'"));
            // ExistAnt records the 40 units on hand before the sale.
            Assert.Equal("{\"CodItem\":\"P003\",\"Cantidad\":2.000,\"Precio\":50.0000,\"ExistAnt\":40.000}",
                Row("SELECT CodItem, Cantidad, Precio, ExistAnt FROM SAITEMFAC WHERE NumeroD = '00000005'"));
            Assert.Equal("{\"CodTaxs\":\"IVA\",\"Monto\":16.0000}", Row("SELECT CodTaxs, Monto FROM SATAXITF WHERE NumeroD = '00000005'"));
            Assert.Equal("{\"Monto\":16.0000}", Row("SELECT Monto FROM SATAXVTA WHERE NumeroD = '00000005'"));
            Assert.Equal("{\"Campo1\":\"Transportes Uno\"}", Row("SELECT Campo1 FROM SAFACT_01 WHERE NumeroD = '00000005'"));
            // 40 minus the 2 sold leaves 38.
            Assert.Equal("{\"Existen\":38.000}", Row("SELECT Existen FROM SAEXIS WHERE CodProd = 'P003' AND CodUbic = 'DEP1'"));
            // Handing out 5 moved the PrxFact counter to 6.
            Assert.Equal("{\"ValueInt\":6}", Row("SELECT ValueInt FROM SACORRELSIS WHERE CodSucu = '00000' AND FieldName = 'PrxFact'"));
            // Precio here is 100.0000, the line Total, and not the unit Price of 50.
            Assert.Equal("{\"TipoFac\":\"A\",\"NumeroD\":\"00000005\",\"Cantidad\":2.000,\"Precio\":100.0000}",
                Row("SELECT TipoFac, NumeroD, Cantidad, Precio FROM SACLPR WHERE CodClie = 'CLI03' AND CodItem = 'P003'"));

            // El mismo número otra vez: el documento ya existe.
            Assert.Equal("{\"ERROR\":1004,\"NUMEROD\":\"00000005\",\"NROUNICODOC\":0}", Save(Sale.Replace("'DocNumber': ''", "'DocNumber': '00000005'")));
            // The rejected duplicate does not discount stock a second time.
            Assert.Equal("{\"Existen\":38.000}", Row("SELECT Existen FROM SAEXIS WHERE CodProd = 'P003' AND CodUbic = 'DEP1'"));
        }

        [Fact]
        public void APurchaseIsSavedWithItsNumberAndAddsStock()
        {
            // Purchase with its own number 'C-900': 3 units of P004 at cost 200.
            string purchase = @"{ 'DefaultBranch': '00000', 'DocType': 'H', 'DocNumber': 'C-900', 'UserCode': '001',
  'EmissionDate': '2026-07-01T00:00:00', 'ExpirationDate': '2026-07-31T00:00:00', 'PostingDate': '2026-07-01T00:00:00',
  'Amount': 600.00, 'ProductAmount': 600.00, 'SalesPurchaseDetail': { 'Person': { 'Id': 'PRV01', 'Description': 'Proveedor Uno' }, 'TotalAmount': 600.00 },
  'Items': [ { 'Id': 'P004', 'Type': 0, 'Sign': 1, 'Ubication': 'DEP1', 'Quantity': 3, 'Cost': 200.00, 'Total': 600.00 } ] }";

            Assert.StartsWith("{\"ERROR\":0,\"NUMEROD\":\"C-900\",", Save(purchase));
            Assert.Equal("{\"CodProv\":\"PRV01\",\"Monto\":600.0000}", Row("SELECT CodProv, Monto FROM SACOMP WHERE TipoCom = 'H' AND NumeroD = 'C-900'"));
            Assert.Equal("{\"CodItem\":\"P004\",\"Cantidad\":3.000,\"Costo\":200.0000}", Row("SELECT CodItem, Cantidad, Costo FROM SAITEMCOM WHERE NumeroD = 'C-900'"));
            // The 3 purchased units are added to DEP1.
            Assert.Equal("{\"Existen\":6.000}", Row("SELECT Existen FROM SAEXIS WHERE CodProd = 'P004' AND CodUbic = 'DEP1'"));

            // Sin número: las compras no tienen correlativo, y el error lo dice.
            Assert.Contains("Cannot insert the value NULL into column 'NumeroD'", Save(purchase.Replace("'C-900'", "''")));
        }

        [Fact]
        public void AnInvoiceFromAnOrderTakesItsQuantityOffTheOrder()
        {
            // El pedido PE0001 pide 5 de P001; la factura los entrega desde DEP2 y el pedido se cierra.
            string sale = Sale.Replace("'DocNumber': ''", "'DocNumber': 'F-PE1'").Replace("'P003'", "'P001'").Replace("'DEP1'", "'DEP2'")
                .Replace("'Quantity': 2,", "'Quantity': 5, 'OriginalDoc': { 'Branch': '00000', 'Type': 'E', 'Doc': 'PE0001', 'Line': 1, 'Quantity': 5, 'Ubication': 'DEP1' },");

            // The invoice keeps its given number, F-PE1.
            Assert.StartsWith("{\"ERROR\":0,\"NUMEROD\":\"F-PE1\",", Save(sale));
            // The order's lines are removed rather than reduced, because the full 5 are delivered.
            Assert.Equal("{\"N\":0}", Row("SELECT COUNT(*) AS N FROM SAITEMFAC WHERE TipoFac = 'E' AND NumeroD = 'PE0001'"));
            // The order's header goes as well.
            Assert.Equal("{\"N\":0}", Row("SELECT COUNT(*) AS N FROM SAFACT WHERE TipoFac = 'E' AND NumeroD = 'PE0001'"));
            // CantCom falls on DEP1, the order's ubication, even though the invoice ships from
            // DEP2.
            Assert.Equal("{\"CantCom\":0.000}", Row("SELECT CantCom FROM SAEXIS WHERE CodProd = 'P001' AND CodUbic = 'DEP1'"));
        }

        [Fact]
        public void AnInventoryReleaseIsSavedAsAnOperation()
        {
            // Inventory release, type 'P', with an empty number, InventoryDetail and two items.
            string release = @"{ 'DefaultBranch': '00000', 'DocType': 'P', 'DocNumber': '', 'UserCode': '001',
  'EmissionDate': '2026-07-01T09:00:00', 'ExpirationDate': '2026-07-01T00:00:00', 'PostingDate': '2026-07-01T00:00:00',
  'InventoryDetail': { 'Use': 'Consumo interno', 'Responsible': 'Jose Rios' },
  'Items': [ { 'Id': 'P001', 'Type': 0, 'Sign': 1, 'Ubication': 'DEP1', 'Quantity': 5, 'Cost': 60.00, 'Total': 300.00 },
             { 'Id': 'P002', 'Type': 0, 'Sign': 1, 'Ubication': 'DEP1', 'Quantity': 1, 'Cost': 30.00, 'Total': 30.00 } ] }";
            // Reads P002's stock before the save, minus the 1 unit the release takes, as the
            // expected value afterwards.
            string stock = Row("SELECT Existen - 1 AS Existen FROM SAEXIS WHERE CodProd = 'P002' AND CodUbic = 'DEP1'");

            // The number comes from a correlative with the DS prefix.
            Assert.StartsWith("{\"ERROR\":0,\"NUMEROD\":\"DS00000003\",", Save(release));
            Assert.Equal("{\"CodItem\":\"P001\",\"Cantidad\":5.000}", Row("SELECT CodItem, Cantidad FROM SAITEMOPI WHERE TipoOpI = 'P' AND NumeroD = 'DS00000003'"));
            // Cada renglón descarga su existencia, no solo el primero.
            Assert.Equal("{\"Existen\":35.000}", Row("SELECT Existen FROM SAEXIS WHERE CodProd = 'P001' AND CodUbic = 'DEP1'"));
            // P002, the second line, also drops by its 1 unit.
            Assert.Equal(stock, Row("SELECT Existen FROM SAEXIS WHERE CodProd = 'P002' AND CodUbic = 'DEP1'"));
            // The header is stored with Signo -1, although each item's Sign is 1.
            Assert.Equal("{\"Signo\":-1}", Row("SELECT Signo FROM SAOPEI WHERE TipoOpI = 'P' AND NumeroD = 'DS00000003'"));
            // The discharge report lists the release with an empty OPERACION and DESCARGOS 0.0000.
            using (ReportProcess report = new ReportProcess(m_ConnectionString))
                Assert.Equal("[{\"DOCUMENTO\":\"DS00000003\",\"FECHA\":\"2026-07-01\",\"USO\":\"Consumo interno\",\"OPERACION\":\"\",\"DESCARGOS\":0.0000}]",
                    report.DischargeInventoryD("2026-07-01", "2026-07-31"));
        }

        /// <summary>
        /// A failing statement must undo everything the script did before it.
        /// </summary>
        [Fact]
        public void AFailingStatementRollsTheDocumentBack()
        {
            // Una descripción más larga que SAFACT.Descrip: el INSERT falla y el lote se deshace.
            string sale = Sale.Replace("'DocNumber': ''", "'DocNumber': 'X-1'").Replace("'Cliente Sin Saldo'", "'" + new string('x', 70) + "'")
                .Replace("'P003'", "'P002'");
            // Stock reading taken before the failing save.
            string stock = Row("SELECT Existen FROM SAEXIS WHERE CodProd = 'P002' AND CodUbic = 'DEP1'");

            // On failure SaveDocument returns SQL Server's error text instead of the result JSON.
            Assert.Contains("String or binary data would be truncated", Save(sale));
            // No item line remains for X-1.
            Assert.Equal("{\"N\":0}", Row("SELECT COUNT(*) AS N FROM SAITEMFAC WHERE NumeroD = 'X-1'"));
            // Stock equals the earlier reading, so the stock change was rolled back too.
            Assert.Equal(stock, Row("SELECT Existen FROM SAEXIS WHERE CodProd = 'P002' AND CodUbic = 'DEP1'"));
        }

        [Fact]
        public void ASaleFromAnExistingLotLowersTheLotLikeTheStockAndKeepsItsPrices()
        {
            // The sale points at an existing lot, Id 2, with Info values that differ from those
            // stored.
            string sale = Sale.Replace("'DocNumber': ''", "'DocNumber': 'L-900'").Replace("'P003'", "'P002'")
                .Replace("'Total': 100.00,", "'Total': 100.00, 'Lote': { 'Id': 2, 'Number': 'L-002', 'Info': { 'Price1': 56, 'Emission': '2026-02-10', 'Expiration': '2026-11-01' } },");
            // Expected stock is the current reading minus the 2 units sold.
            string stock = Row("SELECT Existen - 2 AS Existen FROM SAEXIS WHERE CodProd = 'P002' AND CodUbic = 'DEP1'");

            Assert.StartsWith("{\"ERROR\":0,\"NUMEROD\":\"L-900\",", Save(sale));
            Assert.Equal(stock, Row("SELECT Existen FROM SAEXIS WHERE CodProd = 'P002' AND CodUbic = 'DEP1'"));
            // Cantidad drops, but Precio1 105 and FechaV 2027-03-01 are the lot's stored values,
            // not the 56 and 2026-11-01 sent.
            Assert.Equal("{\"Cantidad\":6.000,\"Precio1\":105.0000,\"FechaV\":\"2027-03-01T00:00:00\"}", Row("SELECT Cantidad, Precio1, FechaV FROM SALOTE WHERE NroUnico = 2"));
        }

        [Fact]
        public void ASalesReturnIsStoredWithSignMinusOneAndLowersTheSalesOfItsDate()
        {
            // Type 'B' with Sign -1 on item P006, dated 2026-07-20 so that day's totals come from
            // this document.
            string salesReturn = Sale.Replace("'DocType': 'A', 'DocNumber': ''", "'DocType': 'B', 'DocNumber': 'DV-900'")
                .Replace("2026-07-01T09", "2026-07-20T09").Replace("'P003', 'Type': 0, 'Sign': 1", "'P006', 'Type': 0, 'Sign': -1");

            Assert.StartsWith("{\"ERROR\":0,\"NUMEROD\":\"DV-900\",", Save(salesReturn));
            // The header is stored with Signo -1.
            Assert.Equal("{\"Signo\":-1}", Row("SELECT Signo FROM SAFACT WHERE TipoFac = 'B' AND NumeroD = 'DV-900'"));
            // The item line also carries -1.
            Assert.Equal("{\"Signo\":-1}", Row("SELECT Signo FROM SAITEMFAC WHERE TipoFac = 'B' AND NumeroD = 'DV-900'"));
            // The day's sales totals come out negative: -100 and -16.
            using (ReportProcess report = new ReportProcess(m_ConnectionString))
                Assert.StartsWith("{\"TOTALFACTURACION\":-100.0000,\"IMPUESTOS\":-16.0000,", report.TotalSales("2026-07-20", "2026-07-20"));
        }
    }
}
