/*
 * Checks the JSON of most ReportProcess reports against the fixture data. It covers supplier and
 * customer aging, advances, effects, account totals, sales, collections, purchases, banks, notes,
 * tax books, inventory and commissions. Most reports take a period from Start to Date or a cut-off
 * at Date, and some take no date at all. The purchases reports are relative to today, so their
 * expected year and month are computed when the test runs. Each test uses a fresh ReportProcess
 * from Report(), and the purchases test also opens a second DataContext session.
 */
using System;
using Pelnovex.Web.Admin;
using Pelnovex.Web.Storage;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Jobs 19 a 31: los reportes sobre los datos de prueba, al 2026-06-30 o del primer semestre.
    /// </summary>
    public class ReportTests : IClassFixture<Database>
    {
        private const string Date = "2026-06-30";
        private const string Start = "2026-01-01";
        private readonly string m_ConnectionString;

        public ReportTests(Database database)
        {
            m_ConnectionString = database.ConnectionString;
        }

        /// <summary>
        /// Gives each test its own ReportProcess, disposed by the test's using block.
        /// </summary>
        private ReportProcess Report()
        {
            return new ReportProcess(m_ConnectionString);
        }

        [Fact]
        public void SupplierAging()
        {
            using (ReportProcess report = Report())
            {
                // MONTOVENCIDO is the sum of the overdue buckets, 300 + 330 + 400 + 350 = 1380,
                // while MONTOPORVENCER holds what is not yet due.
                Assert.Equal("{\"MONTOPORVENCER\":820.000,\"MONTO130\":300.000,\"MONTO3160\":330.000,\"MONTO6190\":400.000,\"MONTO91\":350.000,\"MONTOVENCIDO\":1380.000}",
                    report.TotDistAcctsPayable(Date));
                // DIAS counts the days from FECHAV to the cut-off, and each document falls into
                // one bucket by that count. Here 140 days goes to MONTO91 and 81 days to
                // MONTO6190, with MONTOV and TOTAL repeating the amount.
                Assert.Equal("[{\"CODPROV\":\"PRV02\",\"TIPOCXP\":\"GIR\",\"NUMEROD\":\"GP002\",\"DETALLE\":\"Giro 1/1 compra C0200\",\"FECHAV\":\"2026-02-10\",\"DIAS\":140," +
                    "\"MONTOPV\":0.0000,\"MONTO130\":0.0000,\"MONTO3160\":0.0000,\"MONTO6190\":0.0000,\"MONTO91\":350.0000,\"MONTOV\":350.0000,\"TOTAL\":350.0000}," +
                    "{\"CODPROV\":\"PRV02\",\"TIPOCXP\":\"FAC\",\"NUMEROD\":\"C0201\",\"DETALLE\":\"Compra C0201\",\"FECHAV\":\"2026-04-10\",\"DIAS\":81," +
                    "\"MONTOPV\":0.0000,\"MONTO130\":0.0000,\"MONTO3160\":0.0000,\"MONTO6190\":400.0000,\"MONTO91\":0.0000,\"MONTOV\":400.0000,\"TOTAL\":400.0000}]",
                    report.AnalyticalSupplierD("PRV02", Date));
                // El reverso de retención de PRV04 queda fuera.
                Assert.EndsWith("{\"CODPROV\":\"PRV04\",\"DESCRIP\":\"Proveedor Cuatro\",\"OBSERVA\":null,\"TELEF\":\"0212-5551004\",\"CLASE\":\"NACIONAL\",\"TOTAL\":120.0000}]",
                    report.AnalyticalSupplierH(Date));
            }
        }

        [Fact]
        public void CustomerAging()
        {
            using (ReportProcess report = Report())
            {
                // One row per customer with a balance at the cut-off, ordered by code, with the
                // balance in SALDO.
                Assert.Equal("[{\"CODCLIE\":\"CLI01\",\"DESCRIP\":\"Comercial Andes\",\"OBSERVA\":\"Cliente con saldo\",\"TELEF\":\"0212-5550101\",\"CLASE\":\"MAYOR\",\"SALDO\":2000.0000}," +
                    "{\"CODCLIE\":\"CLI02\",\"DESCRIP\":\"Distribuidora Sol\",\"OBSERVA\":\"Convenio vencido\",\"TELEF\":\"0212-5550102\",\"CLASE\":\"MAYOR\",\"SALDO\":650.0000}]",
                    report.AnalyticalCustomerH(Date));
                // La cuota vencida hace un día va a 1-30 y a MONTOV.
                Assert.Contains("{\"TIPOCXC\":\"CUO\",\"NUMEROD\":\"C0001\",\"DETALLE\":\"Cuota 1/1\",\"FECHAV\":\"2026-06-29\",\"DIAS\":1,\"MONTOPV\":0.0000,\"MONTO130\":100.0000," +
                    "\"MONTO3160\":0.0000,\"MONTO6190\":0.0000,\"MONTO91\":0.0000,\"MONTOV\":100.0000,\"TOTAL\":100.0000}", report.AnalyticalCustomerD("CLI02", Date));
                // The same bucket rule for receivables: 600 + 200 + 300 + 400 = 1500 overdue.
                Assert.Equal("{\"MONTOPORVENCER\":1150.000,\"MONTO130\":600.000,\"MONTO3160\":200.000,\"MONTO6190\":300.000,\"MONTO91\":400.000,\"MONTOVENCIDO\":1500.000}",
                    report.TotDistAcctsReceivable(Date));
                // BillsReceivableCust names the bucket as text in GRUPO; 122 days overdue falls
                // into "G91+".
                Assert.StartsWith("[{\"CODCLIE\":\"CLI02\",\"NUMEROD\":\"A0003\",\"DETALLE\":\"Factura A0003\",\"FECHAE\":\"2026-01-29T00:00:00\",\"FECHAV\":\"2026-02-28T00:00:00\",\"TIPOCXC\":\"FAC\",\"DIAS\":122,\"GRUPO\":\"G91+\",\"TOTAL\":400.0000}",
                    report.BillsReceivableCust("CLI02", Date));
            }
        }

        [Fact]
        public void Advances()
        {
            using (ReportProcess report = Report())
            {
                // The 200 total matches the single advance listed by AdvSupplierD, whose SALDO
                // equals its MONTO.
                Assert.Equal("{\"ADELPROV\":200.0000}", report.AdvSupplier(Date));
                Assert.Equal("[{\"PROVEEDOR\":\"Proveedor Tres\",\"FECHAE\":\"2026-02-20\",\"NUMEROD\":\"AP001\",\"SALDO\":200.0000,\"MONTO\":200.0000}]", report.AdvSupplierD(Date));
                Assert.Equal("{\"ADELCLI\":120.0000}", report.AdvCustomer(Date));
            }
        }

        [Fact]
        public void EffectsReceivableAndPayable()
        {
            using (ReportProcess report = Report())
            {
                // TotEffectsPayable takes no date; its 600 equals the two supplier drafts listed
                // by EffectsPayableD, 250 + 350.
                Assert.Equal("{\"TEFECTOSXPAGAR\":600.0000}", report.TotEffectsPayable());
                Assert.Equal("{\"EFECTOSXCOBRAR\":300.0000}", report.EffectsReceivable(Date));
                // G0001 venció el 2026-04-16; G0002 vence el 2026-08-10.
                Assert.Equal("{\"VENCIDO\":300.00,\"PORVENCER\":150.00}", report.EffectsReceivableDO(Date));
                Assert.Equal("[{\"CODPROV\":\"PRV01\",\"DESCRIP\":\"Proveedor Uno\",\"NUMEROD\":\"GP001\",\"FECHAV\":\"2026-05-01\",\"SALDO\":250.0000}," +
                    "{\"CODPROV\":\"PRV02\",\"DESCRIP\":\"Proveedor Dos\",\"NUMEROD\":\"GP002\",\"FECHAV\":\"2026-02-10\",\"SALDO\":350.0000}]", report.EffectsPayableD(Date));
            }
        }

        [Fact]
        public void AccountsPayableAndReceivable()
        {
            using (ReportProcess report = Report())
            {
                // The two calls without a date give larger totals than the two given Date: 1640
                // against 940 payable, and 2200 against 1200 receivable.
                Assert.Equal("{\"TCTASXPAGAR\":1640.0000}", report.TotAcctPayable());
                Assert.Equal("{\"CTASXPAGAR\":940.0000}", report.TotAcctsPayable(Date));
                Assert.Equal("{\"TCTASXCOBRAR\":2200.0000}", report.AcctsReceivable());
                Assert.Equal("{\"CTASXCOBRAR\":1200.0000}", report.TotAcctReceivable(Date));
            }
        }

        [Fact]
        public void Sales()
        {
            using (ReportProcess report = Report())
            {
                // UTILIDAD is TOTALFACTURACION less COSTOS, 3300 - 1950 = 1350. CONTADO plus
                // CREDITO, 3710, is TOTALOPERACION 3770 less the 60 withheld.
                Assert.Equal("{\"TOTALFACTURACION\":3300.0000,\"IMPUESTOS\":520.0000,\"CONTADO\":1928.0000,\"CREDITO\":1782.0000,\"TOTALOPERACION\":3770.0000,\"COSTOS\":1950.0000,\"UTILIDAD\":1350.0000}",
                    report.TotalSales(Start, Date));
                // The extra argument is a filter fragment, and paging is page 1 of size 2. FILA
                // keeps FA0001's position in the period, 2, even though the filter leaves it
                // alone. PORCUTIL is 560 / 1000 * 100 = 56.
                Assert.Equal("[{\"FILA\":2,\"FECHA\":\"2026-01-15\",\"FACTURA\":\"FA0001\",\"MONTONETO\":1000.0000,\"IMPUESTOS\":160.0000,\"TOTALOPERACION\":1160.0000," +
                    "\"CONTADO\":1160.0000,\"CREDITO\":0.0000,\"COSTOS\":600.0000,\"UTILIDAD\":560.0000,\"PORCUTIL\":56.000000}]", report.SalesDetails(Start, Date, "FACTURA = 'FA0001'", 1, 2));
                // One row per month with sales, in date order; the amounts 1000 + 500 + 1800 add
                // up to TotalSales' 3300.
                Assert.Equal("[{\"MONTO\":1000.0000,\"ANIO\":2026,\"MES\":1},{\"MONTO\":500.0000,\"ANIO\":2026,\"MES\":2},{\"MONTO\":1800.0000,\"ANIO\":2026,\"MES\":3}]", report.Sales(Start, Date));
                Assert.Equal("{\"MONTO\":3200.000000}", report.SalesProd(Start, Date));
                Assert.Equal("{\"CUENTA\":4}", report.SalesNumber(Start, Date));
            }
        }

        [Fact]
        public void Collections()
        {
            using (ReportProcess report = Report())
            {
                // TotPaymentCxC's 1000 is the sum of the Payments rows below, 250 + 600 + 100 +
                // 50. TotPaymentsCxC takes a month and a year instead, and month 3 gives that
                // month's 600.
                Assert.Equal("{\"TOTALPAGOSCxC\":1000.0000}", report.TotPaymentCxC(Start, Date));
                Assert.Equal("{\"TOTALPAGOSCxC\":600.0000}", report.TotPaymentsCxC(3, 2026));
                Assert.Equal("[{\"MONTO\":250.0000,\"ANIO\":2026,\"MES\":2},{\"MONTO\":600.0000,\"ANIO\":2026,\"MES\":3},{\"MONTO\":100.0000,\"ANIO\":2026,\"MES\":4},{\"MONTO\":50.0000,\"ANIO\":2026,\"MES\":5}]",
                    report.Payments(Start, Date));
            }
        }

        [Fact]
        public void PurchasesOfTheLastMonths()
        {
            // La compra de prueba es de hace dos meses, con un renglón de 400 y otro de 200.
            DateTime month = DateTime.Today.AddMonths(-2);
            // The purchase in the data is relative to today, so the expected year and month come
            // from DateTime.Today rather than being fixed.
            using (ReportProcess report = Report())
            using (DataContext other = new DataContext(m_ConnectionString))
            {
                // PurchasesProdD gives one row per product, 400 then 200; PurchaseLastMonths below
                // adds them into one month total, 400 + 200 = 600.
                Assert.Equal("[{\"MONTO\":400.0000,\"ANIO\":" + month.Year + ",\"MES\":" + month.Month + ",\"PRODUCTO\":\"Producto Uno\"}," +
                    "{\"MONTO\":200.0000,\"ANIO\":" + month.Year + ",\"MES\":" + month.Month + ",\"PRODUCTO\":\"Producto Tres\"}]", report.PurchasesProdD());
                // Otra sesión con su propia tabla de resultado abierta.
                other.BeginChanges();
                // A ## temp table is global to all sessions, so creating ##RESULT inside an open
                // transaction checks that PurchaseLastMonths still answers while another session
                // holds that name.
                other.Update("CREATE TABLE ##RESULT (MES INT)");
                Assert.Contains("{\"MES\":" + month.Month + ",\"ANIO\":" + month.Year + ",\"MONTO\":600.000}", report.PurchaseLastMonths());
                // Rolling back drops ##RESULT, so no later test sees it.
                other.CancelChanges();
            }
        }

        [Fact]
        public void Banks()
        {
            using (ReportProcess report = Report())
            {
                // SALDOS 9000 equals the CashBanks total on the next line.
                Assert.Equal("{\"SALDOS\":9000.0000,\"DEBITOS\":200.0000,\"CREDITOS\":800.0000}", report.BalanceBanks(Date));
                Assert.Equal("{\"EFECTIVOBANCOS\":9000.0000}", report.CashBanks());
                // For BAN01, DISPONIBLE works out as 5000 + 200 - 500 = 4700 from SALDOACT and the
                // two pending columns.
                Assert.StartsWith("[{\"CODBANC\":\"BAN01\",\"DESCRIPCION\":\"Banco Uno\",\"TDC\":0,\"SALDOACT\":5000.0000,\"DEBITOS_DIF\":200.0000,\"CREDITOS_DIF\":500.0000,\"DISPONIBLE\":4700.0000,\"SALDOC1\":4800.0000}",
                    report.BalanceDBanks(Date, "BS"));
                // Money leaving the bank, such as the cheque paid to PRV01, shows a negative
                // MONTO.
                Assert.Contains("\"TIPOPGO\":\"CHEQUE\",\"DESCPGO\":\"Pago PRV01\",\"DCTOPGO\":\"C0101\",\"MONTO\":-200.0000}", report.ExplorationBanks("BAN01", Date));
            }
        }

        [Fact]
        public void DebitAndCreditNotes()
        {
            using (ReportProcess report = Report())
            {
                // The 200 and 50 match TOTALND and TOTALNC of the procedural GeneralSales report;
                // CreditNotesD lists the single credit note behind the 50.
                Assert.Equal("{\"NOTASDEB\":200.0000,\"NOTASCRE\":50.0000}", report.DebitCreditNotes(Start, Date));
                Assert.Equal("[{\"CODCLIE\":\"CLI01\",\"DOCUMENT\":\"Nota de credito descuento\",\"ESLIBROI\":0,\"FECHA\":\"2026-05-20\",\"NUMEROD\":\"NC001\",\"TIPOCXC\":\"31\",\"AFECTAVTA\":1,\"MONTO\":50.0000,\"MONTONETO\":50.0000}]",
                    report.CreditNotesD(Start, Date));
            }
        }

        [Fact]
        public void TaxBooksAndWithholdings()
        {
            using (ReportProcess report = Report())
            {
                // A purchase return carries SIGNO -1 and a negative IVA, -16 on a base of 100,
                // while MONTO stays positive.
                Assert.EndsWith("{\"ORDEN\":\"CO0003\",\"DESCRIPCION\":\"Proveedor Uno\",\"FECHA\":\"2026-04-05\",\"SIGNO\":-1,\"MONTO\":100.0000,\"IVA\":-16.0000}]", report.PurchasesIVA(Start, Date));
                Assert.StartsWith("[{\"FACTURA\":\"FA0001\",\"CODCLIE\":\"CLI01\",\"DESCRIP\":\"Comercial Andes\",\"FECHA\":\"2026-01-15\",\"MONTO\":1000.0000,\"IVA\":160.0000}", report.SalesIVA(Start, Date));
                // These two withholdings, 60 + 24, make up the 84 of RETIVAVENTA.
                Assert.Equal("[{\"DOCUMENTO\":\"FA0002\",\"DESCRIPCION\":\"Distribuidora Sol\",\"FECHA\":\"2026-02-10\",\"RETENCION\":60.0000}," +
                    "{\"DOCUMENTO\":\"Retencion IVA A0002\",\"DESCRIPCION\":\"Comercial Andes\",\"FECHA\":\"2026-06-05\",\"RETENCION\":24.0000}]", report.WithholdingIVASalesD(Start, Date));
            }
        }

        [Fact]
        public void Inventory()
        {
            using (ReportProcess report = Report())
            {
                Assert.Equal("{\"INVEENSER\":600.000000,\"INVEACTUAL\":5955.000000}", report.InventoryFixtures());
                Assert.Equal("{\"DESCARGOS\":100.0000}", report.TotReleases(Start, Date));
                // The two discharges add up to 75 + 25 = 100, the TotReleases total; a discharge
                // with no operation shows OPERACION as an empty string.
                Assert.Equal("[{\"DOCUMENTO\":\"DS0001\",\"FECHA\":\"2026-02-05\",\"USO\":\"Consumo interno\",\"OPERACION\":\"OP01\",\"DESCARGOS\":75.0000}," +
                    "{\"DOCUMENTO\":\"DS0002\",\"FECHA\":\"2026-04-22\",\"USO\":\"Muestras\",\"OPERACION\":\"\",\"DESCARGOS\":25.0000}]", report.DischargeInventoryD(Start, Date));
            }
        }

        [Fact]
        public void ServiceFeesAndCommissions()
        {
            using (ReportProcess report = Report())
            {
                Assert.Equal("{\"COMISIONSERV\":15.0000}", report.ServiceFees(Start, Date));
                // FS0001, con dos renglones de servicio, cuenta su comisión una vez.
                Assert.Equal("{\"COMISIONSERV\":10.0000}", report.ServiceFees("2025-12-01", "2025-12-31"));
                // TOTAL is COMICOB plus COMIVTA, 10 + 70 = 80; each ComsnSellersD row adds its own
                // two amounts the same way, 0 + 20 for FA0001.
                Assert.Equal("{\"COMICOB\":10.000,\"COMIVTA\":70.000,\"TOTAL\":80.000}", report.ComsnSellers(Start, Date));
                Assert.StartsWith("[{\"NUMEROD\":\"FA0001\",\"FECHA\":\"2026-01-15\",\"DESCRIPCION\":\"Comercial Andes\",\"MTOCOMICOB\":0.0000,\"MTOCOMIVTA\":20.0000,\"TOTAL\":20.0000}", report.ComsnSellersD(Start, Date));
            }
        }
    }
}
