// Stand-in for Microsoft SQL Server (test and development only): the TDS 7.x endpoint, response tokens.
using System;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    static class TdsTokens
    {
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        public const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
        public const int CmdSelect = 0xC1, CmdInsert = 0xC3;

        /// <summary>Latin1_General_CI_AS-like: LCID 0x0409, CI/KI/WI flags, SQL sort id 52 (code page 1252).</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public static readonly Encoding VarCharEncoding = GetVarCharEncoding();
        static readonly DateTime SqlEpoch = new DateTime(1900, 1, 1);

        static Encoding GetVarCharEncoding()
        {
            try { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); return Encoding.GetEncoding(1252); }
            catch (Exception) { return Encoding.Latin1; }
        }

        /// <summary>Writes DONE/DONEPROC/DONEINPROC; returns the position of its status field.</summary>
        public static int WriteDone(TdsWriter w, byte token, int status, int curCmd, long count)
        {
            w.U8(token);
            int pos = w.Length;
            w.U16(status); w.U16(curCmd); w.I64(count);
            return pos;
        }

        public static void WriteMessage(TdsWriter w, bool error, int number, byte state, byte cls, string msg, int line)
        {
            if (msg.Length > 4000) msg = msg.Substring(0, 4000);
            w.U8(error ? 0xAA : 0xAB);
            int lenPos = w.Length; w.U16(0);
            w.I32(number); w.U8(state); w.U8(cls);
            w.UsVarChar(msg); w.BVarChar(TdsConnection.ServerName); w.BVarChar(""); w.I32(line);
            w.Patch16(lenPos, w.Length - lenPos - 2);
        }

        public static void WriteError(TdsWriter w, SqlError e) => WriteMessage(w, true, e.Number, e.State, e.Class, e.Message, e.Line);

        public static void WriteEnvChange(TdsWriter w, int type, string newValue, string oldValue)
        {
            w.U8(0xE3); int lenPos = w.Length; w.U16(0);
            w.U8(type); w.BVarChar(newValue); w.BVarChar(oldValue);
            w.Patch16(lenPos, w.Length - lenPos - 2);
        }

        public static void WriteEnvChange(TdsWriter w, int type, byte[] newValue, byte[] oldValue)
        {
            w.U8(0xE3); int lenPos = w.Length; w.U16(0);
            w.U8(type); w.BVarByte(newValue); w.BVarByte(oldValue);
            w.Patch16(lenPos, w.Length - lenPos - 2);
        }

        static bool IsMax(Column c) =>
            c.Length <= 0 || c.Length > (c.Type == SqlType.NVarChar ? 4000 : 8000);

        static int DecimalBytes(byte precision) => precision <= 9 ? 4 : precision <= 19 ? 8 : precision <= 28 ? 12 : 16;
        static byte Precision(Column c) => c.Precision == 0 ? (byte)38 : c.Precision;

        public static void WriteColMetadata(TdsWriter w, ResultSet rs)
        {
            w.U8(0x81); w.U16(rs.Columns.Count);
            foreach (var c in rs.Columns)
            {
                w.I32(0);                            // UserType
                w.U16(c.Nullable ? 0x0001 : 0x0000); // Flags
                switch (c.Type)
                {
                    // Integer, bit, float and datetime columns are always sent as the nullable
                    // variable-length types, even for NOT NULL columns, whereas SQL Server sends
                    // the fixed-length types for NOT NULL columns.
                    case SqlType.TinyInt: w.U8(0x26); w.U8(1); break;
                    case SqlType.SmallInt: w.U8(0x26); w.U8(2); break;
                    case SqlType.Int: w.U8(0x26); w.U8(4); break;
                    case SqlType.BigInt: w.U8(0x26); w.U8(8); break;
                    case SqlType.Bit: w.U8(0x68); w.U8(1); break;
                    case SqlType.Decimal:
                        w.U8(0x6A); w.U8(DecimalBytes(Precision(c)) + 1); w.U8(Precision(c)); w.U8(c.Scale); break;
                    case SqlType.Float: w.U8(0x6D); w.U8(8); break;
                    case SqlType.DateTime: w.U8(0x6F); w.U8(8); break;
                    case SqlType.VarChar:
                        // Every character column reports the same fixed collation, whereas SQL
                        // Server sends the collation of each column.
                        w.U8(0xA7); w.U16(IsMax(c) ? 0xFFFF : c.Length); w.Bytes(Collation); break;
                    case SqlType.NVarChar:
                        w.U8(0xE7); w.U16(IsMax(c) ? 0xFFFF : c.Length * 2); w.Bytes(Collation); break;
                    default: throw new InvalidOperationException("unknown column type " + c.Type);
                }
                w.BVarChar(c.Name);
            }
        }

        public static void WriteRow(TdsWriter w, ResultSet rs, object?[] row)
        {
            w.U8(0xD1);
            var inv = CultureInfo.InvariantCulture;
            for (int i = 0; i < rs.Columns.Count; i++)
            {
                var c = rs.Columns[i];
                object? v = i < row.Length ? row[i] : null;
                if (v is DBNull) v = null;
                bool isString = c.Type == SqlType.VarChar || c.Type == SqlType.NVarChar;
                if (v == null)
                {
                    if (!isString) w.U8(0);
                    else if (IsMax(c)) w.I64(-1);  // PLP_NULL
                    else w.U16(0xFFFF);
                    continue;
                }
                switch (c.Type)
                {
                    case SqlType.TinyInt: w.U8(1); w.U8(Convert.ToByte(v, inv)); break;
                    case SqlType.SmallInt: w.U8(2); w.U16(Convert.ToInt16(v, inv)); break;
                    case SqlType.Int: w.U8(4); w.I32(Convert.ToInt32(v, inv)); break;
                    case SqlType.BigInt: w.U8(8); w.I64(Convert.ToInt64(v, inv)); break;
                    case SqlType.Bit: w.U8(1); w.U8(Convert.ToBoolean(v, inv) ? 1 : 0); break;
                    case SqlType.Decimal:
                        var d = EncodeDecimal(Convert.ToDecimal(v, inv), Precision(c), c.Scale);
                        w.U8(d.Length); w.Bytes(d); break;
                    case SqlType.Float: w.U8(8); w.I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v, inv))); break;
                    case SqlType.DateTime: w.U8(8); WriteDateTime(w, Convert.ToDateTime(v, inv)); break;
                    default:
                        string s = Convert.ToString(v, inv) ?? "";
                        byte[] b = c.Type == SqlType.NVarChar ? Encoding.Unicode.GetBytes(s) : VarCharEncoding.GetBytes(s);
                        if (IsMax(c))
                        {
                            w.I64(b.Length);
                            if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); }
                            w.I32(0);
                        }
                        else { w.U16(b.Length); w.Bytes(b); }
                        break;
                }
            }
        }

        /// <summary>DATETIME: days since 1900-01-01 and 1/300 s since midnight, rounded as SQL Server does.</summary>
        static void WriteDateTime(TdsWriter w, DateTime v)
        {
            int days = (v.Date - SqlEpoch).Days;
            long ticks = (v.TimeOfDay.Ticks * 3 + 50000) / 100000;
            if (ticks >= 300L * 86400) { days++; ticks -= 300L * 86400; }
            w.I32(days); w.I32((int)ticks);
        }

        public static DateTime ReadDateTime(int days, uint ticks300) =>
            SqlEpoch.AddDays(days).AddTicks((long)(ticks300 / 0.3 + 0.5) * TimeSpan.TicksPerMillisecond);

        /// <summary>Sign byte (1 = positive) and little-endian magnitude of value * 10^scale.</summary>
        public static byte[] EncodeDecimal(decimal value, byte precision, byte scale)
        {
            decimal r = decimal.Round(value, Math.Min((int)scale, 28), MidpointRounding.AwayFromZero);
            int[] bits = decimal.GetBits(r);
            int e = (bits[3] >> 16) & 0xFF;
            var mag = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
            if (scale > e) mag *= BigInteger.Pow(10, scale - e);
            byte[] m = mag.ToByteArray(isUnsigned: true);
            int size = Math.Max(DecimalBytes(precision), m.Length <= 4 ? 4 : m.Length <= 8 ? 8 : m.Length <= 12 ? 12 : 16);
            var res = new byte[size + 1];
            res[0] = (byte)(r < 0 ? 0 : 1);
            Buffer.BlockCopy(m, 0, res, 1, Math.Min(m.Length, size));
            return res;
        }

        public static decimal DecodeDecimal(bool positive, byte[] magnitude, int scale)
        {
            var mag = new BigInteger(magnitude, isUnsigned: true);
            var limit = BigInteger.One << 96;
            // A magnitude wider than 96 bits loses scale digits by rounding, so numerics beyond
            // about 28 significant digits are not kept exactly, unlike SQL Server, whose numeric
            // type holds up to 38 digits.
            while (scale > 28 || (mag >= limit && scale > 0)) { mag = (mag + 5) / 10; scale--; }
            if (mag >= limit) throw new SqlError(8115, "Arithmetic overflow error converting numeric to data type numeric.");
            byte[] b = new byte[12];
            byte[] m = mag.ToByteArray(isUnsigned: true);
            Buffer.BlockCopy(m, 0, b, 0, Math.Min(m.Length, 12));
            return new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), !positive, (byte)scale);
        }
    }

    /// <summary>Turns what the engine reports into tokens; every DONE carries DONE_MORE until the caller ends the message.</summary>
    sealed class TdsSink : IResultSink
    {
        readonly TdsWriter w;
        readonly byte doneToken;
        int lastDonePos = -1, lastDoneEnd = -1;
        public bool AnyError;

        public TdsSink(TdsWriter writer, bool inProc) { w = writer; doneToken = inProc ? TdsTokens.DoneInProc : TdsTokens.Done; }

        void Done(int status, int curCmd, long count)
        {
            lastDonePos = TdsTokens.WriteDone(w, doneToken, status | TdsTokens.DoneMore, curCmd, count);
            lastDoneEnd = w.Length;
        }

        public void ResultSet(ResultSet rs)
        {
            if (rs.Columns.Count == 0) { Done(0, TdsTokens.CmdSelect, 0); return; }
            TdsTokens.WriteColMetadata(w, rs);
            foreach (var row in rs.Rows) TdsTokens.WriteRow(w, rs, row);
            Done(TdsTokens.DoneCount, TdsTokens.CmdSelect, rs.Rows.Count);
        }

        /// <summary>
        /// Every row count carries the INSERT command code, also for UPDATE and DELETE, whereas SQL
        /// Server sends the code of the statement that ran.
        /// </summary>
        public void RowCount(long count) => Done(TdsTokens.DoneCount, TdsTokens.CmdInsert, count);

        public void Error(SqlError error)
        {
            AnyError = true;
            TdsTokens.WriteError(w, error);
            Done(TdsTokens.DoneError, 0, 0);
        }

        /// <summary>Ends a SQL batch response: clears DONE_MORE on the last DONE, or adds a final DONE.</summary>
        public void FinishBatch()
        {
            if (lastDoneEnd == w.Length) w.Patch16(lastDonePos, w.Read16(lastDonePos) & ~TdsTokens.DoneMore);
            else TdsTokens.WriteDone(w, TdsTokens.Done, 0, 0, 0);
        }
    }
}
