// Stand-in for Microsoft SQL Server (test and development only, not the product): runs T-SQL batches on SQLite.
// This file: the engine (one temporary SQLite database shared by all sessions), its catalog of tables, views,
// procedures and functions, and identity counters.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal sealed class ColDef
    {
        public string Name; public TT Type; public bool NotNull;
        public ColDef(string name, TT type, bool notNull = false) { Name = name; Type = type; NotNull = notNull; }
    }

    /// <summary>A table, temp table or view: declared column names and SQL Server types.</summary>
    internal sealed class TableDef
    {
        public string Name; public List<ColDef> Cols; public string? Identity; public string? PkName; public bool IsView;
        public bool Temp => Name.StartsWith("#") && !Name.StartsWith("##");
        public TableDef(string name, List<ColDef> cols) { Name = name; Cols = cols; }
        public ColDef? Col(string name) => Cols.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    internal sealed class RoutineParam
    {
        public string Name = ""; public TT Type = TT.Int; public ScalarExpression? Default; public bool Output;
    }

    /// <summary>A stored procedure or scalar function, kept as its parsed body and interpreted when called.</summary>
    internal sealed class RoutineDef
    {
        public string Name = ""; public bool IsFunction; public List<RoutineParam> Params = new();
        public IList<TSqlStatement> Body = new List<TSqlStatement>(); public TT? Returns;
    }

    public sealed class SqliteEngine : IEngine, IDisposable
    {
        readonly string path;
        readonly object gate = new();
        readonly Dictionary<string, TableDef> tables = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, RoutineDef> routines = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, long[]> idents = new(StringComparer.OrdinalIgnoreCase); // current, increment, used, seed
        bool disposed;

        public SqliteEngine()
        {
            path = Path.Combine(Path.GetTempPath(), "sqlserver-standin-" + Guid.NewGuid().ToString("N") + ".db");
            using (var c = Connect())
            {
                using var cmd = c.CreateCommand();
                // Only tables and views appear in this SYSOBJECTS, with just the NAME, TYPE and ID
                // columns, and ID is the SQLite rowid. In SQL Server, sysobjects also lists stored
                // procedures and functions (types such as P and FN) and has many more columns.
                // Procedures and functions here live only in the routines dictionary and never
                // show up in this view.
                cmd.CommandText = "PRAGMA journal_mode=WAL; CREATE VIEW SYSOBJECTS AS SELECT name AS NAME, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS TYPE, rowid AS ID " +
                                  "FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND name <> 'SYSOBJECTS'";
                cmd.ExecuteNonQuery();
            }
            AddTable(new TableDef("SYSOBJECTS", new List<ColDef> { new("NAME", TT.Str(128, true)), new("TYPE", new TT(K.Char, 2)), new("ID", TT.Int) }) { IsView = true });
            AppDomain.CurrentDomain.ProcessExit += (_, _) => Dispose();
        }

        public ISession OpenSession() => new Session(this);

        internal SqliteConnection Connect()
        {
            var c = new SqliteConnection("Data Source=" + path + ";Pooling=False");
            c.Open();
            EngineFunctions.Register(c, this);
            using var cmd = c.CreateCommand();
            cmd.CommandText = "PRAGMA busy_timeout=30000";
            cmd.ExecuteNonQuery();
            return c;
        }

        /// <summary>Runs a script split on lines that are just GO, each batch in one session; throws the first error.</summary>
        public void LoadScript(string tsql)
        {
            using var s = OpenSession();
            foreach (var batch in Regex.Split(tsql, @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (batch.Trim().Length == 0) continue;
                var sink = new FirstErrorSink();
                s.Execute(batch, Array.Empty<Param>(), sink);
                if (sink.First != null) throw sink.First;
            }
        }

        sealed class FirstErrorSink : IResultSink
        {
            public SqlError? First;
            public void ResultSet(ResultSet rs) { }
            public void RowCount(long count) { }
            public void Error(SqlError error) { First ??= error; }
        }

        public void Dispose()
        {
            lock (gate) { if (disposed) return; disposed = true; }
            foreach (var f in new[] { path, path + "-wal", path + "-shm", path + "-journal" })
                try { File.Delete(f); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        internal TableDef? FindTable(string name) { lock (gate) return tables.TryGetValue(name, out var t) ? t : null; }

        internal void AddTable(TableDef t)
        {
            lock (gate) tables[t.Name] = t;
        }

        internal void DropTable(string name) { lock (gate) { tables.Remove(name); idents.Remove(name); } }

        internal RoutineDef? FindRoutine(string name) { lock (gate) return routines.TryGetValue(name, out var r) ? r : null; }

        internal void AddRoutine(RoutineDef r)
        {
            lock (gate)
            {
                if (routines.ContainsKey(r.Name) || tables.ContainsKey(r.Name))
                    throw new SqlError(2714, $"There is already an object named '{r.Name}' in the database.");
                routines[r.Name] = r;
            }
        }


        internal void RegisterIdentity(string table, long seed, long incr) { lock (gate) idents[table] = new[] { seed, incr, 0, seed }; }

        /// <summary>The next identity value of a table (shared by all sessions, not rolled back, as in SQL Server).</summary>
        internal long NextIdentity(string table)
        {
            lock (gate)
            {
                if (!idents.TryGetValue(table, out var s)) idents[table] = s = new long[] { 1, 1, 0, 1 };
                if (s[2] != 0) s[0] += s[1]; else s[2] = 1;
                return s[0];
            }
        }

        internal object? IdentCurrent(string table)
        {
            lock (gate) return idents.TryGetValue(table.Replace("[", "").Replace("]", "").Split('.').Last(), out var s) ? s[0] : null;
        }

        /// <summary>After an insert with explicit identity values (SET IDENTITY_INSERT): the counter follows the maximum.</summary>
        internal void SyncIdentity(string table, long max)
        {
            lock (gate)
            {
                if (!idents.TryGetValue(table, out var s)) return;
                if (s[2] == 0 || max > s[0]) { s[0] = Math.Max(s[2] == 0 ? max : s[0], max); s[2] = 1; }
            }
        }
    }
}
