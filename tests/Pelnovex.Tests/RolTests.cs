/*
 * Checks how Rol.GetParams resolves a parameter for a user, module and parameter number by
 * serializing its result to JSON and comparing it with an exact expected string. xUnit creates one
 * Database for the whole class and passes it to every test instance, so all three tests read the
 * same data. Each test opens and disposes its own Rol through Params.
 */
using Newtonsoft.Json;
using Pelnovex.Web.Roles;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Las reglas de Rol: fila del usuario, fila de su nivel y valores por defecto del módulo.
    /// </summary>
    public class RolTests : IClassFixture<Database>
    {
        private readonly string m_ConnectionString;

        public RolTests(Database database)
        {
            m_ConnectionString = database.ConnectionString;
        }

        /// <summary>
        /// Disposing in finally releases the Rol even when GetParams throws. Because the whole
        /// result is serialized, each assertion also fixes field order and number formatting.
        /// </summary>
        private string Params(string user, int modulo, int noParam)
        {
            Rol rol = new Rol(m_ConnectionString);
            try
            {
                return JsonConvert.SerializeObject(rol.GetParams(user, modulo, noParam));
            }
            finally
            {
                rol.Dispose();
            }
        }

        [Fact]
        public void TheUserRowAndItsAdditionalData()
        {
            // User 001 in module 1 has a row whose data holds one item per DtaType, 1 to 3. Only
            // the field matching each type is filled.
            Assert.Equal("{\"RegParamDta\":[{\"DtaType\":1,\"IntData\":25,\"StrData\":\"\",\"ExtData\":0.0},{\"DtaType\":2,\"IntData\":0,\"StrData\":\"Texto del usuario\",\"ExtData\":0.0}," +
                "{\"DtaType\":3,\"IntData\":0,\"StrData\":\"\",\"ExtData\":12.5000}],\"Modulo\":1,\"NoParam\":1,\"Active\":1,\"Editable\":0,\"PwdRequired\":0,\"Flags\":true}",
                Params("001", 1, 1));
        }

        [Fact]
        public void TheLevelRowWhenTheUserHasNone()
        {
            // Usuario 002, nivel "7" (SData1[192] es un espacio): la fila _N_7 del módulo 2 y sus datos,
            // un texto y luego un entero.
            Assert.Equal("{\"RegParamDta\":[{\"DtaType\":2,\"IntData\":0,\"StrData\":\"Texto del nivel 7\",\"ExtData\":0.0},{\"DtaType\":1,\"IntData\":4,\"StrData\":\"\",\"ExtData\":0.0}]," +
                "\"Modulo\":2,\"NoParam\":3,\"Active\":0,\"Editable\":0,\"PwdRequired\":0,\"Flags\":true}", Params("002", 2, 3));
        }

        [Fact]
        public void TheModuleDefaultsWithoutRows()
        {
            // With no rows for module 101, the single item carries StrData null, not the empty
            // string seen in the row cases.
            Assert.Equal("{\"RegParamDta\":[{\"DtaType\":1,\"IntData\":90,\"StrData\":null,\"ExtData\":0.0}],\"Modulo\":101,\"NoParam\":7,\"Active\":1,\"Editable\":1,\"PwdRequired\":0,\"Flags\":true}",
                Params("001", 101, 7));
        }
    }
}
