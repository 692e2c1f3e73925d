/*
 * Exercises HeaderProcess over the shared Database fixture. Customers and suppliers go through
 * add, read, save and delete, while agreements, sellers and deposits are only read. Every method
 * returns JSON text that is compared exactly, including status messages whose wording and spacing
 * differ between methods: "OK" with a space before the brace, "OK." on customer delete, and
 * failures without that space. Codes such as CLI01, PRV01 to PRV04, CONV1, V01 and DEP1 come from
 * the fixture's seed.
 */
using Pelnovex.Web.Admin;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Jobs 11 a 13: clientes, proveedores, convenios, vendedores y depósitos.
    /// </summary>
    public class HeaderTests : IClassFixture<Database>
    {
        /// <summary>
        /// Sent with Activo 0 and an empty CodConv, so the test can see the values the add fills
        /// in.
        /// </summary>
        private const string NewCustomer = "{'CodClie':'CLI09','Descrip':'Cliente Nueve','ID3':'V-9','Clase':'DETAL','CodConv':'','Represent':'','Direc1':'Calle 9','Direc2':'','Pais':1,'Estado':1,'Ciudad':1,'Municipio':1,'ZipCode':'1010','Telef':'0212-9','Movil':'','Fax':'','Email':'','FechaE':'2026-06-01T00:00:00','Observa':'','TipoCli':1,'Activo':0}";
        /// <summary>
        /// New supplier with the code PRV09. AddSupplier, SaveSupplier and a renamed copy all use
        /// it.
        /// </summary>
        private const string NewSupplier = "{'CodProv':'PRV09','Descrip':'Proveedor Nueve','CodSucu':'00000','TipoPrv':1,'ID3':'J-9','Clase':'NACIONAL','Activo':1,'Represent':'','Direc1':'Calle 9','Direc2':'','Pais':1,'Estado':1,'Ciudad':1,'Telef':'','Fax':'','Nit':'','Email':'','FechaE':'2026-06-01T00:00:00','Observa':'','FechaUC':'2026-06-01T00:00:00','NumeroUC':'','FechaUP':'2026-06-01T00:00:00','NumeroUP':'','EdoKC':'','Movil':'','DescOrder':'','Municipio':1,'ZipCode':'','TipoID':1}";
        private readonly string m_ConnectionString;

        public HeaderTests(Database database)
        {
            m_ConnectionString = database.ConnectionString;
        }

        [Fact]
        public void CustomersAreAddedReadSavedAndDeleted()
        {
            using (HeaderProcess header = new HeaderProcess(m_ConnectionString))
            {
                // Successful add.
                Assert.Equal("{\"status\":\"OK\" }", header.AddCustomer(NewCustomer));
                // Alta siempre activa y con el convenio base cuando no trae convenio.
                string customer = header.GetCustomer("CLI09");
                // ACTIVO comes back as 1 even though the input sent 0.
                Assert.StartsWith("{\"TIPOCLI\":1,\"DESCRIP\":\"Cliente Nueve\",\"ID3\":\"V-9\",\"ACTIVO\":1,", customer);
                Assert.Contains("\"CODCONV\":\"CONV1\"", customer);

                // Save updates the existing code in place.
                Assert.Equal("{\"status\":\"OK\" }", header.SaveCustomer(NewCustomer.Replace("Cliente Nueve", "Cliente 9")));
                Assert.Contains("\"DESCRIP\":\"Cliente 9\"", header.GetCustomer("CLI09"));

                Assert.Equal("{\"status\":\"OK.\" }", header.DeleteCustomer("CLI09"));
                Assert.Equal("{}", header.GetCustomer("CLI09"));
                // After the delete, save reports not found instead of recreating the customer.
                Assert.Equal("{\"status\":\"No encontrado\" }", header.SaveCustomer(NewCustomer));

                // The list for CLI01 begins with G0001 at 300.0000.
                string returns = header.GetAdditionalReturns("CLI01");
                Assert.StartsWith("[{\"SALDO\":300.0000,\"MONTO\":300.0000,\"SALDOMEX\":0.0000,\"BASEIMPO\":0.0000,\"MTOTAX\":0.0000,\"TIPOCXC\":\"60\",\"NUMEROD\":\"G0001\"", returns);
                // Splitting on "NUMEROD" gives one more piece than occurrences, so 4 here means
                // exactly four documents.
                Assert.Equal(4, returns.Split(new[] { "NUMEROD" }, System.StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void ACustomerWithABalanceIsNotDeleted()
        {
            using (HeaderProcess header = new HeaderProcess(m_ConnectionString))
            {
                // CLI01 has a balance, so the delete is refused and the customer is still
                // readable.
                Assert.Equal("{\"status\":\"No se puede eliminar.\"}", header.DeleteCustomer("CLI01"));
                Assert.Contains("\"DESCRIP\":\"Comercial Andes\"", header.GetCustomer("CLI01"));
                // Sin cuentas por cobrar no hay saldo que revisar.
                Assert.Equal("{\"status\":\"OK.\" }", header.DeleteCustomer("CLI04"));
            }
        }

        [Fact]
        public void SuppliersArePagedAddedSavedAndDeleted()
        {
            using (HeaderProcess header = new HeaderProcess(m_ConnectionString))
            {
                // With arguments (2, 2) the page holds rows 3 and 4, and FILA numbers rows across
                // the whole list.
                string page = header.GetSupplier(2, 2);
                Assert.StartsWith("[{\"FILA\":3,\"CODPROV\":\"PRV03\",\"DESCRIP\":\"Proveedor Tres\",", page);
                // A supplier balance can be negative.
                Assert.Contains("\"SALDO\":-120.0000,", page);
                Assert.Contains("},{\"FILA\":4,\"CODPROV\":\"PRV04\",", page);
                // Arguments (4, 2) fall past the data and return an empty array.
                Assert.Equal("[]", header.GetSupplier(4, 2));

                Assert.Equal("{\"status\":\"OK\" }", header.AddSupplier(NewSupplier));
                // A second add with the same code is refused.
                Assert.Equal("{\"status\":\"Ya existe un proveedor registrado con ese código.\" }", header.AddSupplier(NewSupplier));
                Assert.Equal("{\"status\":\"OK\" }", header.SaveSupplier(NewSupplier.Replace("Proveedor Nueve", "Proveedor 9")));
                Assert.StartsWith("{\"CODPROV\":\"PRV09\",\"DESCRIP\":\"Proveedor 9\",\"CODSUCU\":\"00000\",\"TIPOPRV\":1,", header.GetSupplier("PRV09"));
                // FECHAE comes back as a bare date here, while agreements return full timestamps.
                Assert.Contains("\"FECHAE\":\"2026-06-01\"", header.GetSupplier("PRV09"));

                // PRV01 cannot be deleted.
                Assert.Equal("{\"status\":\"No se puede eliminar\"}", header.DeleteSupplier("PRV01"));
                // The newly added PRV09 can be deleted.
                Assert.Equal("{\"status\":\"OK\" }", header.DeleteSupplier("PRV09"));
                Assert.Equal("{}", header.GetSupplier("PRV09"));
            }
        }

        [Fact]
        public void AgreementsSellersAndDeposits()
        {
            using (HeaderProcess header = new HeaderProcess(m_ConnectionString))
            {
                // The whole agreement row is pinned, including FECHAUC as null.
                Assert.Equal("[{\"CODCONV\":\"CONV1\",\"CODSUCU\":\"00000\",\"DESCRIP\":\"Convenio general 2026\",\"AUTORI\":\"Gerencia\",\"RESPON\":\"Ana Perez\"," +
                    "\"FECHAE\":\"2026-01-01T00:00:00\",\"FECHAV\":\"2026-12-31T00:00:00\",\"FRECUENCIA\":0,\"FECHAUC\":null,\"ESFIJO\":0,\"TIPOCNV\":1,\"ESBASE\":1,\"ACTIVO\":1}]",
                    header.GetCustomerAgreements("CONV1"));
                // V01 has one SACVEN row, and its columns are merged into the seller object.
                Assert.Equal("{\"DESCRIP\":\"Vendedor Uno\",\"ESCOMIPV\":1,\"ACTIVO\":1,\"CODVEND\":\"V01\",\"TIPORGO\":5,\"NROUNICO\":1,\"DESDE\":0.0000,\"HASTA\":1000.0000,\"MONTO\":1.0000}",
                    header.GetSeller("V01"));
                // Sin filas en SACVEN: sus columnas llegan nulas.
                Assert.EndsWith("\"CODVEND\":null,\"TIPORGO\":null,\"NROUNICO\":null,\"DESDE\":null,\"HASTA\":null,\"MONTO\":null}", header.GetSeller("V02"));
                // The deposit is read by its code.
                Assert.StartsWith("{\"CODUBIC\":\"DEP1\",\"DESCRIP\":\"Deposito Principal\",\"CODSUCU\":\"00000\",\"CLASE\":\"PRINCIPAL\",", header.GetDeposit("DEP1"));
            }
        }
    }
}
