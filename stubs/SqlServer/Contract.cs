// Stand-in for Microsoft SQL Server (not part of the product): the contract between the TDS
// endpoint (Tds*.cs) and the engine that runs each T-SQL batch on SQLite (Engine*.cs).
using System;
using System.Collections.Generic;

namespace SqlServerStandIn
{
    /// <summary>The SQL Server types the stand-in puts on the wire.</summary>
    public enum SqlType { Int, BigInt, SmallInt, TinyInt, Bit, Decimal, Float, DateTime, VarChar, NVarChar }

    /// <summary>A result column: name as SQL Server names it, and its SQL Server type.</summary>
    public sealed class Column
    {
        public string Name = "";
        public SqlType Type;
        public int Length;          // VarChar/NVarChar: max characters (1..8000 / 1..4000)
        public byte Precision;      // Decimal only
        public byte Scale;          // Decimal only
        public bool Nullable = true;
    }

    /// <summary>
    /// One result set. Row values are null (SQL NULL) or the CLR type of the column's SqlType:
    /// int, long, short, byte, bool, decimal, double, DateTime, string.
    /// </summary>
    public sealed class ResultSet
    {
        public List<Column> Columns = new List<Column>();
        public List<object?[]> Rows = new List<object?[]>();
    }

    /// <summary>An error as SQL Server reports it (number, severity class, state, line).</summary>
    public sealed class SqlError : Exception
    {
        public int Number;
        public byte Class = 16;
        public byte State = 1;
        public int Line = 1;
        public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
    }

    /// <summary>A parameter of an sp_executesql call, name without '@', value typed as above.</summary>
    public sealed class Param
    {
        public string Name = "";
        public SqlType Type;
        public int Length;
        public byte Precision;
        public byte Scale;
        public object? Value;       // null = SQL NULL
    }

    /// <summary>Receives what a batch produces, in order.</summary>
    public interface IResultSink
    {
        void ResultSet(ResultSet rs);        // a SELECT that returns rows to the client
        void RowCount(long count);           // an INSERT/UPDATE/DELETE done (DONE with count)
        void Error(SqlError error);          // a statement failed; the batch may go on
    }

    /// <summary>One client connection.</summary>
    public interface ISession : IDisposable
    {
        /// <summary>Runs one batch (SQL batch or sp_executesql); never throws for SQL errors, reports them to the sink.</summary>
        void Execute(string sql, IReadOnlyList<Param> parameters, IResultSink sink);
        /// <summary>Transaction manager requests (SqlConnection.BeginTransaction/Commit/Rollback).</summary>
        void BeginTransaction();
        void Commit();
        void Rollback();
        bool InTransaction { get; }
        /// <summary>sp_reset_connection: drops the session's #temp tables and open transaction.</summary>
        void Reset();
    }

    public interface IEngine
    {
        ISession OpenSession();
    }
}
