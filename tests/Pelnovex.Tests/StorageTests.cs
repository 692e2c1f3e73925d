/*
 * Checks the DataContext rules that every job relies on, against a database shared through the
 * Database class fixture. Find gives an empty row when nothing matches, and Select returns every
 * row with its values typed by the server. BeginChanges then SaveChanges commits, while
 * CancelChanges rolls back. A failed statement raises a DbException that carries its SQL. Each
 * test opens its own DataContext from the fixture's connection string and disposes it at the end.
 * The tests depend on seeded SACLIE rows.
 */
using System.Collections.Generic;
using Pelnovex.Web.Storage;
using Xunit;

namespace Pelnovex.Tests
{
    /// <summary>
    /// Las reglas de la capa de datos (003) en las que descansan todos los jobs.
    /// </summary>
    public class StorageTests : IClassFixture<Database>
    {
        private readonly string m_ConnectionString;

        public StorageTests(Database database)
        {
            // xUnit builds one Database for the whole class and hands it to each test's
            // constructor, so all tests read and write the same data.
            m_ConnectionString = database.ConnectionString;
        }

        [Fact]
        public void FindWithoutRowsGivesAnEmptyRow()
        {
            // The parameter is named without the @ that the SQL uses, and a code that matches no
            // row gives an empty row rather than an error.
            using (DataContext context = new DataContext(m_ConnectionString))
                Assert.Empty(context.Find("SELECT CODCLIE FROM SACLIE WHERE CODCLIE = @codclie", new DataParam("codclie", "NOEXISTE")));
        }

        [Fact]
        public void SelectReadsEveryRowWithTheServerTypes()
        {
            using (DataContext context = new DataContext(m_ConnectionString))
            {
                List<DataRow> rows = context.Select("SELECT CODCLIE, SALDO, DIASCRED FROM SACLIE WHERE SALDO > @saldo ORDER BY CODCLIE", new DataParam("saldo", 0m));

                Assert.Equal(new[] { "CLI01", "CLI02" }, rows.ConvertAll(r => (string)r["CODCLIE"]));
                // The decimal keeps the server's four-place scale, so it prints as 2000.0000
                // rather than 2000.
                Assert.Equal("2000.0000", ((decimal)rows[0]["SALDO"]).ToString(System.Globalization.CultureInfo.InvariantCulture));
                // An int column stays an int and is not widened to another numeric type.
                Assert.IsType<int>(rows[0]["DIASCRED"]);
            }
        }

        [Fact]
        public void SaveChangesKeepsAnUpdateAndCancelChangesDropsIt()
        {
            const string update = "UPDATE SACLIE SET DESCRIP = @descrip WHERE CODCLIE = 'CLI04'";
            const string read = "SELECT DESCRIP FROM SACLIE WHERE CODCLIE = 'CLI04'";
            using (DataContext context = new DataContext(m_ConnectionString))
            {
                Assert.True(context.BeginChanges());
                context.Update(update, new DataParam("descrip", "Guardado"));
                Assert.True(context.SaveChanges());
                Assert.Equal("Guardado", context.Find(read)["DESCRIP"]);

                Assert.True(context.BeginChanges());
                context.Update(update, new DataParam("descrip", "Descartado"));
                // Rolls back the pending update, so the read below still sees the value committed
                // above, which stays in the shared database after the test.
                context.CancelChanges();
                Assert.Equal("Guardado", context.Find(read)["DESCRIP"]);
            }
        }

        [Fact]
        public void AFailedStatementThrowsDbExceptionWithItsCommand()
        {
            using (DataContext context = new DataContext(m_ConnectionString))
            {
                DbException error = Assert.Throws<DbException>(() => context.Select("SELECT NOEXISTE FROM SACLIE"));
                // The exception keeps the exact SQL text that failed, and its message includes the
                // server's error.
                Assert.Equal("SELECT NOEXISTE FROM SACLIE", error.Command);
                Assert.Contains("Invalid column name 'NOEXISTE'", error.Message);
            }
        }
    }
}
