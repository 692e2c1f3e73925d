// Stand-in for Microsoft SQL Server (test and development only, not the product): runs T-SQL batches on SQLite.
// This file: a session (one client connection, one SQLite connection) and the T-SQL interpreter: variables,
// control flow, cursors, transactions, procedures and functions, error semantics (@@ERROR, batch abort).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal sealed class Var
    {
        public TT Type; public object? Value;
        public Var(TT type, object? value) { Type = type; Value = value; }
    }

    /// <summary>Variables of a batch, procedure or function call, and where its output goes.</summary>
    internal sealed class Frame
    {
        public readonly Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
        public readonly IResultSink Sink;
        public Frame(IResultSink sink) { Sink = sink; }
    }

    internal sealed class Session : ISession
    {
        internal readonly SqliteEngine Engine;
        readonly SqliteConnection conn;
        readonly Dictionary<string, TableDef> temps = new(StringComparer.OrdinalIgnoreCase);
        readonly HashSet<string> globalTemps = new(StringComparer.OrdinalIgnoreCase); // ## tables this session created
        readonly Dictionary<string, Cursor> cursors = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<TSqlFragment, Compiled> cache = new(ReferenceEqualityComparer.Instance);
        int tranCount;
        long fetchStatus = -1, lastError, rowCount;

        sealed class Cursor
        {
            public SelectStatement Select; public List<object?[]>? Rows; public List<OutCol> Cols = new(); public int Pos;
            public Cursor(SelectStatement select) { Select = select; }
        }

        /// <summary>Ends the batch (scope = only the current procedure) after a batch-aborting error.</summary>
        sealed class Abort : Exception { public readonly bool Scope; public Abort(bool scope) { Scope = scope; } }
        sealed class ReturnSignal : Exception
        {
            public readonly object? Value; public readonly TT Type;
            public ReturnSignal(object? value, TT type) { Value = value; Type = type; }
        }

        /// <summary>Inside a function: an error ends the function and fails the calling statement.</summary>
        sealed class ThrowSink : IResultSink
        {
            public void ResultSet(ResultSet rs) { }
            public void RowCount(long count) { }
            public void Error(SqlError error) => throw error;
        }

        string? now; // GETDATE() of the running statement: one value per statement, as in SQL Server

        public Session(SqliteEngine engine)
        {
            Engine = engine;
            conn = engine.Connect();
            conn.CreateFunction("tsql_getdate", (object?[] _) => (object?)(now ??= Conv.Fmt(DateTime.Now)), false);
        }

        internal TableDef? FindTable(string name) =>
            name.StartsWith("#") && !name.StartsWith("##") ? temps.TryGetValue(name, out var t) ? t : null : Engine.FindTable(name);

        // ---------------------------------------------------------------- ISession

        public void Execute(string sql, IReadOnlyList<Param> parameters, IResultSink sink)
        {
            ClearCache();
            try
            {
                var parser = new TSql100Parser(true);
                var frag = parser.Parse(new StringReader(sql), out var errors);
                // Every parse error is reported as number 102 with the parser's own message. SQL
                // Server also uses other numbers, such as 156 for a syntax error near a keyword.
                if (errors.Count > 0) throw new SqlError(102, errors[0].Message) { Line = errors[0].Line };
                var frame = new Frame(sink);
                foreach (var p in parameters)
                {
                    var t = Types.FromParam(p);
                    frame.Vars["@" + p.Name.TrimStart('@')] = new Var(t, Conv.FromClr(p.Value));
                }
                foreach (var batch in ((TSqlScript)frag).Batches) RunBatch(batch.Statements, frame);
            }
            catch (Abort) { }
            catch (ReturnSignal) { }
            catch (SqlError e) { sink.Error(e); }
            catch (SqliteException e) { sink.Error(Map(e, null)); }
            catch (Exception e) when (e is not OutOfMemoryException) { sink.Error(new SqlError(50000, "Stand-in engine failure: " + e.Message)); }
            finally { ClearCache(); }
        }

        /// <summary>
        /// BEGIN IMMEDIATE takes SQLite's write lock at once. While one session holds a
        /// transaction, another session's BEGIN TRANSACTION blocks or fails as busy. SQL Server's
        /// BEGIN TRANSACTION takes no locks by itself.
        /// </summary>
        public void BeginTransaction() { if (tranCount == 0) Exec("BEGIN IMMEDIATE"); tranCount++; }
        public void Commit() { SyncTran(); if (tranCount == 1) Exec("COMMIT"); if (tranCount > 0) tranCount--; }
        public void Rollback() { SyncTran(); if (tranCount > 0) Exec("ROLLBACK"); tranCount = 0; }
        public bool InTransaction { get { SyncTran(); return tranCount > 0; } }

        public void Reset()
        {
            Rollback();
            foreach (var t in temps.Keys.ToList()) Exec($"DROP TABLE IF EXISTS temp.{Translator.Q(t)}");
            temps.Clear(); cursors.Clear(); ClearCache();
            fetchStatus = -1; lastError = 0; rowCount = 0;
        }

        public void Dispose()
        {
            ClearCache();
            foreach (var t in globalTemps)
                try { if (Engine.FindTable(t) != null) { Exec($"DROP TABLE IF EXISTS {Translator.Q(t)}"); Engine.DropTable(t); } }
                catch (SqliteException) { }
            conn.Dispose();
        }

        /// <summary>SQLite may end a transaction by itself (e.g. after some I/O errors): follow it.</summary>
        void SyncTran() { if (tranCount > 0 && SQLitePCL.raw.sqlite3_get_autocommit(conn.Handle) != 0) tranCount = 0; }

        void Exec(string sql)
        {
            using var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }

        void ClearCache()
        {
            foreach (var c in cache.Values) c.Cmd?.Dispose();
            cache.Clear();
        }

        // ---------------------------------------------------------------- batches

        sealed class VarWalker : TSqlFragmentVisitor
        {
            public readonly List<DeclareVariableElement> Decls = new();
            public readonly List<VariableReference> Refs = new();
            public override void Visit(DeclareVariableElement node) { Decls.Add(node); }
            public override void Visit(VariableReference node) { Refs.Add(node); }
        }

        /// <summary>Variables are batch-scoped in T-SQL: declare them all (NULL) before running; an undeclared one
        /// (including a parameter the client did not send) is a compile error that fails the whole batch.</summary>
        static void Declare(IEnumerable<TSqlFragment> nodes, Frame f)
        {
            var w = new VarWalker();
            foreach (var n in nodes)
                if (n is not (CreateProcedureStatement or CreateFunctionStatement)) n.Accept(w);
            foreach (var d in w.Decls)
                if (d.DataType != null && !f.Vars.ContainsKey(d.VariableName.Value))
                    f.Vars[d.VariableName.Value] = new Var(Types.FromDataType(d.DataType, 1), null);
            foreach (var r in w.Refs)
                if (!f.Vars.ContainsKey(r.Name)) throw new SqlError(137, $"Must declare the scalar variable \"{r.Name}\".") { Line = r.StartLine };
        }

        void RunBatch(IList<TSqlStatement> stmts, Frame f)
        {
            Declare(stmts, f);
            Precompile(stmts, f);
            RunList(stmts, f);
        }

        static readonly HashSet<int> CompileErrors = new() { 104, 108, 109, 110, 116, 120, 121, 141, 155, 195, 205, 207, 209, 4104, 4121, 8117, 1038 };

        /// <summary>Compile errors (unknown column, ...) fail the whole batch before it runs; statements on tables
        /// that do not exist yet are compiled when they run (deferred name resolution).</summary>
        void Precompile(IEnumerable<TSqlStatement> list, Frame f)
        {
            void Try(TSqlStatement st, Action a)
            {
                try { a(); }
                catch (SqlError e) when (CompileErrors.Contains(e.Number))
                {
                    if (e.Line <= 1) e.Line = st.StartLine;
                    f.Sink.Error(e);
                    throw new Abort(false);
                }
                catch (Exception e) when (e is not Abort) { } // reported when the statement runs
            }
            foreach (var st in list)
            {
                switch (st)
                {
                    case BeginEndBlockStatement b: Precompile(b.StatementList.Statements, f); break;
                    case IfStatement i:
                        Try(i, () => Get(i.Predicate, f, t => t.Cond(i.Predicate)));
                        Precompile(i.ElseStatement != null ? new[] { i.ThenStatement, i.ElseStatement } : new[] { i.ThenStatement }, f);
                        break;
                    case WhileStatement w:
                        Try(w, () => Get(w.Predicate, f, t => t.Cond(w.Predicate)));
                        Precompile(new[] { w.Statement }, f);
                        break;
                    case SelectStatement or InsertStatement or UpdateStatement or DeleteStatement or SetVariableStatement:
                        Try(st, () => Compile(st, f));
                        break;
                }
            }
        }

        Compiled Get(TSqlFragment key, Frame f, Func<Translator, Compiled> make)
        {
            if (cache.TryGetValue(key, out var c)) return c;
            c = make(new Translator(this, f, new Compiled()));
            cache[key] = c;
            return c;
        }

        Compiled Compile(TSqlStatement st, Frame f) => st switch
        {
            SelectStatement s => Get(s, f, t => t.Select(s)),
            InsertStatement s => Get(s, f, t => t.Insert(s)),
            UpdateStatement s => Get(s, f, t => t.Update(s)),
            DeleteStatement s => Get(s, f, t => t.Delete(s)),
            SetVariableStatement s => Get(s, f, t => t.SetVar(s)),
            _ => throw new SqlError(50000, $"Stand-in: cannot compile {st.GetType().Name}.")
        };

        void RunList(IList<TSqlStatement> list, Frame f)
        {
            foreach (var st in list) Run(st, f);
        }

        void Run(TSqlStatement st, Frame f)
        {
            switch (st)
            {
                case BeginEndBlockStatement b: RunList(b.StatementList.Statements, f); return;
                case IfStatement i:
                    {
                        var c = Test(i, i.Predicate, f);
                        if (c == true) Run(i.ThenStatement, f);
                        else if (c == false && i.ElseStatement != null) Run(i.ElseStatement, f);
                        return;
                    }
                case WhileStatement w:
                    for (int n = 0; Test(w, w.Predicate, f) == true; n++)
                    {
                        // After ten million passes the loop is stopped with an error here. SQL
                        // Server puts no such limit on WHILE.
                        if (n > 10_000_000) throw new SqlError(50000, "Stand-in: WHILE loop runs too long.");
                        Run(w.Statement, f);
                    }
                    return;
                case ReturnStatement r:
                    if (r.Expression == null) throw new ReturnSignal(null, TT.Int);
                    var rc = Get(r, f, t => t.Scalar(r.Expression));
                    throw new ReturnSignal(Scalar(rc, f), rc.Cols[0].Type);
            }
            now = null;
            try { Simple(st, f); lastError = 0; }
            catch (SqliteException e) { Fail(st, f, Map(e, st)); }
            catch (SqlError e) { Fail(st, f, e); }
        }

        bool? Test(TSqlStatement st, BooleanExpression pred, Frame f)
        {
            now = null;
            try
            {
                var c = Get(pred, f, t => t.Cond(pred));
                bool r = Convert.ToInt64(Scalar(c, f)) != 0;
                lastError = 0;
                return r;
            }
            catch (SqliteException e) { Fail(st, f, Map(e, st)); }
            catch (SqlError e) { Fail(st, f, e); }
            return null;
        }

        /// <summary>A run-time error: reported, @@ERROR set; the batch goes on unless the error aborts it.</summary>
        void Fail(TSqlStatement st, Frame f, SqlError e)
        {
            if (e.Line <= 1) e.Line = st.StartLine;
            lastError = e.Number;
            f.Sink.Error(e);
            if (e.Number is 241 or 242 or 245 or 8114 or 137 or 102) throw new Abort(false);
            if (e.Number is 207 or 208 or 209 or 4104 or 195 or 4121 or 116 or 205 or 8117) throw new Abort(true);
        }

        SqlError Map(SqliteException e, TSqlStatement? st)
        {
            string m = e.Message;
            int a = m.IndexOf('\''), b = m.LastIndexOf('\'');
            string inner = a >= 0 && b > a ? m.Substring(a + 1, b - a - 1) : m;
            int p = inner.IndexOf(EngineFunctions.ErrPrefix, StringComparison.Ordinal);
            if (p >= 0)
            {
                var parts = inner.Substring(p + EngineFunctions.ErrPrefix.Length).Split(':', 2);
                return new SqlError(int.Parse(parts[0]), parts[1]);
            }
            // Any unique violation is reported as a PRIMARY KEY violation. SQL Server names UNIQUE
            // KEY constraints as such and uses error 2601 for unique indexes.
            if (inner.StartsWith("UNIQUE constraint failed: ") || inner.StartsWith("PRIMARY KEY"))
            {
                string t = inner.Substring(inner.IndexOf(':') + 1).Trim().Split('.')[0];
                return new SqlError(2627, $"Violation of PRIMARY KEY constraint '{FindTable(t)?.PkName ?? "PK_" + t}'. Cannot insert duplicate key in object 'dbo.{t}'.") { Class = 14 };
            }
            if (inner.StartsWith("NOT NULL constraint failed: "))
            {
                var tc = inner.Substring(28).Trim().Split('.');
                string verb = st is UpdateStatement ? "UPDATE" : "INSERT";
                return new SqlError(515, $"Cannot insert the value NULL into column '{tc.Last()}', table 'StandIn.dbo.{tc[0]}'; column does not allow nulls. {verb} fails.");
            }
            if (inner.StartsWith("no such table: ")) return new SqlError(208, $"Invalid object name '{inner.Substring(15)}'.");
            if (inner.StartsWith("no such column: ")) return new SqlError(207, $"Invalid column name '{inner.Substring(16).Split('.').Last()}'.");
            if (inner.Contains("already exists")) return new SqlError(2714, $"There is already an object named '{inner.Split(' ').Skip(1).FirstOrDefault()?.Trim('"')}' in the database.");
            if (e.SqliteErrorCode is 5 or 6) return new SqlError(1222, "Lock request time out period exceeded.");
            return new SqlError(50000, "Stand-in (SQLite): " + inner);
        }

        // ---------------------------------------------------------------- running compiled statements

        SqliteCommand Prepare(Compiled c, Frame f)
        {
            if (c.Cmd == null)
            {
                c.Cmd = conn.CreateCommand();
                c.Cmd.CommandText = c.Sql;
                foreach (var b in c.Binds) c.Cmd.Parameters.Add(new SqliteParameter(b.Param, DBNull.Value));
                foreach (var p in c.Pre) c.Cmd.Parameters.Add(new SqliteParameter(p.Param, DBNull.Value));
            }
            foreach (var b in c.Binds) Set(c.Cmd.Parameters[b.Param], GetVar(f, b.Var));
            foreach (var p in c.Pre) Set(c.Cmd.Parameters[p.Param], CallPre(c, p, f));
            return c.Cmd;
        }

        static void Set(SqliteParameter p, object? v) { p.ResetSqliteType(); p.Value = v ?? DBNull.Value; }

        object? GetVar(Frame f, string name)
        {
            // Only these four @@ names give a value here; any other @@ name read through this
            // method gives NULL. SQL Server returns real values for names such as @@IDENTITY or
            // @@SPID.
            if (name.StartsWith("@@"))
                return name switch
                {
                    "@@fetch_status" => fetchStatus, "@@error" => lastError, "@@rowcount" => rowCount, "@@trancount" => (long)tranCount, _ => null
                };
            return f.Vars.TryGetValue(name, out var v) ? v.Value : throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
        }

        List<object?[]> Rows(Compiled c, Frame f)
        {
            var cmd = Prepare(c, f);
            var list = new List<object?[]>();
            using var r = cmd.ExecuteReader();
            int n = r.FieldCount;
            while (r.Read())
            {
                var row = new object?[n];
                for (int i = 0; i < n; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                list.Add(row);
            }
            return list;
        }

        object? Scalar(Compiled c, Frame f)
        {
            if (c.IsConst) return c.ConstVal;
            var rows = Rows(c, f);
            return rows.Count > 0 ? rows[0][0] : null;
        }

        long NonQuery(Compiled c, Frame f) => Prepare(c, f).ExecuteNonQuery();

        void Assign(Frame f, string name, object? value, TT from)
        {
            if (!f.Vars.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
            v.Value = Conv.Convert(value, from.K, from.S, v.Type, 0, false);
        }

        // ---------------------------------------------------------------- statements

        void Simple(TSqlStatement st, Frame f)
        {
            switch (st)
            {
                case DeclareVariableStatement d:
                    foreach (var el in d.Declarations)
                        if (el.Value != null)
                        {
                            var c = Get(el, f, t => t.Scalar(el.Value));
                            Assign(f, el.VariableName.Value, Scalar(c, f), c.Cols[0].Type);
                        }
                    break;
                case SetVariableStatement sv:
                    {
                        var c = Compile(sv, f);
                        Assign(f, sv.Variable.Name, Scalar(c, f), c.Cols[0].Type);
                        rowCount = 1;
                        break;
                    }
                case SelectStatement sel: Select(sel, f); break;
                case InsertStatement or UpdateStatement or DeleteStatement:
                    {
                        var c = Compile(st, f);
                        long n = NonQuery(c, f);
                        rowCount = n;
                        if (c.IdentSync != null)
                        {
                            var def = FindTable(c.IdentSync);
                            using var cmd = conn.CreateCommand();
                            cmd.CommandText = $"SELECT max({Translator.Q(def!.Identity!)}) FROM {Translator.Q(def.Name)}";
                            if (cmd.ExecuteScalar() is long max) Engine.SyncIdentity(def.Name, max);
                        }
                        f.Sink.RowCount(n);
                        break;
                    }
                case DeclareCursorStatement dc:
                    if (cursors.ContainsKey(dc.Name.Value)) throw new SqlError(16915, $"A cursor with the name '{dc.Name.Value}' already exists.");
                    cursors[dc.Name.Value] = new Cursor(dc.CursorDefinition.Select);
                    break;
                case OpenCursorStatement o:
                    {
                        var cur = Cur(o.Cursor);
                        if (cur.Rows != null) throw new SqlError(16905, "The cursor is already open.");
                        // The options of DECLARE CURSOR are never read, and OPEN reads every row
                        // at once. FETCH therefore never sees later changes to the tables, as with
                        // a STATIC cursor, while a SQL Server cursor declared without STATIC or
                        // INSENSITIVE can see them.
                        var c = Get(cur.Select, f, t => t.Select(cur.Select));
                        cur.Rows = Rows(c, f); cur.Cols = c.Cols; cur.Pos = -1;
                        break;
                    }
                case FetchCursorStatement fe:
                    {
                        var cur = Cur(fe.Cursor);
                        if (cur.Rows == null) throw new SqlError(16917, "Cursor is not open.");
                        if (fe.FetchType != null && fe.FetchType.Orientation is not (FetchOrientation.Next or FetchOrientation.None)) throw new SqlError(50000, "Stand-in: only FETCH NEXT is supported.");
                        if (fe.IntoVariables.Count != cur.Cols.Count)
                            throw new SqlError(16924, "Cursorfetch: The number of variables declared in the INTO list must match that of selected columns.");
                        if (++cur.Pos < cur.Rows.Count)
                        {
                            for (int i = 0; i < cur.Cols.Count; i++) Assign(f, fe.IntoVariables[i].Name, cur.Rows[cur.Pos][i], cur.Cols[i].Type);
                            fetchStatus = 0;
                        }
                        else { cur.Pos = cur.Rows.Count; fetchStatus = -1; }
                        break;
                    }
                case CloseCursorStatement cl: Cur(cl.Cursor).Rows = null; break;
                case DeallocateCursorStatement da: Cur(da.Cursor); cursors.Remove(da.Cursor.Name.Value); break;
                case BeginTransactionStatement: BeginTransaction(); break;
                case CommitTransactionStatement:
                    SyncTran();
                    if (tranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    Commit();
                    break;
                // A savepoint name after ROLLBACK is not read, so this always rolls back the whole
                // transaction and sets the count to zero. SQL Server rolls back only to the
                // savepoint and leaves @@TRANCOUNT as it is, and SAVE TRANSACTION falls to the
                // unsupported default here.
                case RollbackTransactionStatement:
                    SyncTran();
                    if (tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    Rollback();
                    break;
                case ExecuteStatement ex: Execute(ex, f); break;
                case CreateTableStatement ct:
                    {
                        var (def, ddl, seed, incr) = new Translator(this, f, new Compiled()).CreateTable(ct);
                        if (FindTable(def.Name) != null) throw new SqlError(2714, $"There is already an object named '{def.Name}' in the database.");
                        Ddl(ddl);
                        AddTable(def);
                        if (def.Identity != null) Engine.RegisterIdentity(def.Name, seed, incr);
                        break;
                    }
                case DropTableStatement dt:
                    foreach (var o in dt.Objects)
                    {
                        var def = FindTable(o.BaseIdentifier.Value);
                        // A view named in DROP TABLE gets error 3701 here, while SQL Server
                        // reports 3705 and asks for DROP VIEW.
                        if (def == null || def.IsView)
                        {
                            if (dt.IsIfExists) continue;
                            throw new SqlError(3701, $"Cannot drop the table '{o.BaseIdentifier.Value}', because it does not exist or you do not have permission.");
                        }
                        Ddl($"DROP TABLE {(def.Temp ? "temp." : "")}{Translator.Q(def.Name)}");
                        if (def.Temp) temps.Remove(def.Name); else Engine.DropTable(def.Name);
                    }
                    break;
                case CreateViewStatement cv:
                    {
                        var (def, ddl) = new Translator(this, f, new Compiled()).CreateView(cv);
                        if (FindTable(def.Name) != null) throw new SqlError(2714, $"There is already an object named '{def.Name}' in the database.");
                        Ddl(ddl);
                        Engine.AddTable(def);
                        break;
                    }
                case ProcedureStatementBody pb: DefineRoutine(pb, f); break;
                case FunctionStatementBody fb: DefineRoutine(fb, f); break;
                // SET options are accepted and ignored. With SET NOCOUNT ON, row counts are still
                // reported. SET DATEFIRST does not change weekdays, and SET XACT_ABORT ON neither
                // aborts the batch nor rolls back on errors.
                case SetCommandStatement:
                case PredicateSetStatement:
                    break;
                default: throw new SqlError(50000, $"Stand-in: statement {st.GetType().Name} is not supported (line {st.StartLine}).");
            }
        }

        void AddTable(TableDef def)
        {
            // A # table created inside a procedure stays in temps after the procedure returns. It
            // lasts until DROP or Reset, while SQL Server drops it when the procedure ends.
            if (def.Temp) temps[def.Name] = def; else Engine.AddTable(def);
            if (def.Name.StartsWith("##")) globalTemps.Add(def.Name);
        }

        /// <summary>Runs DDL; compiled statements are dropped since table shapes may have changed.</summary>
        void Ddl(string sql) { ClearCache(); Exec(sql); }

        Cursor Cur(CursorId id) =>
            cursors.TryGetValue(id.Name.Value, out var c) ? c : throw new SqlError(16916, $"A cursor with the name '{id.Name.Value}' does not exist.");

        void Select(SelectStatement sel, Frame f)
        {
            var c = Compile(sel, f);
            switch (c.Kind)
            {
                case CKind.SelectInto:
                    {
                        var def = c.Into!;
                        if (FindTable(def.Name) != null) throw new SqlError(2714, $"There is already an object named '{def.Name}' in the database.");
                        var binds = c.Binds.Select(b => (b.Param, GetVar(f, b.Var))).ToList();
                        var pre = c.Pre.Select(p => (p.Param, CallPre(c, p, f))).ToList();
                        Ddl(c.IntoDdl!);
                        AddTable(def);
                        using var cmd = conn.CreateCommand();
                        cmd.CommandText = c.Sql;
                        foreach (var (p, v) in binds.Concat(pre)) cmd.Parameters.Add(new SqliteParameter(p, v ?? DBNull.Value));
                        long n = cmd.ExecuteNonQuery();
                        rowCount = n;
                        f.Sink.RowCount(n);
                        break;
                    }
                case CKind.Assign:
                    {
                        var rows = Rows(c, f);
                        foreach (var row in rows)
                            for (int i = 0; i < row.Length; i++) Assign(f, c.Assign![i], row[i], c.Cols[i].Type);
                        rowCount = rows.Count;
                        break;
                    }
                default:
                    {
                        var rows = Rows(c, f);
                        var rs = new ResultSet { Columns = c.Cols.Select(x => Types.ToColumn(x.Name, x.Type)).ToList() };
                        foreach (var row in rows) rs.Rows.Add(row.Select((v, i) => Conv.ToClr(v, c.Cols[i].Type)).ToArray());
                        rowCount = rows.Count;
                        f.Sink.ResultSet(rs);
                        break;
                    }
            }
        }

        // ---------------------------------------------------------------- procedures and functions

        void DefineRoutine(TSqlStatement st, Frame f)
        {
            var r = new RoutineDef();
            IList<ProcedureParameter> ps;
            if (st is ProcedureStatementBody pb)
            {
                r.Name = pb.ProcedureReference.Name.BaseIdentifier.Value;
                ps = pb.Parameters;
                r.Body = pb.StatementList?.Statements ?? throw new SqlError(50000, "Stand-in: procedure without a body.");
            }
            else
            {
                var fb = (FunctionStatementBody)st;
                r.Name = fb.Name.BaseIdentifier.Value; r.IsFunction = true; ps = fb.Parameters;
                if (fb.ReturnType is not ScalarFunctionReturnType rt) throw new SqlError(50000, "Stand-in: only scalar functions are supported.");
                r.Returns = Types.FromDataType(rt.DataType, 1);
                r.Body = fb.StatementList?.Statements ?? throw new SqlError(50000, "Stand-in: function without a body.");
            }
            foreach (var p in ps)
                r.Params.Add(new RoutineParam
                {
                    Name = p.VariableName.Value, Type = Types.FromDataType(p.DataType, 1), Default = p.Value,
                    Output = p.Modifier == ParameterModifier.Output
                });
            var check = new Frame(f.Sink);
            foreach (var p in r.Params) check.Vars[p.Name] = new Var(p.Type, null);
            Declare(r.Body, check);
            Engine.AddRoutine(r);
        }

        Frame Enter(RoutineDef r, IResultSink sink, Func<int, RoutineParam, (bool given, object? value, TT type)> arg)
        {
            var fr = new Frame(sink);
            for (int i = 0; i < r.Params.Count; i++)
            {
                var p = r.Params[i];
                var (given, value, type) = arg(i, p);
                if (!given)
                {
                    if (p.Default == null)
                        throw new SqlError(201, $"Procedure or function '{r.Name}' expects parameter '{p.Name}', which was not supplied.");
                    var dc = Get(p.Default, fr, t => t.Scalar(p.Default));
                    (value, type) = (Scalar(dc, fr), dc.Cols[0].Type);
                }
                fr.Vars[p.Name] = new Var(p.Type, Conv.Convert(value, type.K, type.S, p.Type, 0, false));
            }
            Declare(r.Body, fr);
            return fr;
        }

        void Execute(ExecuteStatement ex, Frame f)
        {
            var spec = ex.ExecuteSpecification;
            if (spec.ExecutableEntity is not ExecutableProcedureReference pr || pr.ProcedureReference.ProcedureReference == null)
                throw new SqlError(50000, "Stand-in: only EXEC procedure is supported.");
            string name = pr.ProcedureReference.ProcedureReference.Name.BaseIdentifier.Value;
            var r = Engine.FindRoutine(name);
            if (r == null || r.IsFunction) throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            var args = pr.Parameters;
            if (args.Count > r.Params.Count) throw new SqlError(8144, $"Procedure or function {name} has too many arguments specified.");
            var values = new List<object?>(); var types = new List<TT>();
            var exprs = args.Where(a => a.ParameterValue is not DefaultLiteral).Select(a => a.ParameterValue).ToList();
            if (exprs.Count > 0)
            {
                var c = Get(ex, f, t => t.Many(exprs));
                var row = Rows(c, f)[0];
                values.AddRange(row); types.AddRange(c.Cols.Select(x => x.Type));
            }
            var map = new Dictionary<string, (bool, object?, TT)>(StringComparer.OrdinalIgnoreCase);
            var outputs = new List<(string caller, string param)>();
            for (int i = 0, k = 0; i < args.Count; i++)
            {
                var a = args[i];
                string pname = a.Variable?.Name ?? r.Params[i].Name;
                if (!r.Params.Any(p => string.Equals(p.Name, pname, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlError(8145, $"{pname} is not a parameter for procedure {name}.");
                if (a.ParameterValue is DefaultLiteral) continue;
                map[pname] = (true, values[k], types[k]); k++;
                if (a.IsOutput && a.ParameterValue is VariableReference vr) outputs.Add((vr.Name, pname));
            }
            var fr = Enter(r, f.Sink, (i, p) => map.TryGetValue(p.Name, out var v) ? v : (false, null, TT.Null));
            object? rc = 0L; TT rcType = TT.Int;
            try { RunList(r.Body, fr); }
            catch (ReturnSignal rs) { if (rs.Value != null) (rc, rcType) = (rs.Value, rs.Type); }
            catch (Abort a) when (a.Scope) { }
            if (spec.Variable != null) Assign(f, spec.Variable.Name, rc, rcType);
            foreach (var (caller, param) in outputs)
            {
                var pv = fr.Vars[param];
                if (r.Params.First(p => string.Equals(p.Name, param, StringComparison.OrdinalIgnoreCase)).Output) Assign(f, caller, pv.Value, pv.Type);
            }
        }

        /// <summary>A scalar user function called inside a statement: evaluated before it, the result bound as a parameter.</summary>
        object? CallPre(Compiled c, PreCall p, Frame f)
        {
            using var cmd = conn.CreateCommand();
            // The arguments are evaluated once, without any FROM, so the function runs once per
            // statement and every row gets the same result. SQL Server calls a scalar function for
            // each row the statement touches.
            cmd.CommandText = "SELECT " + string.Join(", ", p.Args.Select(a => a.Sql));
            foreach (var b in c.Binds) cmd.Parameters.Add(new SqliteParameter(b.Param, GetVar(f, b.Var) ?? DBNull.Value));
            object?[] vals;
            using (var r = cmd.ExecuteReader())
            {
                r.Read();
                vals = Enumerable.Range(0, r.FieldCount).Select(i => r.IsDBNull(i) ? null : r.GetValue(i)).ToArray();
            }
            var fr = Enter(p.Fn, new ThrowSink(), (i, _) => (true, vals[i], p.Args[i].T));
            try { RunList(p.Fn.Body, fr); }
            catch (ReturnSignal rs) { return Conv.Convert(rs.Value, rs.Type.K, rs.Type.S, p.Fn.Returns!, 0, false); }
            return null;
        }
    }
}
