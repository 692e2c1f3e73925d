using System;
using System.ServiceModel;
using System.Threading;

namespace Pelnovex.Web.Host
{
    /// <summary>
    /// Arranque del servicio fuera de IIS: abre AdminService por SOAP con la dirección, el enlace
    /// y la configuración de App.config, y sirve hasta que se detiene el proceso.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            using (ServiceHost host = new ServiceHost(typeof(Pelnovex.Web.Services.AdminService)))
            {
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                    Console.WriteLine("listening on " + endpoint.Address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
