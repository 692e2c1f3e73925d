// Stand-in for Microsoft SQL Server (test and development only, not the product): runs T-SQL batches on SQLite.
// This file: the collation and the user functions registered on every SQLite connection, which give SQLite
// SQL Server's comparison, conversion, date and arithmetic semantics.
using System;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    internal static class EngineFunctions
    {
        /// <summary>Prefix of an error raised inside a SQLite function: TSQLERR:number:message.</summary>
        public const string ErrPrefix = "TSQLERR:";

        /// <summary>SQL Server's default collation: case-insensitive, trailing spaces ignored.</summary>
        public static int Collate(string a, string b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);

        static object? Run(Func<object?> f)
        {
            try { return f(); }
            catch (SqlError e) { throw new InvalidOperationException(ErrPrefix + e.Number + ":" + e.Message); }
        }

        static int I(object? v) => (int)(long)v!;

        public static void Register(SqliteConnection c, SqliteEngine engine)
        {
            // The TSQL collation compares code points after case folding. So 'é' sorts after 'z'
            // and '_' sorts after the letters here, while SQL Server's default collation puts them
            // in dictionary order.
            c.CreateCollation("TSQL", Collate);
            c.CreateFunction("tsql_cvt", (object?[] a) => Run(() => Conv.Convert(a[0], (K)I(a[1]), I(a[2]),
                new TT((K)I(a[3]), I(a[4]), I(a[5]), I(a[6])), I(a[7]), I(a[8]) != 0)), true);
            c.CreateFunction("tsql_div", (object?[] a) => Run(() => Div(a[0], a[1], a[2] is long l && l != 0)), true);
            c.CreateFunction("tsql_dtadd", (object?[] a) => Run(() => a[0] == null || a[1] == null ? null : Conv.Fmt(Conv.ToDt(a[0]!).AddDays(Convert.ToDouble(a[1], CultureInfo.InvariantCulture)))), true);
            c.CreateFunction("tsql_dtsub", (object?[] a) => Run(() => a[0] == null || a[1] == null ? null : Conv.Fmt(Conv.Base + (Conv.ToDt(a[0]!) - Conv.ToDt(a[1]!)))), true);
            c.CreateFunction("tsql_datediff", (object?[] a) => Run(() => a[1] == null || a[2] == null ? null : (object)DateDiff((string)a[0]!, Conv.ToDt(a[1]!), Conv.ToDt(a[2]!))), true);
            c.CreateFunction("tsql_dateadd", (object?[] a) => Run(() => a[1] == null || a[2] == null ? null : Conv.Fmt(DateAdd((string)a[0]!, Convert.ToDouble(a[1], CultureInfo.InvariantCulture), Conv.ToDt(a[2]!)))), true);
            c.CreateFunction("tsql_datepart", (object?[] a) => Run(() => a[1] == null ? null : (object)DatePart((string)a[0]!, Conv.ToDt(a[1]!))), true);
            c.CreateFunction("tsql_round", (object?[] a) => Run(() => Round(a[0], I(a[1]), a.Length > 2 && a[2] != null && I(a[2]) != 0)), true);
            c.CreateFunction("tsql_substring", (object?[] a) => Run(() => Substring(a[0], a[1], a[2])), true);
            c.CreateFunction("tsql_right", (object?[] a) => a[0] == null || a[1] == null ? null : (object)Right(Convert.ToString(a[0], CultureInfo.InvariantCulture)!, I(a[1])), true);
            c.CreateFunction("tsql_replicate", (object?[] a) => a[0] == null || a[1] == null || I(a[1]) < 0 ? null : (object)string.Concat(System.Linq.Enumerable.Repeat(Convert.ToString(a[0], CultureInfo.InvariantCulture), I(a[1]))), true);
            c.CreateFunction("tsql_ident", (object?[] a) => (object?)engine.NextIdentity((string)a[0]!), false);
            c.CreateFunction("tsql_identcurrent", (object?[] a) => a[0] == null ? null : engine.IdentCurrent((string)a[0]!), false);
        }

        /// <summary>Division; integer division when both operands are of integer types (intDiv).</summary>
        static object? Div(object? a, object? b, bool intDiv)
        {
            if (a == null || b == null) return null;
            if (b is long lb && lb == 0 || b is double db && db == 0) throw new SqlError(8134, "Divide by zero error encountered.");
            if (intDiv && a is long la && b is long lb2) return lb2 == -1 ? -la : la / lb2;
            return Convert.ToDouble(a, CultureInfo.InvariantCulture) / Convert.ToDouble(b, CultureInfo.InvariantCulture);
        }

        static object? Round(object? v, int n, bool trunc)
        {
            if (v == null) return null;
            if (v is long l)
            {
                if (n >= 0) return l;
                long p = (long)Math.Pow(10, -n);
                return trunc ? l / p * p : (long)Math.Round((decimal)l / p, MidpointRounding.AwayFromZero) * p;
            }
            double d = Convert.ToDouble(v, CultureInfo.InvariantCulture);
            if (Math.Abs(d) >= 7.9e27) return d;
            decimal m = (decimal)d;
            if (n >= 0)
            {
                n = Math.Min(n, 28);
                m = trunc ? Math.Truncate(m * Pow(n)) / Pow(n) : Math.Round(m, n, MidpointRounding.AwayFromZero);
            }
            else
            {
                decimal p = Pow(-n);
                m = (trunc ? Math.Truncate(m / p) : Math.Round(m / p, MidpointRounding.AwayFromZero)) * p;
            }
            return (double)m;
        }

        static decimal Pow(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

        static object? Substring(object? v, object? start, object? len)
        {
            if (v == null || start == null || len == null) return null;
            string s = Convert.ToString(v, CultureInfo.InvariantCulture)!;
            long st = Convert.ToInt64(start, CultureInfo.InvariantCulture), ln = Convert.ToInt64(len, CultureInfo.InvariantCulture);
            if (ln < 0) throw new SqlError(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
            long from = Math.Max(st, 1), to = Math.Min(st + ln, s.Length + 1);
            return to <= from ? "" : s.Substring((int)from - 1, (int)(to - from));
        }

        /// <summary>
        /// A negative length gives an empty string here, while SQL Server's RIGHT raises an
        /// invalid-length error.
        /// </summary>
        static string Right(string s, int n) => n <= 0 ? "" : n >= s.Length ? s : s.Substring(s.Length - n);

        /// <summary>Canonical datepart name for DATEADD/DATEDIFF/DATEPART.</summary>
        public static string? Part(string p) => p.ToLowerInvariant() switch
        {
            "year" or "yy" or "yyyy" => "year",
            "quarter" or "qq" or "q" => "quarter",
            "month" or "mm" or "m" => "month",
            "dayofyear" or "dy" or "y" => "dayofyear",
            "day" or "dd" or "d" => "day",
            "week" or "wk" or "ww" => "week",
            "weekday" or "dw" or "w" => "weekday",
            "hour" or "hh" => "hour",
            "minute" or "mi" or "n" => "minute",
            "second" or "ss" or "s" => "second",
            "millisecond" or "ms" => "millisecond",
            _ => null
        };

        /// <summary>DATEDIFF: the number of datepart boundaries crossed from a to b.</summary>
        public static long DateDiff(string part, DateTime a, DateTime b) => part switch
        {
            "year" => b.Year - a.Year,
            "quarter" => b.Year * 4 + (b.Month - 1) / 3 - (a.Year * 4 + (a.Month - 1) / 3),
            "month" => (b.Year - a.Year) * 12L + b.Month - a.Month,
            "week" => (b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7,
            "hour" => (long)(Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)) / TimeSpan.TicksPerHour,
            "minute" => (long)(Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)) / TimeSpan.TicksPerMinute,
            "second" => (long)(Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)) / TimeSpan.TicksPerSecond,
            "millisecond" => (long)(b - a).TotalMilliseconds,
            _ => (b.Date - a.Date).Days
        };

        static long Trunc(DateTime d, long unit) => d.Ticks / unit * unit;

        public static DateTime DateAdd(string part, double n, DateTime d)
        {
            int i = (int)Math.Truncate(n);
            return part switch
            {
                "year" => d.AddYears(i),
                "quarter" => d.AddMonths(3 * i),
                "month" => d.AddMonths(i),
                "week" => d.AddDays(7 * i),
                "hour" => d.AddHours(i),
                "minute" => d.AddMinutes(i),
                "second" => d.AddSeconds(i),
                "millisecond" => d.AddMilliseconds(i),
                _ => d.AddDays(i)
            };
        }

        /// <summary>
        /// Here week and weekday always count from Sunday, and Sunday gives weekday 1. In SQL
        /// Server both of them follow SET DATEFIRST.
        /// </summary>
        public static long DatePart(string part, DateTime d) => part switch
        {
            "year" => d.Year,
            "quarter" => (d.Month - 1) / 3 + 1,
            "month" => d.Month,
            "dayofyear" => d.DayOfYear,
            "week" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1,
            "weekday" => (int)d.DayOfWeek + 1,
            "hour" => d.Hour,
            "minute" => d.Minute,
            "second" => d.Second,
            "millisecond" => d.Millisecond,
            _ => d.Day
        };
    }
}
