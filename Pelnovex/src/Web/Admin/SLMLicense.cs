namespace Pelnovex.Web.Admin
{
    /// <summary>
    /// Respuesta del servidor de licencias. Con Status 0, Sis es el registro de la licencia: 4
    /// caracteres con el número de campos + 1 y cada campo con 4 dígitos de longitud y su texto;
    /// con otro Status, Sis trae el mensaje.
    /// </summary>
    public class SLMLicense
    {
        public int Status { get; set; }
        public string Sis { get; set; }

        public SLMLicense()
        {
            Sis = "";
        }
    }
}
