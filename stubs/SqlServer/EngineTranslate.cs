// Stand-in for Microsoft SQL Server (test and development only, not the product): runs T-SQL batches on SQLite.
// This file: translation of T-SQL statements and expressions (ScriptDom AST) into SQLite SQL, with the
// SQL Server type of every expression and result column.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>A translated expression: SQLite text, SQL Server type, and its value when it is a constant.</summary>
    internal readonly struct X
    {
        public readonly string Sql; public readonly TT T; public readonly bool Const; public readonly object? Val;
        public X(string sql, TT t, bool isConst = false, object? val = null) { Sql = sql; T = t; Const = isConst; Val = val; }
    }

    internal sealed class OutCol
    {
        public string Name; public TT Type; public string Sql;
        public OutCol(string name, TT type, string sql) { Name = name; Type = type; Sql = sql; }
    }

    internal sealed class Src
    {
        public string Alias; public List<ColDef> Cols;
        public Src(string alias, List<ColDef> cols) { Alias = alias; Cols = cols; }
    }

    internal sealed class Scope
    {
        public Scope? Parent; public List<Src> Srcs = new();
        public Scope(Scope? parent) { Parent = parent; }
    }

    internal enum CKind { Query, Assign, Scalar, NonQuery, SelectInto }

    internal sealed class PreCall
    {
        public string Param = ""; public RoutineDef Fn = new(); public List<X> Args = new();
    }

    /// <summary>A statement ready to run: SQLite text, result columns, variables to bind.</summary>
    internal sealed class Compiled
    {
        public CKind Kind;
        public string Sql = "";
        public List<OutCol> Cols = new();
        public List<(string Var, string Param)> Binds = new();
        public List<PreCall> Pre = new();
        public List<string>? Assign;
        public TableDef? Into; public string? IntoDdl;
        public string? IdentSync;
        public bool IsConst; public object? ConstVal;
        public SqliteCommand? Cmd;
    }

    internal sealed class QOut
    {
        public List<OutCol> Cols = new(); public string Sql = ""; public List<string>? Assign;
    }

    sealed class Spec
    {
        public List<OutCol> Cols = new(); public string Distinct = "", Tail = "", Order = ""; public List<string>? Assign;
        public string Assemble(bool positional) =>
            "SELECT " + Distinct + string.Join(", ", Cols.Select((c, i) => c.Sql + Translator.As(positional ? "__c" + i : c.Name))) + Tail + Order;
    }

    internal sealed class Translator
    {
        readonly Session s; readonly Frame f; readonly Compiled c;
        static readonly StringComparer Ci = StringComparer.OrdinalIgnoreCase;

        public Translator(Session session, Frame frame, Compiled compiled) { s = session; f = frame; c = compiled; }

        public static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
        public static string As(string name) => name.Length == 0 ? "" : " AS " + Q(name);
        static SqlError Unsupported(TSqlFragment n) => new(50000, $"Stand-in: {n.GetType().Name} is not supported (line {n.StartLine}).");
        static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        // ---------------------------------------------------------------- statements

        public Compiled Select(SelectStatement st)
        {
            // A WITH clause (common table expressions or XML namespaces) is rejected with error
            // 50000 in this stub, unlike SQL Server, which accepts CTEs ahead of a SELECT.
            if (st.WithCtesAndXmlNamespaces != null) throw Unsupported(st.WithCtesAndXmlNamespaces);
            var q = Query(st.QueryExpression, null, false);
            if (st.Into != null)
            {
                string name = st.Into.BaseIdentifier.Value;
                if (q.Cols.Any(x => x.Name.Length == 0))
                    throw new SqlError(1038, "An object or column name is missing or empty. For SELECT INTO statements, verify each column has a name.");
                var def = new TableDef(name, q.Cols.Select(x => new ColDef(x.Name, x.Type)).ToList());
                c.Kind = CKind.SelectInto; c.Into = def; c.IntoDdl = Ddl(def, new List<string>(), null);
                c.Sql = $"INSERT INTO {Q(name)} SELECT * FROM ({q.Sql})";
            }
            else { c.Kind = q.Assign != null ? CKind.Assign : CKind.Query; c.Assign = q.Assign; c.Sql = q.Sql; }
            c.Cols = q.Cols;
            return c;
        }

        public Compiled Scalar(ScalarExpression e)
        {
            var x = E(e, null);
            c.Kind = CKind.Scalar; c.Sql = "SELECT " + x.Sql; c.Cols = new List<OutCol> { new("", x.T, x.Sql) };
            if (x.Const && c.Pre.Count == 0) { c.IsConst = true; c.ConstVal = x.Val; }
            return c;
        }

        /// <summary>SET @v op= expr, as the value to assign.</summary>
        public Compiled SetVar(SetVariableStatement sv)
        {
            if (sv.Expression == null) throw Unsupported(sv);
            if (sv.AssignmentKind == AssignmentKind.Equals) return Scalar(sv.Expression);
            var x = Compound(sv.AssignmentKind, new X(Param(sv.Variable.Name), VarType(sv.Variable.Name)), E(sv.Expression, null));
            c.Kind = CKind.Scalar; c.Sql = "SELECT " + x.Sql; c.Cols = new List<OutCol> { new("", x.T, x.Sql) };
            return c;
        }

        public Compiled Many(IList<ScalarExpression> list)
        {
            var xs = list.Select(e => E(e, null)).ToList();
            c.Kind = CKind.Query; c.Sql = "SELECT " + string.Join(", ", xs.Select(x => x.Sql));
            c.Cols = xs.Select(x => new OutCol("", x.T, x.Sql)).ToList();
            return c;
        }

        public Compiled Cond(BooleanExpression b)
        {
            c.Kind = CKind.Scalar; c.Sql = $"SELECT CASE WHEN {B(b, null)} THEN 1 ELSE 0 END"; c.Cols = new List<OutCol> { new("", TT.Int, "") };
            return c;
        }

        TableDef Table(SchemaObjectName n)
        {
            // Only the last part of the name is looked up, so dbo.T and sales.T find the same
            // table in this stub, while SQL Server keeps tables in different schemas apart.
            string name = n.BaseIdentifier.Value;
            return s.FindTable(name) ?? throw new SqlError(208, $"Invalid object name '{name}'.");
        }

        public Compiled Insert(InsertStatement st)
        {
            var sp = st.InsertSpecification;
            if (sp.Target is not NamedTableReference nt) throw Unsupported(sp.Target);
            var def = Table(nt.SchemaObject);
            var cols = sp.Columns.Count > 0
                ? sp.Columns.Select(cr => def.Col(cr.MultiPartIdentifier.Identifiers[^1].Value) ?? throw new SqlError(207, $"Invalid column name '{cr.MultiPartIdentifier.Identifiers[^1].Value}'.")).ToList()
                : def.Cols.Where(x => def.Identity == null || !Eq(x.Name, def.Identity)).ToList();
            bool explicitIdent = def.Identity != null && cols.Any(x => Eq(x.Name, def.Identity));
            if (explicitIdent) c.IdentSync = def.Name;
            bool addIdent = def.Identity != null && !explicitIdent;
            string names = string.Join(", ", cols.Select(x => Q(x.Name))) + (addIdent ? (cols.Count > 0 ? ", " : "") + Q(def.Identity!) : "");
            string ident = addIdent ? (cols.Count > 0 ? ", " : "") + $"tsql_ident({Conv.Literal(def.Name)})" : "";
            c.Kind = CKind.NonQuery;
            switch (sp.InsertSource)
            {
                case ValuesInsertSource v when v.IsDefaultValues:
                    c.Sql = addIdent ? $"INSERT INTO {Q(def.Name)} ({Q(def.Identity!)}) VALUES (tsql_ident({Conv.Literal(def.Name)}))" : $"INSERT INTO {Q(def.Name)} DEFAULT VALUES";
                    break;
                case ValuesInsertSource v:
                    var rows = v.RowValues.Select(r =>
                    {
                        if (r.ColumnValues.Count != cols.Count)
                            throw r.ColumnValues.Count > cols.Count
                                ? new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.")
                                : new SqlError(109, "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                        return "(" + string.Join(", ", r.ColumnValues.Select((e, i) => Implicit(E(e, null), cols[i].Type, true).Sql)) + ident + ")";
                    });
                    c.Sql = $"INSERT INTO {Q(def.Name)} ({names}) VALUES {string.Join(", ", rows)}";
                    break;
                case SelectInsertSource si:
                    var q = Query(si.Select, null, true);
                    if (q.Cols.Count != cols.Count)
                        throw q.Cols.Count > cols.Count
                            ? new SqlError(121, "The select list for the INSERT statement contains more items than the insert list. The number of SELECT values must match the number of INSERT columns.")
                            : new SqlError(120, "The select list for the INSERT statement contains fewer items than the insert list. The number of SELECT values must match the number of INSERT columns.");
                    var sel = string.Join(", ", cols.Select((cd, i) => Implicit(new X(Q("__c" + i), q.Cols[i].Type), cd.Type, true).Sql));
                    c.Sql = $"INSERT INTO {Q(def.Name)} ({names}) SELECT {sel}{ident} FROM ({q.Sql})";
                    break;
                default: throw Unsupported(sp.InsertSource);
            }
            return c;
        }

        public Compiled Update(UpdateStatement st)
        {
            var sp = st.UpdateSpecification;
            // UPDATE with a FROM clause or with TOP raises error 50000 here; SQL Server accepts
            // both, joining other tables into the update or limiting the rows changed.
            if (sp.Target is not NamedTableReference nt || sp.FromClause != null || sp.TopRowFilter != null) throw Unsupported(sp);
            var def = Table(nt.SchemaObject);
            string alias = nt.Alias?.Value ?? def.Name;
            var sc = new Scope(null); sc.Srcs.Add(new Src(alias, def.Cols));
            var sets = sp.SetClauses.Select(cl =>
            {
                if (cl is not AssignmentSetClause a || a.Column == null || a.Variable != null) throw Unsupported(cl);
                string name = a.Column.MultiPartIdentifier.Identifiers[^1].Value;
                var cd = def.Col(name) ?? throw new SqlError(207, $"Invalid column name '{name}'.");
                var x = E(a.NewValue, sc);
                if (a.AssignmentKind != AssignmentKind.Equals) x = Compound(a.AssignmentKind, new X(Q(alias) + "." + Q(cd.Name), cd.Type), x);
                return $"{Q(cd.Name)} = {Implicit(x, cd.Type, true).Sql}";
            }).ToList();
            string where = sp.WhereClause != null ? " WHERE " + Where(sp.WhereClause, sc) : "";
            c.Kind = CKind.NonQuery; c.Sql = $"UPDATE {Q(def.Name)} AS {Q(alias)} SET {string.Join(", ", sets)}{where}";
            return c;
        }

        public Compiled Delete(DeleteStatement st)
        {
            var sp = st.DeleteSpecification;
            // DELETE with a FROM clause or with TOP raises error 50000 here, while SQL Server
            // accepts both forms.
            if (sp.Target is not NamedTableReference nt || sp.FromClause != null || sp.TopRowFilter != null) throw Unsupported(sp);
            var def = Table(nt.SchemaObject);
            string alias = nt.Alias?.Value ?? def.Name;
            var sc = new Scope(null); sc.Srcs.Add(new Src(alias, def.Cols));
            string where = sp.WhereClause != null ? " WHERE " + Where(sp.WhereClause, sc) : "";
            c.Kind = CKind.NonQuery; c.Sql = $"DELETE FROM {Q(def.Name)} AS {Q(alias)}{where}";
            return c;
        }

        string Where(WhereClause w, Scope sc) => w.SearchCondition != null ? B(w.SearchCondition, sc) : throw Unsupported(w);

        /// <summary>CREATE TABLE: the catalog entry, the SQLite DDL, and the identity seed and increment.</summary>
        public (TableDef def, string ddl, long seed, long incr) CreateTable(CreateTableStatement ct)
        {
            string name = ct.SchemaObjectName.BaseIdentifier.Value;
            var cols = new List<ColDef>(); var defaults = new Dictionary<string, string>(Ci); var extra = new List<string>();
            string? identity = null, pkName = null; long seed = 1, incr = 1;
            List<string>? pk = null;
            foreach (var cd in ct.Definition.ColumnDefinitions)
            {
                if (cd.DataType == null) throw Unsupported(cd);
                var col = new ColDef(cd.ColumnIdentifier.Value, Types.FromDataType(cd.DataType, 1));
                cols.Add(col);
                // Only NULL/NOT NULL, PRIMARY KEY and UNIQUE column constraints are kept. A CHECK
                // or FOREIGN KEY constraint is dropped without an error, so this stub never
                // enforces it, while SQL Server rejects rows that break it.
                foreach (var k in cd.Constraints)
                {
                    if (k is NullableConstraintDefinition n) col.NotNull = !n.Nullable;
                    else if (k is UniqueConstraintDefinition u)
                    {
                        // A non-key UNIQUE constraint becomes a SQLite UNIQUE clause, which lets
                        // any number of rows hold NULL in the column. SQL Server treats NULLs as
                        // equal for a unique constraint and allows only one.
                        if (u.IsPrimaryKey) { pk = new List<string> { col.Name }; pkName = u.ConstraintIdentifier?.Value; }
                        else extra.Add($"UNIQUE ({Q(col.Name)})");
                    }
                }
                if (cd.IdentityOptions != null)
                {
                    identity = col.Name; col.NotNull = true;
                    if (cd.IdentityOptions.IdentitySeed != null) seed = Convert.ToInt64(E(cd.IdentityOptions.IdentitySeed, null).Val, CultureInfo.InvariantCulture);
                    if (cd.IdentityOptions.IdentityIncrement != null) incr = Convert.ToInt64(E(cd.IdentityOptions.IdentityIncrement, null).Val, CultureInfo.InvariantCulture);
                }
                if (cd.DefaultConstraint != null) defaults[col.Name] = DefaultSql(cd.DefaultConstraint.Expression, col.Type);
            }
            // As with column constraints, a table-level CHECK or FOREIGN KEY constraint is skipped
            // here without an error and so is never enforced, unlike in SQL Server.
            foreach (var k in ct.Definition.TableConstraints)
            {
                if (k is UniqueConstraintDefinition u)
                {
                    var names = u.Columns.Select(x => x.Column.MultiPartIdentifier.Identifiers[^1].Value).ToList();
                    if (u.IsPrimaryKey) { pk = names; pkName = u.ConstraintIdentifier?.Value; }
                    else extra.Add($"UNIQUE ({string.Join(", ", names.Select(Q))})");
                }
                else if (k is DefaultConstraintDefinition d && d.Column != null)
                {
                    var col = cols.FirstOrDefault(x => Eq(x.Name, d.Column.Value)) ?? throw new SqlError(1752, $"Column '{d.Column.Value}' in table '{name}' is invalid for creating a default constraint.");
                    defaults[col.Name] = DefaultSql(d.Expression, col.Type);
                }
            }
            if (pk != null)
            {
                foreach (var n in pk) { var col = cols.FirstOrDefault(x => Eq(x.Name, n)) ?? throw new SqlError(1911, $"Column name '{n}' does not exist in the target table or view."); col.NotNull = true; }
                pkName ??= "PK__" + name;
                extra.Insert(0, $"CONSTRAINT {Q(pkName)} PRIMARY KEY ({string.Join(", ", pk.Select(Q))})");
            }
            var def = new TableDef(name, cols) { Identity = identity, PkName = pkName };
            return (def, Ddl(def, extra, defaults), seed, incr);
        }

        public static string Ddl(TableDef def, List<string> extra, Dictionary<string, string>? defaults)
        {
            var parts = def.Cols.Select(x =>
            {
                // Decimal columns get REAL affinity, so SQLite stores them as 8-byte
                // floating-point values with about 15 significant digits, unlike SQL Server's
                // exact decimal of up to 38 digits.
                string aff = x.Type.IsInt ? "INTEGER" : x.Type.K is K.Decimal or K.Float ? "REAL" : x.Type.IsDt ? "TEXT" : "TEXT COLLATE TSQL";
                string dflt = defaults != null && defaults.TryGetValue(x.Name, out var d) ? " DEFAULT " + d : "";
                return $"{Q(x.Name)} {aff}{(x.NotNull ? " NOT NULL" : "")}{dflt}";
            }).Concat(extra);
            return $"CREATE {(def.Temp ? "TEMP " : "")}TABLE {Q(def.Name)} ({string.Join(", ", parts)})";
        }

        string DefaultSql(ScalarExpression e, TT t)
        {
            while (e is ParenthesisExpression p) e = p.Expression;
            if (e is FunctionCall fc && fc.FunctionName.Value.ToUpperInvariant() is "GETDATE" or "SYSDATETIME" or "CURRENT_TIMESTAMP"
                || e is ParameterlessCall)
                return t.K == K.Date ? "(strftime('%Y-%m-%d 00:00:00.000','now','localtime'))" : "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))";
            var x = E(e, null);
            // A default that is neither a constant nor the current date, such as NEWID(), is
            // refused with error 50000 here; SQL Server accepts such expressions as defaults.
            if (!x.Const) throw new SqlError(50000, $"Stand-in: only constant and GETDATE() defaults are supported (line {e.StartLine}).");
            return "(" + Conv.Literal(Conv.Convert(x.Val, x.T.K, x.T.S, t, 0, false)) + ")";
        }

        public (TableDef def, string ddl) CreateView(CreateViewStatement cv)
        {
            string name = cv.SchemaObjectName.BaseIdentifier.Value;
            var q = Query(cv.SelectStatement.QueryExpression, null, false);
            if (c.Binds.Count > 0 || c.Pre.Count > 0) throw new SqlError(50000, "Stand-in: a view cannot use variables.");
            var names = cv.Columns.Count > 0 ? cv.Columns.Select(x => x.Value).ToList() : q.Cols.Select(x => x.Name).ToList();
            var def = new TableDef(name, q.Cols.Select((x, i) => new ColDef(names[i], x.Type)).ToList()) { IsView = true };
            string cols = cv.Columns.Count > 0 ? "(" + string.Join(", ", names.Select(Q)) + ")" : "";
            return (def, $"CREATE VIEW {Q(name)}{cols} AS {q.Sql}");
        }

        // ---------------------------------------------------------------- queries

        public QOut Query(QueryExpression qe, Scope? outer, bool positional)
        {
            switch (qe)
            {
                case QueryParenthesisExpression p: return Query(p.QueryExpression, outer, positional);
                case QuerySpecification qs:
                    var sp = SpecOf(qs, outer);
                    return new QOut { Cols = sp.Cols, Assign = sp.Assign, Sql = sp.Assemble(positional) };
                case BinaryQueryExpression bq: return CompoundQuery(bq, outer, positional);
                default: throw Unsupported(qe);
            }
        }

        Spec SpecOf(QuerySpecification qs, Scope? outer)
        {
            // A FOR clause (such as FOR XML) and OFFSET … FETCH paging are rejected with error
            // 50000 in this stub, though SQL Server supports both.
            if (qs.ForClause != null || qs.OffsetClause != null) throw Unsupported(qs);
            var sc = new Scope(outer);
            var sp = new Spec();
            if (qs.FromClause != null) sp.Tail = " FROM " + string.Join(", ", qs.FromClause.TableReferences.Select(t => From(t, sc)));
            foreach (var el in qs.SelectElements)
            {
                switch (el)
                {
                    case SelectStarExpression st:
                        var srcs = sc.Srcs;
                        if (st.Qualifier != null)
                        {
                            string qn = st.Qualifier.Identifiers[^1].Value;
                            srcs = sc.Srcs.Where(x => Eq(x.Alias, qn)).ToList();
                            if (srcs.Count == 0) throw new SqlError(4104, $"The multi-part identifier \"{string.Join(".", st.Qualifier.Identifiers.Select(i => i.Value))}\" could not be bound.");
                        }
                        if (srcs.Count == 0) throw new SqlError(263, "Must specify table to select from.");
                        foreach (var src in srcs)
                            foreach (var col in src.Cols) sp.Cols.Add(new OutCol(col.Name, col.Type, Q(src.Alias) + "." + Q(col.Name)));
                        break;
                    case SelectScalarExpression ss:
                        var x = E(ss.Expression, sc);
                        string name = ss.ColumnName?.Value ?? (ss.Expression is ColumnReferenceExpression cr ? cr.MultiPartIdentifier.Identifiers[^1].Value : "");
                        sp.Cols.Add(new OutCol(name, x.T, x.Sql));
                        break;
                    case SelectSetVariable sv:
                        var v = E(sv.Expression, sc);
                        if (sv.AssignmentKind != AssignmentKind.Equals) v = Compound(sv.AssignmentKind, new X(Param(sv.Variable.Name), VarType(sv.Variable.Name)), v);
                        (sp.Assign ??= new List<string>()).Add(sv.Variable.Name);
                        sp.Cols.Add(new OutCol("", v.T, v.Sql));
                        break;
                    default: throw Unsupported(el);
                }
            }
            if (sp.Assign != null && sp.Assign.Count != sp.Cols.Count)
                throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            if (qs.WhereClause != null) sp.Tail += " WHERE " + Where(qs.WhereClause, sc);
            if (qs.GroupByClause != null)
            {
                // GROUP BY … WITH ROLLUP or WITH CUBE is rejected in this stub, while SQL Server
                // adds the subtotal rows.
                if (qs.GroupByClause.GroupByOption != GroupByOption.None) throw Unsupported(qs.GroupByClause);
                sp.Tail += " GROUP BY " + string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g =>
                {
                    // Only plain expressions can be grouped on here; ROLLUP(), CUBE() and GROUPING
                    // SETS raise error 50000, unlike in SQL Server.
                    if (g is not ExpressionGroupingSpecification eg) throw Unsupported(g);
                    var x = E(eg.Expression, sc);
                    return x.T.IsStr ? x.Sql + " COLLATE TSQL" : x.Sql;
                }));
            }
            if (qs.HavingClause != null) sp.Tail += " HAVING " + B(qs.HavingClause.SearchCondition, sc);
            if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sp.Distinct = "DISTINCT ";
            if (qs.OrderByClause != null) sp.Order = OrderBy(qs.OrderByClause, sc, sp.Cols, false);
            if (qs.TopRowFilter != null)
            {
                // TOP … PERCENT and TOP … WITH TIES are rejected here, though SQL Server supports
                // both.
                if (qs.TopRowFilter.Percent || qs.TopRowFilter.WithTies) throw Unsupported(qs.TopRowFilter);
                sp.Order += " LIMIT " + E(qs.TopRowFilter.Expression, sc).Sql;
            }
            return sp;
        }

        string OrderBy(OrderByClause ob, Scope? sc, List<OutCol> cols, bool compound)
        {
            return " ORDER BY " + string.Join(", ", ob.OrderByElements.Select(el =>
            {
                string sql; TT t;
                int idx = el.Expression is ColumnReferenceExpression cr && (cr.MultiPartIdentifier.Identifiers.Count == 1 || compound)
                    ? cols.FindIndex(x => Eq(x.Name, cr.MultiPartIdentifier.Identifiers[^1].Value)) : -1;
                if (idx >= 0) { sql = (idx + 1).ToString(CultureInfo.InvariantCulture); t = cols[idx].Type; }
                else if (el.Expression is IntegerLiteral il)
                {
                    int i = int.Parse(il.Value, CultureInfo.InvariantCulture) - 1;
                    if (i < 0 || i >= cols.Count) throw new SqlError(108, $"The ORDER BY position number {il.Value} is out of range of the number of items in the select list.");
                    sql = il.Value; t = cols[i].Type;
                }
                else if (compound) throw new SqlError(104, "ORDER BY items must appear in the select list if the statement contains a UNION, INTERSECT or EXCEPT operator.");
                else { var x = E(el.Expression, sc); sql = x.Sql; t = x.T; }
                if (t.IsStr && !compound) sql += " COLLATE TSQL"; // compound: the first member's columns carry the collation
                return el.SortOrder == SortOrder.Descending ? sql + " DESC" : sql;
            }));
        }

        QOut CompoundQuery(BinaryQueryExpression top, Scope? outer, bool positional)
        {
            var members = new List<Spec>(); var ops = new List<string>();
            void Add(QueryExpression q, bool left)
            {
                if (left && q is BinaryQueryExpression b && b.OrderByClause == null)
                {
                    Add(b.FirstQueryExpression, true); ops.Add(Op(b)); Add(b.SecondQueryExpression, false);
                    return;
                }
                var inner = q;
                while (inner is QueryParenthesisExpression p) inner = p.QueryExpression;
                if (inner is QuerySpecification qs && qs.OrderByClause == null && qs.TopRowFilter == null) { members.Add(SpecOf(qs, outer)); return; }
                var sub = Query(inner, outer, true);
                string w = "__w" + members.Count;
                members.Add(new Spec { Cols = sub.Cols.Select((x, i) => new OutCol(x.Name, x.Type, Q(w) + "." + Q("__c" + i))).ToList(), Tail = $" FROM ({sub.Sql}) AS {Q(w)}" });
            }
            Add(top.FirstQueryExpression, true); ops.Add(Op(top)); Add(top.SecondQueryExpression, false);
            int n = members[0].Cols.Count;
            if (members.Any(m => m.Cols.Count != n))
                throw new SqlError(205, "All queries combined using a UNION, INTERSECT or EXCEPT operator must have an equal number of expressions in their target lists.");
            if (members.Any(m => m.Assign != null)) throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
            var types = Enumerable.Range(0, n).Select(i => members.Select(m => m.Cols[i].Type).Aggregate(Types.Unify)).ToList();
            for (int j = 0; j < members.Count; j++)
                for (int i = 0; i < n; i++)
                {
                    var col = members[j].Cols[i];
                    string sql = Mismatch(col.Type, types[i]) ? Cvt(new X(col.Sql, col.Type), types[i]).Sql : col.Sql;
                    if (j == 0 && types[i].IsStr) sql += " COLLATE TSQL";
                    members[j].Cols[i] = new OutCol(col.Name, col.Type, sql);
                }
            var cols = members[0].Cols.Select((x, i) => new OutCol(x.Name, types[i], Q(x.Name))).ToList();
            string text = members[0].Assemble(positional);
            for (int j = 1; j < members.Count; j++) text += " " + ops[j - 1] + " " + members[j].Assemble(false);
            if (top.OrderByClause != null) text += OrderBy(top.OrderByClause, null, cols, true);
            return new QOut { Cols = cols, Sql = text };
        }

        static string Op(BinaryQueryExpression b) => b.BinaryQueryExpressionType switch
        {
            BinaryQueryExpressionType.Union => b.All ? "UNION ALL" : "UNION",
            BinaryQueryExpressionType.Except => "EXCEPT",
            _ => "INTERSECT"
        };

        string From(TableReference t, Scope sc)
        {
            switch (t)
            {
                case NamedTableReference n:
                    {
                        var def = Table(n.SchemaObject);
                        string alias = n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value;
                        sc.Srcs.Add(new Src(alias, def.Cols));
                        return $"{Q(def.Name)} AS {Q(alias)}";
                    }
                case QueryDerivedTable d:
                    {
                        bool renamed = d.Columns.Count > 0;
                        var q = Query(d.QueryExpression, sc.Parent, renamed);
                        var cols = q.Cols.Select((x, i) => new ColDef(renamed ? (i < d.Columns.Count ? d.Columns[i].Value : "__c" + i) : x.Name, x.Type)).ToList();
                        string sql = renamed ? $"SELECT {string.Join(", ", cols.Select((x, i) => Q("__c" + i) + As(x.Name)))} FROM ({q.Sql})" : q.Sql;
                        sc.Srcs.Add(new Src(d.Alias.Value, cols));
                        return $"({sql}) AS {Q(d.Alias.Value)}";
                    }
                case QualifiedJoin j:
                    {
                        string l = From(j.FirstTableReference, sc), r = From(j.SecondTableReference, sc);
                        string jt = j.QualifiedJoinType switch
                        {
                            QualifiedJoinType.Inner => "JOIN", QualifiedJoinType.LeftOuter => "LEFT JOIN",
                            QualifiedJoinType.RightOuter => "RIGHT JOIN", _ => "FULL JOIN"
                        };
                        return $"{l} {jt} {r} ON {B(j.SearchCondition, sc)}";
                    }
                case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                    return $"{From(u.FirstTableReference, sc)} CROSS JOIN {From(u.SecondTableReference, sc)}";
                case JoinParenthesisTableReference jp: return "(" + From(jp.Join, sc) + ")";
                // CROSS APPLY, OUTER APPLY, PIVOT, table-valued functions and other table sources
                // reach this branch and raise error 50000, while SQL Server accepts them.
                default: throw Unsupported(t);
            }
        }

        // ---------------------------------------------------------------- expressions

        public string Param(string var)
        {
            string key = var.ToLowerInvariant();
            foreach (var b in c.Binds) if (b.Var == key) return b.Param;
            string p = "$p" + c.Binds.Count;
            c.Binds.Add((key, p));
            return p;
        }

        TT VarType(string name)
        {
            // Only these five @@ globals are known. Others that SQL Server provides, such as
            // @@SPID or @@VERSION, raise error 195 in this stub.
            if (name.StartsWith("@@"))
                return name.ToUpperInvariant() switch
                {
                    "@@FETCH_STATUS" or "@@ERROR" or "@@ROWCOUNT" or "@@TRANCOUNT" => TT.Int,
                    "@@IDENTITY" => TT.Dec(38, 0),
                    _ => throw new SqlError(195, $"'{name}' is not a recognized global variable.")
                };
            return f.Vars.TryGetValue(name, out var v) ? v.Type : throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
        }

        X Cvt(X x, TT to, int style = 0, bool strict = false)
        {
            if (x.Const)
            {
                try { var v = Conv.Convert(x.Val, x.T.K, x.T.S, to, style, strict); return new X(Conv.Literal(v), to, true, v); }
                catch (SqlError) { }
            }
            return new X($"tsql_cvt({x.Sql}, {(int)x.T.K}, {x.T.S}, {(int)to.K}, {to.Len}, {to.P}, {to.S}, {style}, {(strict ? 1 : 0)})", to);
        }

        X Implicit(X x, TT to, bool strict = false) => Types.NeedsCvt(x.T, to, strict) ? Cvt(x, to, 0, strict) : new X(x.Sql, x.T.K == K.Null ? to : x.T, x.Const, x.Val);

        /// <summary>True when a value must be converted to join a CASE/UNION/COALESCE of type 'to'.</summary>
        static bool Mismatch(TT from, TT to) => from.K != K.Null && (from.IsStr != to.IsStr || from.IsDt != to.IsDt || to.IsInt && from.K is K.Decimal or K.Float);

        X Coerce(X x, TT to) => Mismatch(x.T, to) ? Cvt(x, to) : x;

        static TT NumTarget(TT t) => t.K is K.Decimal or K.Float ? TT.Float : t.K == K.Null ? TT.Int : t;

        public X E(ScalarExpression e, Scope? sc)
        {
            switch (e)
            {
                case IntegerLiteral il:
                    // An integer literal outside the int range is typed bigint here. SQL Server
                    // types such a literal as numeric with scale 0, which changes the result type
                    // of arithmetic done on it.
                    if (long.TryParse(il.Value, NumberStyles.None, CultureInfo.InvariantCulture, out var l))
                        return new X(il.Value, l >= int.MinValue && l <= int.MaxValue ? new TT(K.Int, 0, Math.Max(1, il.Value.TrimStart('0').Length)) : TT.BigInt, true, l);
                    return Numeric(il.Value);
                case NumericLiteral nl: return Numeric(nl.Value);
                case RealLiteral rl: { double d = double.Parse(rl.Value, CultureInfo.InvariantCulture); return new X(Conv.Literal(d), TT.Float, true, d); }
                case StringLiteral sl: return new X(Conv.Literal(sl.Value), TT.Str(Math.Max(1, sl.Value.Length), sl.IsNational), true, sl.Value);
                case NullLiteral: return new X("NULL", TT.Null, true, null);
                case VariableReference vr: return new X(Param(vr.Name), VarType(vr.Name));
                case GlobalVariableExpression g: return new X(Param(g.Name), VarType(g.Name));
                case ColumnReferenceExpression cr: return Column(cr, sc);
                case ParenthesisExpression pe: { var x = E(pe.Expression, sc); return new X("(" + x.Sql + ")", x.T, x.Const, x.Val); }
                case UnaryExpression ue:
                    {
                        var x = E(ue.Expression, sc);
                        if (ue.UnaryExpressionType == UnaryExpressionType.Positive) return x;
                        if (ue.UnaryExpressionType == UnaryExpressionType.BitwiseNot) return new X($"(~{x.Sql})", x.T);
                        if (x.Const && x.Val is long lv) return new X(Conv.Literal(-lv), x.T, true, -lv);
                        if (x.Const && x.Val is double dv) return new X(Conv.Literal(-dv), x.T, true, -dv);
                        return new X($"(-{x.Sql})", x.T.K is K.Bit or K.TinyInt ? TT.Int : x.T);
                    }
                case BinaryExpression be: return Arith(be.BinaryExpressionType, E(be.FirstExpression, sc), E(be.SecondExpression, sc));
                case FunctionCall fc: return Func(fc, sc);
                case LeftFunctionCall lf:
                    {
                        var x = Str(E(lf.Parameters[0], sc));
                        return new X($"tsql_substring({x.Sql}, 1, {E(lf.Parameters[1], sc).Sql})", x.T);
                    }
                case RightFunctionCall rf:
                    {
                        var x = Str(E(rf.Parameters[0], sc));
                        return new X($"tsql_right({x.Sql}, {E(rf.Parameters[1], sc).Sql})", x.T);
                    }
                case CastCall cc: return Explicit(E(cc.Parameter, sc), Types.FromDataType(cc.DataType, 30), 0);
                case ConvertCall cv:
                    {
                        int style = 0;
                        if (cv.Style != null)
                        {
                            var st = E(cv.Style, sc);
                            if (!st.Const) throw Unsupported(cv.Style);
                            style = Convert.ToInt32(st.Val, CultureInfo.InvariantCulture);
                        }
                        return Explicit(E(cv.Parameter, sc), Types.FromDataType(cv.DataType, 30), style);
                    }
                case SearchedCaseExpression sce:
                    return Case(sce.WhenClauses.Select(w => (B(w.WhenExpression, sc), E(w.ThenExpression, sc))).ToList(),
                        sce.ElseExpression != null ? E(sce.ElseExpression, sc) : null);
                case SimpleCaseExpression sim:
                    {
                        var input = E(sim.InputExpression, sc);
                        return Case(sim.WhenClauses.Select(w => (Compare(input, E(w.WhenExpression, sc), "="), E(w.ThenExpression, sc))).ToList(),
                            sim.ElseExpression != null ? E(sim.ElseExpression, sc) : null);
                    }
                case CoalesceExpression ce:
                    {
                        var xs = ce.Expressions.Select(x => E(x, sc)).ToList();
                        var t = xs.Select(x => x.T).Aggregate(Types.Unify);
                        return new X("coalesce(" + string.Join(", ", xs.Select(x => Coerce(x, t).Sql)) + (xs.Count == 1 ? ", NULL" : "") + ")", t);
                    }
                case NullIfExpression ni:
                    {
                        var a = E(ni.FirstExpression, sc); var b = Coerce(E(ni.SecondExpression, sc), a.T);
                        return new X($"nullif({a.Sql}, {b.Sql})", a.T);
                    }
                case ScalarSubquery sq:
                    {
                        var q = Query(sq.QueryExpression, sc, false);
                        if (q.Cols.Count != 1) throw new SqlError(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
                        // This becomes a SQLite scalar subquery, which takes the first row when
                        // there are several. SQL Server raises error 512 when a subquery used as
                        // an expression returns more than one row.
                        return new X("(" + q.Sql + ")", q.Cols[0].Type);
                    }
                case ParameterlessCall pc when pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp:
                    return new X("tsql_getdate()", TT.DateTime);
                default: throw Unsupported(e);
            }
        }

        static X Numeric(string v)
        {
            int dot = v.IndexOf('.');
            int scale = dot < 0 ? 0 : v.Length - dot - 1;
            int digits = v.Count(char.IsDigit);
            double d = double.Parse(v, CultureInfo.InvariantCulture);
            return new X(Conv.Literal(d), TT.Dec(Math.Max(digits, scale), scale), true, d);
        }

        X Str(X x) => x.T.IsStr ? x : Cvt(x, TT.Str(30));

        X Column(ColumnReferenceExpression cr, Scope? sc)
        {
            if (cr.ColumnType != ColumnType.Regular || cr.MultiPartIdentifier == null) throw Unsupported(cr);
            var ids = cr.MultiPartIdentifier.Identifiers;
            string name = ids[^1].Value;
            string? qual = ids.Count > 1 ? ids[^2].Value : null;
            for (var s2 = sc; s2 != null; s2 = s2.Parent)
            {
                if (qual != null)
                {
                    var src = s2.Srcs.FirstOrDefault(x => Eq(x.Alias, qual));
                    if (src == null) continue;
                    var col = src.Cols.FirstOrDefault(x => Eq(x.Name, name)) ?? throw new SqlError(207, $"Invalid column name '{name}'.");
                    return new X(Q(src.Alias) + "." + Q(col.Name), col.Type);
                }
                Src? found = null; ColDef? fc = null;
                foreach (var src in s2.Srcs)
                {
                    var col = src.Cols.FirstOrDefault(x => Eq(x.Name, name));
                    if (col == null) continue;
                    if (found != null) throw new SqlError(209, $"Ambiguous column name '{name}'.");
                    found = src; fc = col;
                }
                if (found != null) return new X(Q(found.Alias) + "." + Q(fc!.Name), fc.Type);
            }
            if (qual != null) throw new SqlError(4104, $"The multi-part identifier \"{string.Join(".", ids.Select(i => i.Value))}\" could not be bound.");
            throw new SqlError(207, $"Invalid column name '{name}'.");
        }

        X Compound(AssignmentKind k, X target, X value)
        {
            var op = k switch
            {
                AssignmentKind.AddEquals => BinaryExpressionType.Add, AssignmentKind.SubtractEquals => BinaryExpressionType.Subtract,
                AssignmentKind.MultiplyEquals => BinaryExpressionType.Multiply, AssignmentKind.DivideEquals => BinaryExpressionType.Divide,
                AssignmentKind.ModEquals => BinaryExpressionType.Modulo, _ => throw new SqlError(50000, $"Stand-in: assignment {k} is not supported.")
            };
            return Arith(op, target, value);
        }

        X Arith(BinaryExpressionType op, X a, X b)
        {
            string Bad() => $"Operand data type {(a.T.IsDt ? a.T : b.T).Name} is invalid for {op.ToString().ToLowerInvariant()} operator.";
            if (a.T.IsDt || b.T.IsDt)
            {
                if (op == BinaryExpressionType.Add && !(a.T.IsDt && b.T.IsDt))
                {
                    var (d, n) = a.T.IsDt ? (a, b) : (b, a);
                    if (n.T.IsStr) n = Cvt(n, TT.DateTime);
                    return new X($"tsql_dtadd({d.Sql}, {n.Sql})", d.T.K == K.Date ? TT.DateTime : d.T);
                }
                if (op == BinaryExpressionType.Subtract && a.T.IsDt)
                {
                    if (b.T.IsDt || b.T.IsStr) return new X($"tsql_dtsub({a.Sql}, {b.Sql})", TT.DateTime);
                    return new X($"tsql_dtadd({a.Sql}, -({b.Sql}))", a.T.K == K.Date ? TT.DateTime : a.T);
                }
                throw new SqlError(8117, Bad());
            }
            if (a.T.IsStr && b.T.IsStr)
            {
                if (op != BinaryExpressionType.Add) throw new SqlError(8117, $"Operand data type {a.T.Name} is invalid for {op.ToString().ToLowerInvariant()} operator.");
                int len = a.T.Len < 0 || b.T.Len < 0 ? -1 : Math.Min(8000, a.T.Len + b.T.Len);
                return new X($"({a.Sql} || {b.Sql})", new TT(a.T.IsUnicode || b.T.IsUnicode ? K.NVarChar : K.VarChar, len));
            }
            if (a.T.IsStr && b.T.K != K.Null) a = Cvt(a, NumTarget(b.T));
            if (b.T.IsStr && a.T.K != K.Null) b = Cvt(b, NumTarget(a.T));
            var t = Types.Arith(op, a.T, b.T);
            string sql = op switch
            {
                BinaryExpressionType.Divide => $"tsql_div({a.Sql}, {b.Sql}, {(t.IsInt ? 1 : 0)})",
                BinaryExpressionType.Add => $"({a.Sql} + {b.Sql})",
                BinaryExpressionType.Subtract => $"({a.Sql} - {b.Sql})",
                BinaryExpressionType.Multiply => $"({a.Sql} * {b.Sql})",
                BinaryExpressionType.Modulo => $"({a.Sql} % {b.Sql})",
                BinaryExpressionType.BitwiseAnd => $"({a.Sql} & {b.Sql})",
                BinaryExpressionType.BitwiseOr => $"({a.Sql} | {b.Sql})",
                _ => throw new SqlError(50000, $"Stand-in: operator {op} is not supported.")
            };
            if (t.K == K.Decimal) sql = $"round({sql}, {t.S})";
            return new X(sql, t);
        }

        X Explicit(X x, TT to, int style)
        {
            if (x.T == to && style == 0) return x;
            return Cvt(x, to, style);
        }

        X Case(List<(string cond, X val)> whens, X? els)
        {
            var t = whens.Select(w => w.val.T).Aggregate(Types.Unify);
            if (els != null) t = Types.Unify(t, els.Value.T);
            string sql = "CASE " + string.Join(" ", whens.Select(w => $"WHEN {w.cond} THEN {Coerce(w.val, t).Sql}"))
                + (els != null ? " ELSE " + Coerce(els.Value, t).Sql : "") + " END";
            return new X(sql, t);
        }

        string PartOf(ScalarExpression e)
        {
            string p = e switch
            {
                IdentifierLiteral il => il.Value,
                ColumnReferenceExpression cr => cr.MultiPartIdentifier.Identifiers[^1].Value,
                StringLiteral sl => sl.Value,
                _ => throw Unsupported(e)
            };
            return EngineFunctions.Part(p) ?? throw new SqlError(155, $"'{p}' is not a recognized datepart option.");
        }

        string Over(string call, OverClause? o, Scope? sc)
        {
            if (o == null) return call;
            var parts = new List<string>();
            if (o.Partitions.Count > 0) parts.Add("PARTITION BY " + string.Join(", ", o.Partitions.Select(p => { var x = E(p, sc); return x.T.IsStr ? x.Sql + " COLLATE TSQL" : x.Sql; })));
            if (o.OrderByClause != null) parts.Add(OrderBy(o.OrderByClause, sc, new List<OutCol>(), false).Trim());
            return $"{call} OVER ({string.Join(" ", parts)})";
        }

        X Func(FunctionCall fc, Scope? sc)
        {
            string name = fc.FunctionName.Value.ToUpperInvariant();
            var ps = fc.Parameters;
            X P(int i) => i < ps.Count ? E(ps[i], sc) : throw new SqlError(174, $"The {name.ToLowerInvariant()} function requires more arguments.");
            string dist = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
            var routine = s.Engine.FindRoutine(fc.FunctionName.Value);
            if (fc.CallTarget != null || routine != null && routine.IsFunction) return Udf(fc, routine, sc);
            switch (name)
            {
                case "COUNT":
                case "COUNT_BIG":
                    {
                        string arg = ps.Count == 1 && ps[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard } ? "*" : dist + P(0).Sql;
                        return new X(Over($"count({arg})", fc.OverClause, sc), name == "COUNT" ? TT.Int : TT.BigInt);
                    }
                case "SUM":
                    {
                        var x = P(0);
                        if (x.T.IsStr || x.T.IsDt) throw new SqlError(8117, $"Operand data type {x.T.Name} is invalid for sum operator.");
                        var t = x.T.K switch { K.Decimal => TT.Dec(38, x.T.S), K.Float => TT.Float, K.BigInt => TT.BigInt, _ => TT.Int };
                        string sql = Over($"sum({dist}{x.Sql})", fc.OverClause, sc);
                        return new X(t.K == K.Decimal ? $"round({sql}, {t.S})" : sql, t);
                    }
                case "AVG":
                    {
                        var x = P(0);
                        if (x.T.IsStr || x.T.IsDt) throw new SqlError(8117, $"Operand data type {x.T.Name} is invalid for avg operator.");
                        string sql = Over($"avg({dist}{x.Sql})", fc.OverClause, sc);
                        if (x.T.K == K.Decimal) { int sc2 = Math.Max(6, x.T.S); return new X($"round({sql}, {sc2})", TT.Dec(38, sc2)); }
                        if (x.T.IsInt) return new X($"CAST({sql} AS INTEGER)", x.T.K == K.BigInt ? TT.BigInt : TT.Int);
                        return new X(sql, TT.Float);
                    }
                case "MIN":
                case "MAX":
                    { var x = P(0); return new X(Over($"{name.ToLowerInvariant()}({dist}{x.Sql})", fc.OverClause, sc), x.T); }
                case "ROW_NUMBER":
                case "RANK":
                case "DENSE_RANK":
                    return new X(Over(name.ToLowerInvariant() + "()", fc.OverClause, sc), TT.BigInt);
                case "ISNULL":
                    {
                        var a = P(0); var b = P(1);
                        var t = a.T.K == K.Null ? b.T : a.T;
                        return new X($"coalesce({a.Sql}, {Implicit(b, t).Sql})", t);
                    }
                case "GETDATE":
                case "SYSDATETIME":
                    return new X("tsql_getdate()", TT.DateTime);
                case "DATEDIFF":
                    return new X($"tsql_datediff('{PartOf(ps[0])}', {P(1).Sql}, {P(2).Sql})", TT.Int);
                case "DATEADD":
                    {
                        var d = P(2);
                        return new X($"tsql_dateadd('{PartOf(ps[0])}', {P(1).Sql}, {d.Sql})", d.T.IsDt ? d.T : TT.DateTime);
                    }
                case "DATEPART":
                    return new X($"tsql_datepart('{PartOf(ps[0])}', {P(1).Sql})", TT.Int);
                case "YEAR":
                case "MONTH":
                case "DAY":
                    return new X($"tsql_datepart('{name.ToLowerInvariant()}', {P(0).Sql})", TT.Int);
                case "SUBSTRING":
                    { var x = Str(P(0)); return new X($"tsql_substring({x.Sql}, {P(1).Sql}, {P(2).Sql})", x.T); }
                case "REPLICATE":
                    { var x = Str(P(0)); return new X($"tsql_replicate({x.Sql}, {P(1).Sql})", new TT(x.T.K, 8000)); }
                case "ROUND":
                    {
                        var x = P(0);
                        if (x.T.IsStr) x = Cvt(x, TT.Float);
                        string trunc = ps.Count > 2 ? ", " + P(2).Sql : "";
                        return new X($"tsql_round({x.Sql}, {P(1).Sql}{trunc})", x.T.K == K.Null ? TT.Int : x.T);
                    }
                case "ABS":
                    { var x = P(0); return new X($"abs({x.Sql})", x.T); }
                case "IDENT_CURRENT":
                    return new X($"tsql_identcurrent({P(0).Sql})", TT.Dec(38, 0));
                // Only the built-ins listed above are translated. Other SQL Server functions, such
                // as LEN, UPPER or CHARINDEX, raise error 195 in this stub, although SQL Server
                // provides them.
                default:
                    throw new SqlError(195, $"'{fc.FunctionName.Value}' is not a recognized built-in function name.");
            }
        }

        sealed class ColumnFinder : TSqlFragmentVisitor
        {
            public bool Found;
            public override void Visit(ColumnReferenceExpression node) { Found = true; }
        }

        /// <summary>A scalar user function call: evaluated before the statement and bound as a parameter
        /// (its arguments must not reference columns).</summary>
        X Udf(FunctionCall fc, RoutineDef? fn, Scope? sc)
        {
            string name = fc.FunctionName.Value;
            if (fn == null || !fn.IsFunction)
                throw new SqlError(4121, $"Cannot find either column \"{(fc.CallTarget as MultiPartIdentifierCallTarget)?.MultiPartIdentifier.Identifiers[^1].Value ?? "dbo"}\" or the user-defined function or aggregate \"{name}\", or the name is ambiguous.");
            var finder = new ColumnFinder();
            foreach (var p in fc.Parameters) p.Accept(finder);
            // A user function argument that refers to a column is refused with error 50000 here,
            // while SQL Server calls the function for each row with that row's values.
            if (finder.Found) throw new SqlError(50000, $"Stand-in: user function {name} can only take arguments without column references.");
            if (fc.Parameters.Count != fn.Params.Count)
                throw new SqlError(313, $"An insufficient number of arguments were supplied for the procedure or function {name}.");
            var pre = new PreCall { Param = "$u" + c.Pre.Count, Fn = fn, Args = fc.Parameters.Select(p => E(p, sc)).ToList() };
            c.Pre.Add(pre);
            return new X(pre.Param, fn.Returns!);
        }

        // ---------------------------------------------------------------- predicates

        string Compare(X a, X b, string op)
        {
            if (a.T.IsDt && b.T.IsStr) b = Cvt(b, a.T.K == K.Date ? TT.Date : TT.DateTime);
            else if (b.T.IsDt && a.T.IsStr) a = Cvt(a, b.T.K == K.Date ? TT.Date : TT.DateTime);
            else if (a.T.IsNum && b.T.IsStr) b = Cvt(b, NumTarget(a.T));
            else if (b.T.IsNum && a.T.IsStr) a = Cvt(a, NumTarget(b.T));
            else if (a.T.IsDt && b.T.IsNum) b = Cvt(b, TT.DateTime);
            else if (b.T.IsDt && a.T.IsNum) a = Cvt(a, TT.DateTime);
            return a.T.IsStr && b.T.IsStr ? $"({a.Sql} COLLATE TSQL {op} {b.Sql})" : $"({a.Sql} {op} {b.Sql})";
        }

        public string B(BooleanExpression b, Scope? sc)
        {
            switch (b)
            {
                case BooleanComparisonExpression ce:
                    {
                        string op = ce.ComparisonType switch
                        {
                            BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                            BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => ">=",
                            BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => "<=",
                            BooleanComparisonType.NotEqualToBrackets or BooleanComparisonType.NotEqualToExclamation => "<>",
                            _ => throw Unsupported(ce)
                        };
                        return Compare(E(ce.FirstExpression, sc), E(ce.SecondExpression, sc), op);
                    }
                case BooleanBinaryExpression bb:
                    return $"({B(bb.FirstExpression, sc)} {(bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? "AND" : "OR")} {B(bb.SecondExpression, sc)})";
                case BooleanNotExpression n: return $"(NOT {B(n.Expression, sc)})";
                case BooleanParenthesisExpression p: return $"({B(p.Expression, sc)})";
                case BooleanIsNullExpression isn: return $"({E(isn.Expression, sc).Sql} IS {(isn.IsNot ? "NOT " : "")}NULL)";
                case InPredicate ip: return In(ip, sc);
                case LikePredicate lp:
                    {
                        var a = Str(E(lp.FirstExpression, sc)); var p = Str(E(lp.SecondExpression, sc));
                        string esc = lp.EscapeExpression != null ? " ESCAPE " + E(lp.EscapeExpression, sc).Sql : "";
                        return $"({a.Sql} {(lp.NotDefined ? "NOT " : "")}LIKE {p.Sql}{esc})";
                    }
                case BooleanTernaryExpression bt:
                    {
                        var x = E(bt.FirstExpression, sc);
                        string r = $"({Compare(x, E(bt.SecondExpression, sc), ">=")} AND {Compare(x, E(bt.ThirdExpression, sc), "<=")})";
                        return bt.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? $"(NOT {r})" : r;
                    }
                case ExistsPredicate ep: return $"(EXISTS ({Query(ep.Subquery.QueryExpression, sc, false).Sql}))";
                default: throw Unsupported(b);
            }
        }

        string In(InPredicate ip, Scope? sc)
        {
            var x = E(ip.Expression, sc);
            string not = ip.NotDefined ? "NOT " : "";
            if (ip.Subquery != null)
            {
                var q = Query(ip.Subquery.QueryExpression, sc, false);
                if (q.Cols.Count != 1) throw new SqlError(116, "Only one expression can be specified in the select list when the subquery is not introduced with EXISTS.");
                var qt = q.Cols[0].Type;
                if (x.T.IsStr && qt.IsNum) x = Cvt(x, NumTarget(qt));
                string coll = x.T.IsStr && qt.IsStr ? " COLLATE TSQL" : "";
                return $"({x.Sql}{coll} {not}IN ({q.Sql}))";
            }
            var vs = ip.Values.Select(v => E(v, sc)).ToList();
            var t = vs.Select(v => v.T).Aggregate(x.T, Types.Unify);
            var xs = Coerce(x, t);
            string c2 = t.IsStr ? " COLLATE TSQL" : "";
            return $"({xs.Sql}{c2} {not}IN ({string.Join(", ", vs.Select(v => Coerce(v, t).Sql))}))";
        }
    }
}
