namespace Pelnovex.Web.Admin
{
    using Newtonsoft.Json;
    using Pelnovex.LicenseManager;

    /// <summary>
    /// Proceso que activa, desactiva y valida licencias en el servidor de licencias (SLM) por Ice
    /// </summary>
    public sealed class SLMProcess : System.IDisposable
    {
        // Identidad del objeto administrador de licencias en el servidor
        private const string SLMIdentity = "LicenseManager";

        private Ice.Communicator m_Communicator;
        private ILicenseManagerPrx m_Manager;

        /// <summary>
        /// Libera los recursos de la clase
        /// </summary>
        public void Dispose()
        {
            if (m_Communicator != null)
            {
                m_Communicator.destroy();
            }
        }

        /// <summary>
        /// Constructor de la clase; la conexión se abre con la primera operación
        /// </summary>
        /// <param name="server">Servidor de licencias</param>
        /// <param name="port">Puerto del servidor de licencias</param>
        public SLMProcess(string server, int port)
        {
            this.m_Communicator = Ice.Util.initialize();
            this.m_Manager = ILicenseManagerPrxHelper.uncheckedCast(
                m_Communicator.stringToProxy(SLMIdentity + ":tcp -h " + server + " -p " + port));
        }

        /// <summary>
        /// Valida la licencia del producto y devuelve su estado y registro
        /// </summary>
        public SLMLicense ValidateSDK(string serial, string key, string product, string version)
        {
            string sis;
            SLMLicense license = new SLMLicense();
            license.Status = m_Manager.getValidated2(serial, key, product, version, out sis);
            license.Sis = sis;
            return license;
        }

        /// <summary>
        /// Activa la licencia del producto en el servidor
        /// </summary>
        public string Activate(string serial, string key, string product, string version)
        {
            string sis;
            int status = m_Manager.setActivation(serial, key, product, version, out sis);
            return JsonConvert.SerializeObject(new SLMLicense { Status = status, Sis = sis }, Formatting.None);
        }

        /// <summary>
        /// Desactiva la licencia en el servidor
        /// </summary>
        public string Desactivate(string serial, string key)
        {
            int status = m_Manager.setDesactivation(serial, key);
            return JsonConvert.SerializeObject(new SLMLicense { Status = status }, Formatting.None);
        }

        /// <summary>
        /// Valida la licencia del producto
        /// </summary>
        public string Validate(string serial, string key, string product, string version)
        {
            return JsonConvert.SerializeObject(ValidateSDK(serial, key, product, version), Formatting.None);
        }

        /// <summary>
        /// Valida la licencia sin el producto ni su versión
        /// </summary>
        public string ValidateForce(string serial, string key)
        {
            string sis;
            int status = m_Manager.getValidatedForce(serial, key, out sis);
            return JsonConvert.SerializeObject(new SLMLicense { Status = status, Sis = sis }, Formatting.None);
        }
    }
}
