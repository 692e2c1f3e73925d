/*
 * Runs the totalizer queries of one TotalizerProcess against the shared fixture database and
 * checks the JSON text each one returns. The queries cover the agreement discount by client,
 * payment instruments, withholding taxes, waiting documents by type, and sale statistics per
 * period with total and average rows. Since the expected values are literal JSON, key order,
 * upper-case keys and the number of decimals are all part of what is tested.
 */
using Pelnovex.Web.Admin;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Job 18: los datos del totalizador.
    /// </summary>
    public class TotalizerTests : IClassFixture<Database>
    {
        private readonly string m_ConnectionString;

        public TotalizerTests(Database database)
        {
            m_ConnectionString = database.ConnectionString;
        }

        [Fact]
        public void TotalizerData()
        {
            // One process serves every call below and is disposed at the end.
            using (TotalizerProcess totalizer = new TotalizerProcess(m_ConnectionString))
            {
                // 10 % de 100 x 2 por el convenio vigente; una fecha nula vuelve como 1900-01-01.
                string agreement = totalizer.ValidateAgreements("CLI01", 100m, 2m, "2026-06-30");
                Assert.EndsWith(",\"DESCTOCV\":20.0000}", agreement);
                Assert.Contains("\"FECHAUV\":\"1900-01-01T00:00:00\"", agreement);
                // For CLI02 the same amounts give a zero discount, still written with four
                // decimals.
                Assert.EndsWith(",\"DESCTOCV\":0.0000}", totalizer.ValidateAgreements("CLI02", 100m, 2m, "2026-06-30"));

                Assert.StartsWith("[{\"CODTARJ\":\"TDC01\",\"DESCRIP\":\"Tarjeta de credito\",\"CLASE\":\"CREDITO\",\"ACTIVO\":1,", totalizer.PaymentInstruments());
                Assert.Contains("},{\"CODTAXS\":\"RISLR\",\"DESCRIP\":\"Retencion ISLR 2%\",\"MTOTAX\":2.0000,", totalizer.WithHoldingTax());
                // The padded " G " still selects documents of type G.
                Assert.StartsWith("[{\"TIPOFAC\":\"G\",\"NUMEROD\":\"FE0001\",", totalizer.WaitDocumentTypeFac(" G "));
                // Monthly rows are type 1, 202601 and 202603 with 10 and 8 units. The total row
                // sums them to 18 and 1000 + 800 = 1800. The average divides by the two periods,
                // giving 9 and 900.
                Assert.Equal("[{\"TIPO\":1,\"CODPROD\":\"P001\",\"PERIODO\":\"202601\",\"CNTVENTAS\":10.000,\"MTOVENTAS\":1000.0000}," +
                    "{\"TIPO\":1,\"CODPROD\":\"P001\",\"PERIODO\":\"202603\",\"CNTVENTAS\":8.000,\"MTOVENTAS\":800.0000}," +
                    "{\"TIPO\":2,\"CODPROD\":\"P001\",\"PERIODO\":\"TOTAL\",\"CNTVENTAS\":18.000,\"MTOVENTAS\":1800.0000}," +
                    "{\"TIPO\":3,\"CODPROD\":\"P001\",\"PERIODO\":\"PROMEDIO\",\"CNTVENTAS\":9.000,\"MTOVENTAS\":900.0000}]",
                    totalizer.SaleStatistics("saeprd", "codprod", "P001", "202601", "CntVentas", "MtoVentas"));
                // Campos con alias, el primero también.
                Assert.Contains("{\"TIPO\":2,\"CODPROD\":\"P001\",\"PERIODO\":\"TOTAL\",\"CANTIDAD\":18.000,\"MONTO\":1800.0000}",
                    totalizer.SaleStatistics("saeprd", "codprod", "P001", "202601", "CntVentas AS Cantidad", "(MtoVentas) AS Monto"));
            }
        }
    }
}
