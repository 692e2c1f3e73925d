/*
 * Runs the licence checks against a license server process, started once for the whole class by
 * the Server fixture on a free port. One more test makes an end-to-end SOAP call to the built host
 * on its configured ports. Every SLMProcess call must come back with the refusal JSON.
 * AdminService data calls instead wrap the licence status into an error object. The settings test
 * changes the shared application settings in place.
 */
using System.Net;
using Pelnovex.Web.Admin;
using Pelnovex.Web.Services;
using Pelnovex.Web.Services.Properties;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Jobs 1 a 5: el servicio arrancado y las licencias contra el sustituto del servidor de
    /// licencias, que siempre rechaza.
    /// </summary>
    public class LicenseTests : IClassFixture<LicenseTests.Server>
    {
        /// <summary>
        /// Class fixture: xUnit creates it once for all tests in LicenseTests, so the server
        /// process starts once and is killed by Dispose after the last test.
        /// </summary>
        public sealed class Server : System.IDisposable
        {
            /// <summary>
            /// The port is probed as free first and then handed to the process; nothing reserves it
            /// in between.
            /// </summary>
            public readonly int Port = StandIn.FreePort();
            private readonly StandIn m_Server;

            public Server()
            {
                m_Server = StandIn.LicenseServer(Port);
            }

            public void Dispose()
            {
                m_Server.Dispose();
            }
        }

        /// <summary>
        /// The JSON that the validating calls return when the server refuses: Status 1 with the
        /// message in Sis.
        /// </summary>
        private const string Refused = "{\"Status\":1,\"Sis\":\"Licencia no valida\"}";
        private readonly int m_Port;

        public LicenseTests(Server server)
        {
            m_Port = server.Port;
        }

        [Fact]
        public void TheStartedHostAnswersASoapCall()
        {
            // Los puertos de App.config del host: licencias 10000, servicio 8733.
            using (StandIn.LicenseServer(10000))
            using (new StandIn("mono", StandIn.Built("Pelnovex.Web.Services/host", "net48", "Pelnovex.Web.Host.exe")))
            using (WebClient client = new WebClient())
            {
                client.Headers.Add("Content-Type", "text/xml; charset=utf-8");
                // The SOAPAction header, quotes included, selects the SLM_ValidateForce operation
                // of IAdminService.
                client.Headers.Add("SOAPAction", "\"http://tempuri.org/IAdminService/SLM_ValidateForce\"");
                string response = client.UploadString("http://127.0.0.1:8733/AdminService",
                    "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><SLM_ValidateForce xmlns=\"http://tempuri.org/\">" +
                    "<serial>S1</serial><key>K1</key></SLM_ValidateForce></s:Body></s:Envelope>");

                // The SOAP response carries the same refusal JSON as the direct SLMProcess calls,
                // inside the operation's Result element.
                Assert.Contains("<SLM_ValidateForceResult>" + Refused + "</SLM_ValidateForceResult>", response);
            }
        }

        [Fact]
        public void ActivateIsRefused()
        {
            using (SLMProcess slm = new SLMProcess("127.0.0.1", m_Port))
                Assert.Equal(Refused, slm.Activate("S1", "K1", "Pelnovex SDK Administrative", "1.0.0.0"));
        }

        [Fact]
        public void DesactivateIsRefused()
        {
            // Desactivate reports the same Status 1 but with an empty Sis text.
            using (SLMProcess slm = new SLMProcess("127.0.0.1", m_Port))
                Assert.Equal("{\"Status\":1,\"Sis\":\"\"}", slm.Desactivate("S1", "K1"));
        }

        [Fact]
        public void ValidateIsRefused()
        {
            using (SLMProcess slm = new SLMProcess("127.0.0.1", m_Port))
            {
                Assert.Equal(Refused, slm.Validate("S1", "K1", "Pelnovex SDK Administrative", "1.0.0.0"));
                Assert.Equal(Refused, slm.ValidateForce("S1", "K1"));
            }
        }

        [Fact]
        public void DataOperationsAnswerTheLicenceError()
        {
            Settings.Default["SLMServer"] = "127.0.0.1";
            Settings.Default["SLMPort"] = m_Port;
            // With the settings pointing at the running server, a data call such as
            // Header_Customer answers with "SLM-", the status 1 and the message, not with data.
            Assert.Equal("{\"error\":\"SLM-1 Licencia no valida\" }", new AdminService().Header_Customer("CL001"));

            // Sin servidor de licencias.
            Settings.Default["SLMPort"] = StandIn.FreePort();
            // With no process listening on the port, the status is -1000, so the text reads
            // "SLM--1000" with a doubled dash.
            Assert.Equal("{\"error\":\"SLM--1000 Error desconocido\" }", new AdminService().Report_CashBanks());
        }

        [Fact]
        public void TheBuiltInConnectionHoldsNoCredentials()
        {
            // Las credenciales de la base de datos vienen de la configuración, no del ensamblado.
            Assert.DoesNotContain("Password", (string)Settings.Default.Properties["DBServer"].DefaultValue);
        }
    }
}
