/*
 * Checks ReportProcess reports whose SQL runs procedural T-SQL, comparing their JSON with known
 * totals of the test data. Most reports cover the period from Start to Date; ManagementSummary is
 * taken at Date alone. Each test opens a new ReportProcess on the fixture's connection string.
 * ManagementSummary also writes a row through DataContext, so it relies on the order of its two
 * calls and leaves that row in the shared database.
 */
using Pelnovex.Web.Admin;
using Pelnovex.Web.Storage;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Los reportes de T-SQL procedural (cursores, WHILE, IF, CREATE TABLE) sobre los datos de prueba.
    /// </summary>
    public class ProceduralReportTests : IClassFixture<Database>
    {
        /// <summary>
        /// Dates are passed as yyyy-MM-dd strings; Start and Date bound the period of most reports.
        /// </summary>
        private const string Date = "2026-06-30";
        private const string Start = "2026-01-01";
        private readonly string m_ConnectionString;

        public ProceduralReportTests(Database database)
        {
            m_ConnectionString = database.ConnectionString;
        }

        /// <summary>
        /// Gives each test its own ReportProcess, which the test disposes through its using block.
        /// </summary>
        private ReportProcess Report()
        {
            return new ReportProcess(m_ConnectionString);
        }

        [Fact]
        public void GeneralSales()
        {
            // TOTAL 3770 is MONTONETO 3250 plus IVA 520, and MONTOA 3400 is 3250 plus the 100
            // discount and 50 of freight. CONTADO 1928 plus CREDITO 1782 gives 3710, which is 3770
            // less the 60 withheld.
            using (ReportProcess report = Report())
                Assert.Equal("{\"MONTONETO\":3250.00,\"MONTOA\":3400.00,\"IVA\":520.00,\"COSTO\":1950.00,\"TOTAL\":3770.00,\"DESCUENTO\":100.00,\"FLETES\":50.00,\"ADELANTOS\":0.00," +
                    "\"RETENIVA\":60.00,\"CONTADO\":1928.00,\"CREDITO\":1782.00,\"TOTALND\":200.00,\"TOTALIVA_ND\":0.00,\"TOTALNC\":50.00,\"TOTALIVA_NC\":0.00,\"DEVOLUCIONES\":232.00}",
                    report.GeneralSales(Start, Date));
        }

        [Fact]
        public void WithholdingIVA()
        {
            // RETIVAVENTA 84.00 adds the two sales withholdings of the period, 60 and 24.
            using (ReportProcess report = Report())
                Assert.Equal("{\"IVAVENTA\":520.00,\"RETIVAVENTA\":84.00,\"IVAVENTAV\":520.00,\"IVACOMPRA\":352.00,\"RETIVACOMPRA\":108.00}", report.WithholdingIVA(Start, Date));
        }

        [Fact]
        public void FeesCosts()
        {
            // UNION de la fila de comisiones y la del costo del mes, en el orden que dé el servidor: las dos llegan.
            using (ReportProcess report = Report())
            {
                string fees = report.FeesCosts(Start, Date);
                Assert.Contains("{\"COMISIONES\":25.00,\"COSTOMES\":0.00}", fees);
                Assert.Contains("{\"COMISIONES\":0.00,\"COSTOMES\":1500.00}", fees);
            }
        }

        [Fact]
        public void TotComsnSeller()
        {
            using (ReportProcess report = Report())
            {
                // The period gives 116.00; the second case works out as 6 + 4 + 0.01 * (150 - 10)
                // = 11.40.
                Assert.Equal("{\"COMISIONES_VEND\":116.00}", report.TotComsnSeller(Start, Date));
                // FS0001: 6 + 4 de comisiones y 1 % de 150 - 10 de segundo descuento.
                Assert.Equal("{\"COMISIONES_VEND\":11.40}", report.TotComsnSeller("2025-12-01", "2025-12-31"));
            }
        }

        [Fact]
        public void InventoryFixturesD()
        {
            using (ReportProcess report = Report())
            {
                // Type 1 lists items in service (INVEENSER) and type 0 the current inventory
                // (INVEACTUAL). Page 3 of size 2 covers rows 5 and 6, but only row 5 exists, so
                // the last page can come back shorter than its size.
                Assert.Equal("[{\"FILA\":1,\"CODPROD\":\"P004\",\"DESCRIP\":\"Mueble Oficina\",\"INVEENSER\":600.00}]", report.InventoryFixturesD(1, 1, 10));
                Assert.Equal("[{\"FILA\":5,\"CODPROD\":\"P006\",\"DESCRIP\":\"Impresora Serial\",\"INVEACTUAL\":450.00}]", report.InventoryFixturesD(0, 3, 2));
                // Otro tipo: ningún SELECT.
                Assert.Equal("[]", report.InventoryFixturesD(2, 1, 10));
            }
        }

        [Fact]
        public void ManagementSummary()
        {
            using (ReportProcess report = Report())
            {
                // La primera vez crea MANAGEMENTREPORT, vacía.
                Assert.Equal("[]", report.ManagementSummary(Date));
                // Inserts directly, with the date as a parameter, so the second call finds a row;
                // columns the insert leaves out, such as CREDITSALES, come back as 0.0000.
                using (DataContext context = new DataContext(m_ConnectionString))
                    context.Update("INSERT INTO MANAGEMENTREPORT (SDATE, SALES, CASHSALES) VALUES (@sdate, 3300, 1928)", new DataParam("sdate", Date));

                string summary = report.ManagementSummary(Date);
                // SDATE comes back as a full timestamp, followed by REPORTDATE, whose value is not
                // checked.
                Assert.StartsWith("[{\"SDATE\":\"2026-06-30T00:00:00\",\"REPORTDATE\":", summary);
                Assert.Contains(",\"CREDITSALES\":0.0000,\"CASHSALES\":1928.0000,\"SALES\":3300.0000,", summary);
                Assert.EndsWith(",\"DEDUCTIONSIVAPROVIDER\":0.0000}]", summary);
            }
        }
    }
}
