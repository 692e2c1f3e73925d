using System;

namespace Pelnovex.Tests
{
    /// <summary>
    /// El sustituto de SQL Server con los datos de prueba (tests/data/testdata.sql), nuevo para
    /// cada clase de pruebas que lo usa.
    /// </summary>
    public sealed class Database : IDisposable
    {
        public readonly string ConnectionString;
        private readonly StandIn m_Server;

        public Database()
        {
            int port = StandIn.FreePort();
            m_Server = StandIn.SqlServer(port);
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=PruebaW;User ID=sa;Password=sa";
        }

        public void Dispose()
        {
            m_Server.Dispose();
        }
    }
}
