// Stand-in for Microsoft SQL Server (test and development only): the TDS 7.x endpoint, byte readers and writers.
using System;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>A malformed or unsupported client message; the connection is dropped.</summary>
    sealed class TdsProtocolException : Exception
    {
        public TdsProtocolException(string message) : base(message) { }
    }

    /// <summary>Reads little-endian TDS values from one reassembled message.</summary>
    sealed class TdsReader
    {
        readonly byte[] b;
        public int Pos;
        public TdsReader(byte[] bytes, int pos = 0) { b = bytes; Pos = pos; }
        public bool AtEnd => Pos >= b.Length;
        public int Remaining => b.Length - Pos;
        public byte Peek() { Need(1); return b[Pos]; }

        void Need(int n)
        {
            if (n < 0 || Pos + n > b.Length) throw new TdsProtocolException("truncated TDS message");
        }

        public byte U8() { Need(1); return b[Pos++]; }
        public ushort U16() { Need(2); ushort v = (ushort)(b[Pos] | b[Pos + 1] << 8); Pos += 2; return v; }
        public int I32() { Need(4); int v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
        public uint U32() => (uint)I32();
        public long I64() { Need(8); long v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
        public ulong U64() => (ulong)I64();
        public byte[] Bytes(int n) { Need(n); var r = new byte[n]; Buffer.BlockCopy(b, Pos, r, 0, n); Pos += n; return r; }
        public string Ucs2(int chars) { Need(chars * 2); string s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Ucs2(U8());
        public string UsVarChar() => Ucs2(U16());
    }

    /// <summary>Builds a TDS message body (little-endian unless the name says BE).</summary>
    sealed class TdsWriter
    {
        readonly MemoryStream m = new MemoryStream();
        public int Length => (int)m.Length;
        public void U8(int v) => m.WriteByte((byte)v);
        public void U16(int v) { m.WriteByte((byte)v); m.WriteByte((byte)(v >> 8)); }
        public void U16BE(int v) { m.WriteByte((byte)(v >> 8)); m.WriteByte((byte)v); }
        public void I32(int v) => m.Write(BitConverter.GetBytes(v), 0, 4);
        public void U32BE(uint v) { U16BE((int)(v >> 16)); U16BE((int)(v & 0xFFFF)); }
        public void I64(long v) => m.Write(BitConverter.GetBytes(v), 0, 8);
        public void Bytes(byte[] v) => m.Write(v, 0, v.Length);
        public void Ucs2(string s) => Bytes(Encoding.Unicode.GetBytes(s));
        public void BVarChar(string s) { if (s.Length > 255) s = s.Substring(0, 255); U8(s.Length); Ucs2(s); }
        public void UsVarChar(string s) { if (s.Length > 32000) s = s.Substring(0, 32000); U16(s.Length); Ucs2(s); }
        public void BVarByte(byte[] v) { U8(v.Length); Bytes(v); }

        public void Patch16(int pos, int v)
        {
            long end = m.Position;
            m.Position = pos; U16(v); m.Position = end;
        }

        public int Read16(int pos) { var a = m.GetBuffer(); return a[pos] | a[pos + 1] << 8; }
        public byte[] ToArray() => m.ToArray();
    }
}
