// Stand-in for Microsoft SQL Server (test and development only, not the product): runs T-SQL batches on SQLite.
// This file: SQL Server types, type rules, and value conversion between T-SQL semantics, SQLite storage and CLR.
//
// Values inside the engine (SQLite storage, variables) are: null, long (integer types, bit), double (decimal, float),
// string (character types; datetimes as 'yyyy-MM-dd HH:mm:ss.fff').
using System;
using System.Globalization;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    /// <summary>SQL Server type kinds; the numeric value is the data type precedence (higher wins).</summary>
    internal enum K { Null, Char, VarChar, NChar, NVarChar, Bit, TinyInt, SmallInt, Int, BigInt, Decimal, Float, Date, SmallDateTime, DateTime }

    /// <summary>A SQL Server type: kind, length (character types, -1 = max), precision and scale (decimal).</summary>
    internal sealed record TT(K K, int Len = 0, int P = 0, int S = 0)
    {
        public static readonly TT Null = new(K.Null), Int = new(K.Int), BigInt = new(K.BigInt), Bit = new(K.Bit),
            Float = new(K.Float), DateTime = new(K.DateTime), Date = new(K.Date);
        public bool IsStr => K >= K.Char && K <= K.NVarChar;
        public bool IsInt => K >= K.Bit && K <= K.BigInt;
        public bool IsNum => K >= K.Bit && K <= K.Float;
        public bool IsDt => K >= K.Date;
        public bool IsUnicode => K == K.NChar || K == K.NVarChar;
        /// <summary>
        /// Precision outside 1 to 38 is clamped and a negative scale becomes 0, while a scale above
        /// the precision is kept; SQL Server rejects such a type in a declaration instead of
        /// adjusting it.
        /// </summary>
        public static TT Dec(int p, int s) => new(K.Decimal, 0, Math.Min(38, Math.Max(1, p)), Math.Max(0, s));
        public static TT Str(int len, bool unicode = false) => new(unicode ? K.NVarChar : K.VarChar, len);
        /// <summary>Storage class: 0 null, 1 string, 2 integer, 3 decimal, 4 float, 5 datetime.</summary>
        public int Class => K == K.Null ? 0 : IsStr ? 1 : IsInt ? 2 : K == K.Decimal ? 3 : K == K.Float ? 4 : 5;
        public string Name => K switch
        {
            K.Null => "int", K.Char => "char", K.VarChar => "varchar", K.NChar => "nchar", K.NVarChar => "nvarchar",
            K.Bit => "bit", K.TinyInt => "tinyint", K.SmallInt => "smallint", K.Int => "int", K.BigInt => "bigint",
            K.Decimal => "numeric", K.Float => "float", K.Date => "date", K.SmallDateTime => "smalldatetime", _ => "datetime"
        };
    }

    internal static class Types
    {
        /// <summary>Precision and scale an operand has in decimal arithmetic (an integer constant: its digits).</summary>
        public static (int p, int s) DecOf(TT t) => t.K switch
        {
            K.Decimal => (t.P, t.S), K.Bit => (1, 0), K.TinyInt => (3, 0), K.SmallInt => (5, 0), K.Int => (t.P > 0 ? t.P : 10, 0),
            K.BigInt => (19, 0), _ => (18, 0)
        };

        /// <summary>Addition, subtraction and UNION/CASE: over precision 38 the scale gives way to the integral part.</summary>
        static TT AddType(int p1, int s1, int p2, int s2, int carry)
        {
            int s = Math.Max(s1, s2), ip = Math.Max(p1 - s1, p2 - s2);
            return ip + s + carry > 38 ? TT.Dec(38, Math.Max(0, 38 - ip)) : TT.Dec(ip + s + carry, s);
        }

        /// <summary>Multiplication and division: over precision 38 the scale is kept up to 6 digits.</summary>
        static TT Cap(int p, int s)
        {
            if (p > 38) { int ip = p - s; p = 38; s = Math.Max(Math.Min(s, 6), 38 - ip); if (s < 0) s = 0; }
            return TT.Dec(p, s);
        }

        /// <summary>Result type of a numeric operator (+ - * / %) on two non-datetime, non-string operands.</summary>
        public static TT Arith(BinaryExpressionType op, TT a, TT b)
        {
            if (a.K == K.Null) a = b.K == K.Null ? TT.Int : b;
            if (b.K == K.Null) b = a;
            if (a.IsStr) a = b.IsStr ? TT.Float : b;
            if (b.IsStr) b = a;
            var k = (K)Math.Max((int)a.K, (int)b.K);
            if (k == K.Float) return TT.Float;
            if (k != K.Decimal) return k == K.Bit ? TT.Int : new TT(k);
            var (p1, s1) = DecOf(a); var (p2, s2) = DecOf(b);
            switch (op)
            {
                case BinaryExpressionType.Multiply: return Cap(p1 + p2 + 1, s1 + s2);
                case BinaryExpressionType.Divide: { int s = Math.Max(6, s1 + p2 + 1); return Cap(p1 - s1 + s2 + s, s); }
                case BinaryExpressionType.Modulo: { int s = Math.Max(s1, s2); return Cap(Math.Min(p1 - s1, p2 - s2) + s, s); }
                default: return AddType(p1, s1, p2, s2, 1);
            }
        }

        /// <summary>Common type of CASE branches, UNION columns and COALESCE arguments.</summary>
        public static TT Unify(TT a, TT b)
        {
            if (a.K == K.Int) a = TT.Int;
            if (b.K == K.Int) b = TT.Int;
            if (a.K == K.Null) return b;
            if (b.K == K.Null) return a;
            var k = (K)Math.Max((int)a.K, (int)b.K);
            if (k == K.Decimal)
            {
                var (p1, s1) = DecOf(a); var (p2, s2) = DecOf(b);
                return AddType(p1, s1, p2, s2, 0);
            }
            if (a.IsStr && b.IsStr)
                return new TT(k, a.Len < 0 || b.Len < 0 ? -1 : Math.Max(a.Len, b.Len));
            if (k == a.K && !b.IsStr) return a;
            return k == b.K ? b : new TT(k, Math.Max(a.Len, b.Len));
        }

        /// <summary>True when assigning a value of type 'from' to 'to' needs a conversion (not just the same storage).</summary>
        public static bool NeedsCvt(TT from, TT to, bool strict)
        {
            if (from.K == K.Null || to.K == K.Null) return false;
            int cf = from.Class, ct = to.Class;
            if (cf == ct)
            {
                if (ct == 1) return to.Len > 0 && (from.Len <= 0 || from.Len > to.Len) || to.K == K.Char || to.K == K.NChar;
                if (ct == 5) return to.K != from.K && to.K != K.DateTime;
                if (ct == 3) return from.S > to.S || strict;
                if (ct == 2) return to.K == K.Bit && from.K != K.Bit || strict && to.K < from.K;
                return false;
            }
            if (ct == 3 && cf == 2) return strict;
            if (ct == 4 && (cf == 2 || cf == 3)) return false;
            return true;
        }

        /// <summary>The type named in a DECLARE, CREATE TABLE, CAST or CONVERT.</summary>
        public static TT FromDataType(DataTypeReference dt, int defaultLen)
        {
            if (dt is not SqlDataTypeReference s) throw new SqlError(2715, $"Column, parameter, or variable: Cannot find data type {dt.Name?.BaseIdentifier?.Value}.");
            int Arg(int i, int def)
            {
                if (s.Parameters.Count <= i) return def;
                if (s.Parameters[i] is MaxLiteral) return -1;
                return int.Parse(s.Parameters[i].Value, CultureInfo.InvariantCulture);
            }
            switch (s.SqlDataTypeOption)
            {
                case SqlDataTypeOption.Int: return TT.Int;
                case SqlDataTypeOption.BigInt: return TT.BigInt;
                case SqlDataTypeOption.SmallInt: return new TT(K.SmallInt);
                case SqlDataTypeOption.TinyInt: return new TT(K.TinyInt);
                case SqlDataTypeOption.Bit: return TT.Bit;
                case SqlDataTypeOption.Decimal:
                case SqlDataTypeOption.Numeric: return TT.Dec(Arg(0, 18), Arg(1, 0));
                // Any float(n) gives float here; in SQL Server, float(1) to float(24) is the
                // 4-byte real type.
                case SqlDataTypeOption.Float:
                    return TT.Float;
                case SqlDataTypeOption.DateTime: return TT.DateTime;
                case SqlDataTypeOption.SmallDateTime: return new TT(K.SmallDateTime);
                case SqlDataTypeOption.Date: return TT.Date;
                case SqlDataTypeOption.Char: return new TT(K.Char, Arg(0, defaultLen));
                case SqlDataTypeOption.VarChar: return new TT(K.VarChar, Arg(0, defaultLen));
                case SqlDataTypeOption.NChar: return new TT(K.NChar, Arg(0, defaultLen));
                case SqlDataTypeOption.NVarChar: return new TT(K.NVarChar, Arg(0, defaultLen));
                default: throw new SqlError(50000, $"Stand-in: data type {s.SqlDataTypeOption} is not supported.");
            }
        }

        public static TT FromParam(Param p) => p.Type switch
        {
            SqlType.Int => TT.Int, SqlType.BigInt => TT.BigInt, SqlType.SmallInt => new TT(K.SmallInt),
            SqlType.TinyInt => new TT(K.TinyInt), SqlType.Bit => TT.Bit, SqlType.Decimal => TT.Dec(p.Precision, p.Scale),
            SqlType.Float => TT.Float, SqlType.DateTime => TT.DateTime, SqlType.VarChar => TT.Str(p.Length <= 0 ? 8000 : p.Length),
            _ => TT.Str(p.Length <= 0 ? 4000 : p.Length, true)
        };

        /// <summary>The result column the TDS layer puts on the wire.</summary>
        public static Column ToColumn(string name, TT t)
        {
            var c = new Column { Name = name };
            switch (t.K)
            {
                case K.Null: case K.Int: c.Type = SqlType.Int; break;
                case K.BigInt: c.Type = SqlType.BigInt; break;
                case K.SmallInt: c.Type = SqlType.SmallInt; break;
                case K.TinyInt: c.Type = SqlType.TinyInt; break;
                case K.Bit: c.Type = SqlType.Bit; break;
                case K.Decimal: c.Type = SqlType.Decimal; c.Precision = (byte)t.P; c.Scale = (byte)t.S; break;
                case K.Float: c.Type = SqlType.Float; break;
                // Date and smalldatetime columns go on the wire as datetime in this stub, while
                // SQL Server reports a date column with its own date type.
                case K.Date: case K.SmallDateTime: case K.DateTime: c.Type = SqlType.DateTime; break;
                default:
                    c.Type = t.IsUnicode ? SqlType.NVarChar : SqlType.VarChar;
                    int max = t.IsUnicode ? 4000 : 8000;
                    // A max-length character column is reported with the fixed length 4000 or
                    // 8000, unlike SQL Server, which reports it as a max type.
                    c.Length = t.Len <= 0 || t.Len > max ? max : t.Len;
                    break;
            }
            return c;
        }
    }

    /// <summary>Value conversions with SQL Server's rules and error numbers.</summary>
    internal static class Conv
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public static readonly DateTime Base = new(1900, 1, 1);
        static readonly string[] DtFormats =
        {
            "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd", "yyyyMMdd", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss",
            "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyyMMdd HH:mm:ss",
            "yyyyMMdd HH:mm", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy-M-d H:m", "yyyy-M-d H:m:s.FFF"
        };

        public static string Fmt(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);

        public static bool TryParseDt(string s, out DateTime d)
        {
            s = s.Trim();
            if (s.Length == 0) { d = Base; return true; }
            // Only these fixed formats parse in this stub; SQL Server also accepts forms such as
            // month names and reads ambiguous orders according to SET DATEFORMAT and the session
            // language.
            return DateTime.TryParseExact(s, DtFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        /// <summary>A date/time argument: a string (error 241 if unparsable) or a number of days since 1900-01-01.</summary>
        public static DateTime ToDt(object v)
        {
            switch (v)
            {
                case string s:
                    if (TryParseDt(s, out var d)) return d;
                    throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                case long l: return Base.AddDays(l);
                case double f: return Base.AddDays(f);
                default: throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
            }
        }

        /// <summary>CLR parameter value to engine value.</summary>
        public static object? FromClr(object? v) => v switch
        {
            null or DBNull => null,
            string s => s,
            bool b => b ? 1L : 0L,
            int or long or short or byte or sbyte or ushort or uint => System.Convert.ToInt64(v, Inv),
            decimal m => (double)m,
            double or float => System.Convert.ToDouble(v, Inv),
            DateTime d => Fmt(d),
            _ => System.Convert.ToString(v, Inv)
        };

        static string Quote(object v) => v is string s ? s : System.Convert.ToString(v, Inv) ?? "";

        static long ToLong(object v, K from, TT to)
        {
            switch (v)
            {
                case long l: return l;
                case double d:
                    if (double.IsNaN(d) || Math.Abs(d) > 9.2e18) throw Overflow(to);
                    return (long)Math.Truncate(d);
                case string s when from >= K.Date:
                    return (long)Math.Floor((ToDt(s) - Base).TotalDays + 0.5);
                case string s:
                    if (long.TryParse(s.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, Inv, out var r)) return r;
                    throw new SqlError(245, $"Conversion failed when converting the {(from == K.Null ? "varchar" : new TT(from).Name)} value '{s}' to data type {to.Name}.");
                default: return System.Convert.ToInt64(v, Inv);
            }
        }

        static double ToDouble(object v, K from, TT to)
        {
            switch (v)
            {
                case long l: return l;
                case double d: return d;
                case string s when from >= K.Date: return (ToDt(s) - Base).TotalDays;
                case string s:
                    if (double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var r)) return r;
                    throw new SqlError(8114, $"Error converting data type {(from == K.Null ? "varchar" : new TT(from).Name)} to {(to.K == K.Float ? "float" : "numeric")}.");
                default: return System.Convert.ToDouble(v, Inv);
            }
        }

        static SqlError Overflow(TT to) => new(8115, $"Arithmetic overflow error converting expression to data type {to.Name}.");

        /// <summary>Converts an engine value of kind 'from' (fromScale for decimals) to type 'to' with T-SQL rules.
        /// style: CONVERT style for datetime to string. strict: storing into a column (8152 on truncation).</summary>
        public static object? Convert(object? v, K from, int fromScale, TT to, int style, bool strict)
        {
            if (v == null || v is DBNull) return null;
            switch (to.K)
            {
                case K.Null: return v;
                case K.Bit:
                    if (v is string bs)
                    {
                        var t = bs.Trim();
                        if (t.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                        if (t.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                    }
                    return ToDouble(v, from, TT.Int) != 0 ? 1L : 0L;
                case K.TinyInt: case K.SmallInt: case K.Int: case K.BigInt:
                    {
                        long l = ToLong(v, from, to);
                        bool ok = to.K switch { K.TinyInt => l >= 0 && l <= 255, K.SmallInt => l >= short.MinValue && l <= short.MaxValue, K.Int => l >= int.MinValue && l <= int.MaxValue, _ => true };
                        if (!ok) throw Overflow(to);
                        return l;
                    }
                case K.Decimal:
                    {
                        double d = ToDouble(v, from, to);
                        // Decimals are held as double and pass through .NET decimal, so any value
                        // of 7.9e27 or more overflows and only about 15 significant digits
                        // survive; SQL Server keeps exact values of up to 38 digits.
                        if (double.IsNaN(d) || double.IsInfinity(d) || Math.Abs(d) >= 7.9e27) throw new SqlError(8115, "Arithmetic overflow error converting numeric to data type numeric.");
                        decimal m = Math.Round((decimal)d, Math.Min(to.S, 28), MidpointRounding.AwayFromZero);
                        if (to.P > 0 && to.P - to.S < 28 && Math.Abs(m) >= Pow10(to.P - to.S))
                            throw new SqlError(8115, "Arithmetic overflow error converting numeric to data type numeric.");
                        return (double)m;
                    }
                case K.Float: return ToDouble(v, from, to);
                case K.Date: case K.SmallDateTime: case K.DateTime:
                    {
                        DateTime d = v is string ds ? ToDt(ds) : ToDt(v);
                        if (to.K == K.Date) d = d.Date;
                        else if (to.K == K.SmallDateTime) d = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0).AddMinutes(d.Second >= 30 ? 1 : 0);
                        // Only datetime's lower bound of 1753 is checked; SQL Server also limits
                        // smalldatetime to the years 1900 to 2079, which this stub does not
                        // enforce.
                        if (to.K != K.Date && d.Year < 1753)
                            throw new SqlError(242, "The conversion of a varchar data type to a datetime data type resulted in an out-of-range value.");
                        // Milliseconds are kept as given, whereas SQL Server rounds datetime
                        // values to increments of .000, .003 or .007 seconds.
                        return Fmt(d);
                    }
                default:
                    {
                        string s = ToStr(v, from, fromScale, style);
                        int len = to.Len;
                        if (len > 0 && s.Length > len)
                        {
                            if (strict && s.TrimEnd(' ').Length > len) throw new SqlError(8152, "String or binary data would be truncated.");
                            s = s.Substring(0, len);
                        }
                        if ((to.K == K.Char || to.K == K.NChar) && len > 0 && s.Length < len) s = s.PadRight(len);
                        return s;
                    }
            }
        }

        static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

        static string ToStr(object v, K from, int fromScale, int style)
        {
            if (v is string s)
            {
                if (from < K.Date) return s;
                var d = ToDt(s);
                switch (style)
                {
                    case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                    case 21: case 121: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                    case 126: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
                    case 23: return d.ToString("yyyy-MM-dd", Inv);
                    case 112: return d.ToString("yyyyMMdd", Inv);
                    case 101: return d.ToString("MM/dd/yyyy", Inv);
                    case 103: return d.ToString("dd/MM/yyyy", Inv);
                    case 108: return d.ToString("HH:mm:ss", Inv);
                    // Styles not listed here fall back to the default format; SQL Server supports
                    // many more styles and raises an error on an unknown one.
                    default:
                        if (from == K.Date) return d.ToString("yyyy-MM-dd", Inv);
                        int h = d.Hour % 12 == 0 ? 12 : d.Hour % 12;
                        return $"{d.ToString("MMM", Inv)} {d.Day,2} {d.Year} {h,2}:{d.Minute:00}{(d.Hour < 12 ? "AM" : "PM")}";
                }
            }
            if (v is double f)
            {
                if (from == K.Decimal) return ((decimal)f).ToString("F" + fromScale, Inv);
                if (from >= K.Bit && from <= K.BigInt) return ((long)f).ToString(Inv);
                // Float to string gives up to five decimals and never an exponent, unlike SQL
                // Server, which keeps six significant digits and switches to scientific notation
                // for large or small values.
                return f.ToString("0.#####", Inv);
            }
            return Quote(v);
        }

        /// <summary>Engine value of a result column to the CLR type of its SQL type.</summary>
        public static object? ToClr(object? v, TT t)
        {
            if (v == null || v is DBNull) return null;
            switch (t.K)
            {
                case K.Bit: return ToDouble(v, K.Null, t) != 0;
                case K.TinyInt: return (byte)ToLong(v, K.Null, t);
                case K.SmallInt: return (short)ToLong(v, K.Null, t);
                case K.Int: case K.Null: return (int)ToLong(v, K.Null, TT.Int);
                case K.BigInt: return ToLong(v, K.Null, t);
                case K.Decimal:
                    {
                        double d = ToDouble(v, K.Null, t);
                        decimal m = Math.Abs(d) < 7.9e27 ? (decimal)d : 0m;
                        int s = Math.Min(t.S, 28);
                        return Math.Round(m, s, MidpointRounding.AwayFromZero) + new decimal(0, 0, 0, false, (byte)s);
                    }
                case K.Float: return ToDouble(v, K.Null, t);
                case K.Date: return ToDt(v).Date;
                case K.SmallDateTime: case K.DateTime: return ToDt(v);
                default:
                    {
                        string s = v is string str ? str : ToStr(v, v is double ? K.Float : K.BigInt, 0, 0);
                        if ((t.K == K.Char || t.K == K.NChar) && t.Len > 0 && s.Length < t.Len) s = s.PadRight(t.Len);
                        return s;
                    }
            }
        }

        /// <summary>An engine value as a SQLite literal.</summary>
        public static string Literal(object? v) => v switch
        {
            null => "NULL",
            long l => l.ToString(Inv),
            double d => double.IsInfinity(d) || double.IsNaN(d) ? "NULL" : d.ToString("R", Inv) is var r && (r.Contains('.') || r.Contains('E')) ? r : r + ".0",
            string s => "'" + s.Replace("'", "''") + "'",
            _ => "'" + Quote(v).Replace("'", "''") + "'"
        };
    }
}
