namespace Pelnovex.Web.Admin
{
    using Newtonsoft.Json;
    using Pelnovex.Web.Roles;
    using Pelnovex.Web.Storage;

    /// <summary>
    /// Proceso de inicio de sesión: busca al usuario y sus permisos a través de Rol
    /// </summary>
    public sealed class LoginProcess : System.IDisposable
    {
        // Módulo y parámetro del acceso general del usuario (fuera de los rangos de módulos de Rol)
        private const int LoginModulo = 0;
        private const int LoginParametro = 0;

        // Objeto que lee SSUSRS, SSPARM y SSPARD con su propio contexto de datos
        private Rol m_Rol;

        /// <summary>
        /// Libera los recursos de la clase
        /// </summary>
        public void Dispose()
        {
            if (m_Rol != null)
            {
                m_Rol.Dispose();
            }
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="conectionString">Cadena de conexion y proveedor</param>
        public LoginProcess(string conectionString)
        {
            this.m_Rol = new Rol(conectionString);
        }

        /// <summary>
        /// Obtiene el usuario y sus permisos de acceso; Flags es falso si el usuario no existe
        /// </summary>
        /// <param name="codUser">Código del usuario</param>
        /// <returns>Cadena JSON con los permisos del usuario</returns>
        public string GetLogin(string codUser)
        {
            string Return = "";

            try
            {
                Reg2PData Datos = m_Rol.GetParams(codUser, LoginModulo, LoginParametro);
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
