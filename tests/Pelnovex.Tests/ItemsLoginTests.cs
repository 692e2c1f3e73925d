/*
 * Exercises LoginProcess and ItemsProcess against the fixture database. It covers login flags for
 * a user with default, level-based and unknown entries, and item lookup by text, code, reference
 * and page. It also covers stock by location, lots, serials, kit parts, taxes and agreement
 * discounts. Each test opens its own process in a using block with the connection string taken
 * once from the Database fixture. Results are compared as whole JSON text, as a prefix or as a
 * fragment, so decimal scale is checked as well: three places for quantities, four for rates and
 * two for computed amounts.
 */
using Pelnovex.Web.Admin;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Jobs 6 y 14 a 16: inicio de sesión, búsqueda de ítems, existencias e impuestos.
    /// </summary>
    public class ItemsLoginTests : IClassFixture<Database>
    {
        private readonly string m_ConnectionString;

        public ItemsLoginTests(Database database)
        {
            m_ConnectionString = database.ConnectionString;
        }

        [Fact]
        public void LoginGivesTheUserAccess()
        {
            using (LoginProcess login = new LoginProcess(m_ConnectionString))
            {
                // Sin filas para el usuario ni su nivel: los valores por defecto.
                Assert.Equal("{\"RegParamDta\":[],\"Modulo\":0,\"NoParam\":0,\"Active\":1,\"Editable\":1,\"PwdRequired\":0,\"Flags\":true}", login.GetLogin("001"));
                // Encontrado por la fila de su nivel (_N_7).
                Assert.Equal("{\"RegParamDta\":null,\"Modulo\":0,\"NoParam\":0,\"Active\":0,\"Editable\":0,\"PwdRequired\":1,\"Flags\":true}", login.GetLogin("002"));
                // Unlike 001, NOEXISTE comes back with RegParamDta null, every flag 0 and Flags
                // false, so Flags is what tells this case apart from the defaults.
                Assert.Equal("{\"RegParamDta\":null,\"Modulo\":0,\"NoParam\":0,\"Active\":0,\"Editable\":0,\"PwdRequired\":0,\"Flags\":false}", login.GetLogin("NOEXISTE"));
            }
        }

        [Fact]
        public void ItemsAreFoundByCodeTextReferenceAndPage()
        {
            using (ItemsProcess items = new ItemsProcess(m_ConnectionString))
            {
                // GetFindAll matches the text "Uno" and returns code, description, reference and
                // ESSERV for each hit, here a single product.
                Assert.Equal("[{\"CODITEM\":\"P001\",\"DESCRIP\":\"Producto Uno\",\"REFERE\":\"REF-P001\",\"ESSERV\":0}]", items.GetFindAll("Uno"));
                Assert.StartsWith("{\"CODPROD\":\"P001\",\"DESCRIP\":\"Producto Uno\",\"DESCRIP2\":\"\",\"REFERE\":\"REF-P001\",\"MARCA\":\"Marca A\",", items.GetProduct("P001"));
                Assert.StartsWith("[{\"CODPROD\":\"P001\",", items.GetProductRef("REF-P001"));
                Assert.StartsWith("{\"CODSERV\":\"S001\",\"DESCRIP\":\"Servicio Tecnico\",", items.GetService("S001"));

                // Page 2 of size 2 returns rows 3 and 4, numbered in FILA: page n of size s starts
                // at row (n - 1) * s + 1, so (2 - 1) * 2 + 1 = 3.
                string page = items.GetProduct(0, "DESCRIP", 2, 2);
                Assert.StartsWith("[{\"FILA\":3,\"CODPROD\":\"P002\",", page);
                Assert.Contains("},{\"FILA\":4,\"CODPROD\":\"P003\",", page);
                // The overload that takes a location adds that location's stock to each row in
                // EXISTUBIC and EXUNIDUBIC.
                Assert.Contains("\"CODUBIC\":\"DEP1\",\"EXISTUBIC\":40.000,\"EXUNIDUBIC\":0.000}", items.GetProduct(0, "DEP1", "", 1, 10));
                Assert.StartsWith("[{\"FILA\":1,\"CODPROD\":\"P004\",", items.GetProduct(1, "", 1, 10));
                // Page 9 of size 10 starts at row 81, past the last product, so the answer is the
                // empty array "[]", not null.
                Assert.Equal("[]", items.GetProduct(0, "", 9, 10));
            }
        }

        [Fact]
        public void StockLotsSerialsAndParts()
        {
            using (ItemsProcess items = new ItemsProcess(m_ConnectionString))
            {
                // ProdExistence returns one object for a product and a location; for P002 in DEP2
                // the quantities come back as zeros rather than as an empty result.
                Assert.Equal("{\"CODPROD\":\"P002\",\"CODUBIC\":\"DEP1\",\"EXISTEN\":20.000,\"EXUNIDAD\":10.000,\"CANTPED\":0.000,\"UNIDPED\":0.000,\"CANTCOM\":0.000,\"UNIDCOM\":0.000}",
                    items.ProdExistence("P002", "DEP1"));
                Assert.Contains("\"EXISTEN\":0.000,\"EXUNIDAD\":0.000", items.ProdExistence("P002", "DEP2"));
                Assert.Contains("\"NROLOTE\":\"L-001\",\"CANTIDAD\":12.000,", items.GetLotes("P002"));
                Assert.Contains("\"NROLOTE\":\"L-002\",\"CANTIDAD\":8.000,\"CANTIDADU\":10.000,", items.GetLotes("P002"));
                // All three serials of P006 are listed, each with its location, in the order
                // shown.
                Assert.Equal("[{\"CODUBIC\":\"DEP1\",\"NROSERIAL\":\"SN-0001\"},{\"CODUBIC\":\"DEP1\",\"NROSERIAL\":\"SN-0002\"},{\"CODUBIC\":\"DEP1\",\"NROSERIAL\":\"SN-0003\"}]",
                    items.GetSerials("P006"));
                // "*" suma todos los depósitos; un depósito solo el suyo.
                Assert.Equal("[{\"CODPART\":\"P001\",\"DESCRIP\":\"Producto Uno\",\"CANTIDAD\":2.000,\"ESSERV\":0,\"EXISTEN\":50.000}," +
                    "{\"CODPART\":\"S001\",\"DESCRIP\":\"Servicio Tecnico\",\"CANTIDAD\":1.000,\"ESSERV\":1,\"EXISTEN\":0.000}]", items.GetPartsProduct("P005", "*"));
                // Of P001's 50 units counted across all locations, 10 are in DEP2.
                Assert.StartsWith("[{\"CODPART\":\"P001\",\"DESCRIP\":\"Producto Uno\",\"CANTIDAD\":2.000,\"ESSERV\":0,\"EXISTEN\":10.000}", items.GetPartsProduct("P005", "DEP2"));
            }
        }

        [Fact]
        public void TaxesPricesAndAgreementOffers()
        {
            using (ItemsProcess items = new ItemsProcess(m_ConnectionString))
            {
                // GetTaxes lists each tax assigned to P001 with its rate and ESPORCT, ILT before
                // IVA.
                Assert.Equal("[{\"CODTAXS\":\"ILT\",\"DESCRIP\":\"Impuesto a licores\",\"MONTO\":2.0000,\"ESPORCT\":1},{\"CODTAXS\":\"IVA\",\"DESCRIP\":\"Impuesto al valor agregado\",\"MONTO\":16.0000,\"ESPORCT\":1}]",
                    items.GetTaxes("P001", 0));
                // For service S001 at price 50 and quantity 1, IVA at 16 % gives a taxable base of
                // 50 * 1 = 50.00 and a tax of 50 * 16 / 100 = 8.00.
                Assert.Equal("[{\"CODTAXS\":\"IVA\",\"DESCRIP\":\"Impuesto al valor agregado\",\"MONTO\":16.0000,\"ESPORCT\":1,\"TGRAVABLE\":50.00,\"MTOTAX\":8.00}]",
                    items.CalculatedTax("S001", 50m, 1m, 1, 0));
                // Agreement CONV1 applies to P001 for CLI01 on the given day and returns its
                // header with a 20 % discount in DESCTOCV.
                Assert.Equal("{\"CODCONV\":\"CONV1\",\"DESCRIP\":\"Convenio general 2026\",\"FECHAE\":\"2026-01-01T00:00:00\",\"FECHAV\":\"2026-12-31T00:00:00\",\"ACTIVO\":1,\"DESCTOCV\":20.0000}",
                    items.GetOffersAgreements("P001", "CLI01", "CONV1", 100m, 2m, "2026-06-30"));
            }
        }

        [Fact]
        public void AProductWithTwoTaxesGetsBoth()
        {
            // Both taxes share the taxable base 100 * 2 = 200.00; ILT at 2 % gives 4.00 and IVA at
            // 16 % gives 32.00.
            using (ItemsProcess items = new ItemsProcess(m_ConnectionString))
                Assert.Equal("[{\"CODTAXS\":\"ILT\",\"DESCRIP\":\"Impuesto a licores\",\"MONTO\":2.0000,\"ESPORCT\":1,\"TGRAVABLE\":200.00,\"MTOTAX\":4.00}," +
                    "{\"CODTAXS\":\"IVA\",\"DESCRIP\":\"Impuesto al valor agregado\",\"MONTO\":16.0000,\"ESPORCT\":1,\"TGRAVABLE\":200.00,\"MTOTAX\":32.00}]",
                    items.CalculatedTax("P001", 100m, 2m, 0, 0));
        }
    }
}
