// Stand-in for Microsoft SQL Server (test and development only): the TDS 7.x endpoint, RPC requests (sp_executesql).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    sealed partial class TdsConnection
    {
        static readonly string[] ProcNames =
        {
            "", "sp_cursor", "sp_cursoropen", "sp_cursorprepare", "sp_cursorexecute", "sp_cursorprepexec",
            "sp_cursorunprepare", "sp_cursorfetch", "sp_cursoroption", "sp_cursorclose", "sp_executesql",
            "sp_prepare", "sp_execute", "sp_prepexec", "sp_prepexecrpc", "sp_unprepare",
        };

        /// <summary>One RPC request (possibly several calls separated by 0xFF/0x80); each call ends with RETURNSTATUS and DONEPROC.</summary>
        void Rpc(TdsReader r, TdsWriter w, bool before)
        {
            var s = session!;
            while (true)
            {
                int nameLen = r.U16();
                string name = nameLen == 0xFFFF ? ProcName(r.U16()) : r.Ucs2(nameLen);
                r.U16();    // option flags
                var parameters = new List<(Param p, byte status)>();
                SqlError? failed = null;
                try
                {
                    while (!r.AtEnd && r.Peek() != 0xFF && r.Peek() != 0x80) parameters.Add(ReadParam(r, parameters.Count + 1));
                }
                catch (SqlError e) { failed = e; }
                bool last = failed != null || r.AtEnd;
                // Only sp_executesql runs, whether it is named or sent as procedure id 10; every
                // other procedure, including the prepare and cursor system procedures and user
                // procedures, gets error 2812, where SQL Server would execute it.
                if (failed == null && !name.Split('.').Last().Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    failed = new SqlError(2812, $"Could not find stored procedure '{name}'.");
                if (failed != null)
                {
                    TdsTokens.WriteError(w, failed);
                    if (last) TransactionChange(w, before, 9);
                    TdsTokens.WriteDone(w, TdsTokens.DoneProc, (last ? 0 : TdsTokens.DoneMore) | TdsTokens.DoneError, 0, 0);
                    if (last) return;
                    r.U8();
                    continue;
                }
                var sink = new TdsSink(w, true);
                ExecuteSql(s, parameters, sink);
                if (last) TransactionChange(w, before, sink.AnyError ? 10 : 9);
                // The return status is always 0 and no RETURNVALUE tokens are written, so output
                // parameters get no values, unlike SQL Server, which returns the procedure's
                // status and its output values.
                w.U8(0x79); w.I32(0);   // RETURNSTATUS
                TdsTokens.WriteDone(w, TdsTokens.DoneProc, last ? 0 : TdsTokens.DoneMore, 0, 0);
                if (last) return;
                r.U8();     // batch separator
            }
        }

        static string ProcName(int id) => id > 0 && id < ProcNames.Length ? ProcNames[id] : "#" + id;

        static void ExecuteSql(ISession s, List<(Param p, byte status)> parameters, TdsSink sink)
        {
            if (parameters.Count == 0 || !(parameters[0].p.Value is string sql))
            {
                sink.Error(new SqlError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'."));
                return;
            }
            // The declaration is used only in the error text and is never parsed or checked
            // against the arguments, unlike SQL Server, which rejects arguments that do not match
            // it.
            string declaration = parameters.Count > 1 ? parameters[1].p.Value as string ?? "" : "";
            var args = parameters.Skip(2).ToList();
            var missing = args.FirstOrDefault(a => (a.status & 0x02) != 0);   // fDefaultValue: C# null given as value
            if (missing.p != null)
            {
                sink.Error(new SqlError(8178, $"The parameterized query '({declaration}){sql}' expects the parameter '@{missing.p.Name}', which was not supplied."));
                return;
            }
            Run(sink, () => s.Execute(sql, args.Select(a => a.p).ToList(), sink));
        }

        /// <summary>Reads one parameter: name, status, TYPE_INFO and value.</summary>
        static (Param, byte) ReadParam(TdsReader r, int index)
        {
            string name = r.BVarChar();
            byte status = r.U8();
            byte type = r.U8();
            var p = new Param { Name = name.StartsWith("@") ? name.Substring(1) : name };
            p.Value = ReadValue(r, type, p, index, name);
            return (p, status);
        }

        static object? ReadValue(TdsReader r, byte type, Param p, int index, string name)
        {
            switch (type)
            {
                // fixed-length types (no length prefix)
                case 0x1F: p.Type = SqlType.VarChar; p.Length = 1; return null;                 // NULLTYPE
                case 0x30: p.Type = SqlType.TinyInt; return r.U8();
                case 0x32: p.Type = SqlType.Bit; return r.U8() != 0;
                case 0x34: p.Type = SqlType.SmallInt; return (short)r.U16();
                case 0x38: p.Type = SqlType.Int; return r.I32();
                case 0x7F: p.Type = SqlType.BigInt; return r.I64();
                case 0x3B: p.Type = SqlType.Float; return (double)BitConverter.Int32BitsToSingle(r.I32());
                case 0x3E: p.Type = SqlType.Float; return BitConverter.Int64BitsToDouble(r.I64());
                case 0x3D: p.Type = SqlType.DateTime; return ReadDateTime(r, 8);
                case 0x3A: p.Type = SqlType.DateTime; return ReadDateTime(r, 4);

                // BYTELEN types
                case 0x26:  // INTN
                {
                    int max = r.U8(), len = r.U8();
                    p.Type = max == 1 ? SqlType.TinyInt : max == 2 ? SqlType.SmallInt : max == 8 ? SqlType.BigInt : SqlType.Int;
                    return len switch
                    {
                        0 => null, 1 => r.U8(), 2 => (short)r.U16(), 4 => r.I32(), 8 => r.I64(),
                        _ => throw Bad(index, name, type),
                    };
                }
                case 0x68:  // BITN
                {
                    r.U8(); int len = r.U8();
                    p.Type = SqlType.Bit;
                    return len == 0 ? null : r.U8() != 0;
                }
                case 0x6D:  // FLTN
                {
                    r.U8(); int len = r.U8();
                    p.Type = SqlType.Float;
                    return len switch { 0 => null, 4 => (double)BitConverter.Int32BitsToSingle(r.I32()), 8 => BitConverter.Int64BitsToDouble(r.I64()), _ => throw Bad(index, name, type) };
                }
                case 0x6F:  // DATETIMN
                {
                    r.U8(); int len = r.U8();
                    p.Type = SqlType.DateTime;
                    return len == 0 ? null : ReadDateTime(r, len);
                }
                case 0x6A: case 0x6C:   // DECIMALN / NUMERICN
                {
                    r.U8(); p.Precision = r.U8(); p.Scale = r.U8();
                    p.Type = SqlType.Decimal;
                    int len = r.U8();
                    if (len == 0) return null;
                    bool positive = r.U8() != 0;
                    return TdsTokens.DecodeDecimal(positive, r.Bytes(len - 1), p.Scale);
                }
                // character types with collation
                case 0xA7: case 0xAF: case 0xE7: case 0xEF:   // BIGVARCHAR, BIGCHAR, NVARCHAR, NCHAR
                {
                    int max = r.U16();
                    // The collation bytes are skipped and varchar data is always decoded with
                    // VarCharEncoding, whereas SQL Server decodes it by the collation that was
                    // sent.
                    r.Bytes(5);
                    bool unicode = type == 0xE7 || type == 0xEF;
                    p.Type = unicode ? SqlType.NVarChar : SqlType.VarChar;
                    p.Length = max == 0xFFFF ? -1 : unicode ? max / 2 : max;
                    byte[]? b;
                    if (max == 0xFFFF) b = ReadPlp(r);
                    else { int len = r.U16(); b = len == 0xFFFF ? null : r.Bytes(len); }
                    return b == null ? null : unicode ? Encoding.Unicode.GetString(b) : TdsTokens.VarCharEncoding.GetString(b);
                }
                case 0x23: case 0x63:   // TEXT, NTEXT
                {
                    r.I32(); r.Bytes(5);
                    p.Type = type == 0x63 ? SqlType.NVarChar : SqlType.VarChar;
                    p.Length = -1;
                    int len = r.I32();
                    if (len == -1) return null;
                    byte[] b = r.Bytes(len);
                    return type == 0x63 ? Encoding.Unicode.GetString(b) : TdsTokens.VarCharEncoding.GetString(b);
                }
                // Types not handled above, such as binary, uniqueidentifier and the date and time
                // types of TDS 7.3, get error 8009 here, though SQL Server accepts them.
                default: throw Bad(index, name, type);
            }
        }

        static SqlError Bad(int index, string name, byte type) =>
            new SqlError(8009, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter {index} (\"{name}\"): Data type 0x{type:X2} is unknown.");

        static DateTime ReadDateTime(TdsReader r, int len)
        {
            if (len == 4)   // SMALLDATETIME: days, minutes
            {
                int days = r.U16(), minutes = r.U16();
                return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(minutes);
            }
            int d = r.I32();
            return TdsTokens.ReadDateTime(d, r.U32());
        }

        static byte[]? ReadPlp(TdsReader r)
        {
            ulong total = r.U64();
            if (total == ulong.MaxValue) return null;
            var m = new System.IO.MemoryStream();
            while (true)
            {
                int chunk = r.I32();
                if (chunk == 0) break;
                var b = r.Bytes(chunk);
                m.Write(b, 0, b.Length);
            }
            return m.ToArray();
        }
    }
}
