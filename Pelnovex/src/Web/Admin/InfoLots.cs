using System;

namespace Pelnovex.Web.Admin
{
    /// <summary>
    /// InfoLots Class: precios y fechas del lote (SALOTE Precio1..PrecioU3, FechaE y FechaV).
    /// Las fechas van como texto "yyyy-MM-dd", como las escribe DocumentScript.
    /// </summary>
    public class InfoLots
    {
        public Decimal Price1 { get; set; }
        public Decimal UPrice1 { get; set; }
        public Decimal Price2 { get; set; }
        public Decimal UPrice2 { get; set; }
        public Decimal Price3 { get; set; }
        public Decimal UPrice3 { get; set; }
        public string Emission { get; set; }
        public string Expiration { get; set; }

        public InfoLots()
        {
            Emission = "";
            Expiration = "";
        }
    }
}
