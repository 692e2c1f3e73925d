/*
 * Checks the exact JSON that InfoProcess and InitProcess build from the shared test database. The
 * first group covers a paged generic query, a row count and a filtered, ordered query. The second
 * covers the extra fields of sales headers and items, correlatives and the branch's Ecuador rows.
 * Each test takes the connection string from the Database fixture and opens its own process object
 * in a using block, so the object is disposed at the end. Key order, number format and row order
 * are all part of what is compared.
 */
using Pelnovex.Web.Admin;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Jobs 7 a 10: consultas genéricas e información de inicio.
    /// </summary>
    public class InfoInitTests : IClassFixture<Database>
    {
        private readonly string m_ConnectionString;

        public InfoInitTests(Database database)
        {
            m_ConnectionString = database.ConnectionString;
        }

        [Fact]
        public void GenericQueriesPageCountAndList()
        {
            using (InfoProcess info = new InfoProcess(m_ConnectionString))
            {
                // With the last two arguments both 2, the result holds rows 2 and 3 of SACLIE
                // ordered by CODCLIE, and each row carries its own position in ROW and LASTROW.
                Assert.Equal("[{\"CODCLIE\":\"CLI02\",\"ROW\":2,\"LASTROW\":2},{\"CODCLIE\":\"CLI03\",\"ROW\":3,\"LASTROW\":3}]",
                    info.GetInfoGlobal("CODCLIE", "CODCLIE", "SACLIE", "", 2, 2));
                // Two customers have SALDO > 0, and GetInfoQuery below returns those same two with
                // CLI02 before CLI01 because of the descending order.
                Assert.Equal("[{\"QUANTITY\":2}]", info.GetInfoQuantity("SACLIE", "SALDO > 0"));
                Assert.Equal("[{\"CODCLIE\":\"CLI02\"},{\"CODCLIE\":\"CLI01\"}]", info.GetInfoQuery("CODCLIE", "SACLIE", "SALDO > 0", "CODCLIE DESC"));
            }
        }

        [Fact]
        public void AdditionalFieldsOfTheSalesInvoiceHeaderAndItems()
        {
            using (InitProcess init = new InitProcess(m_ConnectionString))
            {
                string fields = init.GetAdditionalFields(0);

                Assert.StartsWith("[{\"TBLNAME\":\"SAFACT_01\",\"CODTBL\":1,\"TIPOCPO\":1,\"NROOPER\":330,", fields);
                Assert.Contains("{\"TBLNAME\":\"SAITEMFAC_01\",\"CODTBL\":2,\"TIPOCPO\":3,\"NROOPER\":370,", fields);
                // Splitting on "TBLNAME" gives one more piece than there are matches, so
                // subtracting 1 counts the entries: exactly three additional-field rows for
                // argument 0.
                Assert.Equal(3, fields.Split(new[] { "TBLNAME" }, System.StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void CorrelativesArePaddedToTheirLength()
        {
            using (InitProcess init = new InitProcess(m_ConnectionString))
            {
                // The same correlative comes back as the number 5 here, and as the string
                // "00000005" from GetCorrelatesFact, padded with zeros to eight characters.
                Assert.Equal("{\"PREFIJO\":\"\",\"CORRELATIVO\":5}", init.GetCorrelatesOperation("00000", "PrxFact"));
                Assert.Equal("{\"PREFIJO\":\"\",\"CORRELATIVO\":\"00000005\"}", init.GetCorrelatesFact("00000", "PrxFact"));
            }
        }

        [Fact]
        public void EcuadorDataOfTheBranch()
        {
            using (InitProcess init = new InitProcess(m_ConnectionString))
                Assert.Equal("[{\"FECHASRI\":\"2026-12-31T00:00:00\",\"AUTSRI\":\"1234567890\",\"NROESTABLE\":\"001\",\"PTOEMISION\":\"001\"}," +
                    "{\"FECHASRI\":\"2026-12-31T00:00:00\",\"AUTSRI\":\"1234567891\",\"NROESTABLE\":\"001\",\"PTOEMISION\":\"002\"}]",
                    init.GetEcuador("00000"));
        }
    }
}
