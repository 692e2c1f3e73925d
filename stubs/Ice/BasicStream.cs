// Stand-in for the ZeroC Ice 3.4.2 runtime (not served by any registry): only the members that the slice2cs code in Pelnovex/src calls.
using System.Collections.Generic;
using System.Text;

namespace IceInternal
{
    // Ice encoding 1.0: little-endian, sizes as 1 byte or 255 + int32, strings as size + UTF-8, encapsulations as int32 size + 1.0.
    public sealed class BasicStream
    {
        private static readonly UTF8Encoding utf8 = new UTF8Encoding(false, true);

        private readonly Ice.Communicator _communicator;
        private readonly Stack<int> _encaps = new Stack<int>();
        private byte[] _buf;
        private int _pos;
        private int _size;

        internal BasicStream(Ice.Communicator communicator)
        {
            _communicator = communicator;
            _buf = new byte[256];
        }

        internal BasicStream(Ice.Communicator communicator, byte[] data)
        {
            _communicator = communicator;
            _buf = data;
            _size = data.Length;
        }

        internal byte[] buffer
        {
            get { return _buf; }
        }

        internal int size
        {
            get { return _size; }
        }

        private void expand(int n)
        {
            if(_pos + n > _buf.Length)
            {
                System.Array.Resize(ref _buf, System.Math.Max(_buf.Length * 2, _pos + n));
            }
            _size = _pos + n;
        }

        internal void writeByte(byte v)
        {
            expand(1);
            _buf[_pos++] = v;
        }

        internal void writeBool(bool v)
        {
            writeByte(v ? (byte)1 : (byte)0);
        }

        internal void writeShort(short v)
        {
            expand(2);
            _buf[_pos++] = (byte)v;
            _buf[_pos++] = (byte)(v >> 8);
        }

        internal void writeInt(int v)
        {
            expand(4);
            rewriteInt(v, _pos);
            _pos += 4;
        }

        internal void rewriteInt(int v, int at)
        {
            _buf[at] = (byte)v;
            _buf[at + 1] = (byte)(v >> 8);
            _buf[at + 2] = (byte)(v >> 16);
            _buf[at + 3] = (byte)(v >> 24);
        }

        internal void writeSize(int v)
        {
            if(v < 255)
            {
                writeByte((byte)v);
            }
            else
            {
                writeByte(255);
                writeInt(v);
            }
        }

        public void writeString(string v)
        {
            if(string.IsNullOrEmpty(v))
            {
                writeSize(0);
                return;
            }
            byte[] b;
            try
            {
                b = utf8.GetBytes(v);
            }
            catch(EncoderFallbackException)
            {
                throw new Ice.MarshalException("string is not valid UTF-16");
            }
            writeSize(b.Length);
            expand(b.Length);
            System.Buffer.BlockCopy(b, 0, _buf, _pos, b.Length);
            _pos += b.Length;
        }

        internal void writeStringSeq(string[] v)
        {
            writeSize(v.Length);
            foreach(string s in v)
            {
                writeString(s);
            }
        }

        internal void startWriteEncaps()
        {
            _encaps.Push(_pos);
            writeInt(0);
            writeByte(1);
            writeByte(0);
        }

        public void endWriteEncaps()
        {
            int start = _encaps.Pop();
            rewriteInt(_pos - start, start);
        }

        // Proxy: identity, facet, mode (0 = twoway), secure, then the TCP endpoint (type 1) in its own encapsulation.
        public void writeProxy(Ice.ObjectPrx v)
        {
            if(v == null)
            {
                writeString("");
                writeString("");
                return;
            }
            Reference r = ((Ice.ObjectPrxHelperBase)v).reference__;
            writeString(r.name);
            writeString(r.category);
            writeStringSeq(r.facet.Length == 0 ? new string[0] : new string[] { r.facet });
            // The mode, secure flag and compress flag are always written as twoway, false and
            // false, with exactly one TCP endpoint; Ice writes the proxy's own mode, secure flag
            // and every endpoint it holds.
            writeByte(0);
            writeBool(false);
            writeSize(1);
            writeShort(1);
            startWriteEncaps();
            writeString(r.host);
            writeInt(r.port);
            writeInt(r.timeout);
            writeBool(false);
            endWriteEncaps();
        }

        private void need(int n)
        {
            if(n > _size - _pos)
            {
                throw new Ice.MarshalException("unmarshal out of bounds");
            }
        }

        internal byte readByte()
        {
            need(1);
            return _buf[_pos++];
        }

        internal bool readBool()
        {
            return readByte() != 0;
        }

        internal short readShort()
        {
            need(2);
            short v = (short)(_buf[_pos] | _buf[_pos + 1] << 8);
            _pos += 2;
            return v;
        }

        public int readInt()
        {
            need(4);
            int v = _buf[_pos] | _buf[_pos + 1] << 8 | _buf[_pos + 2] << 16 | _buf[_pos + 3] << 24;
            _pos += 4;
            return v;
        }

        internal int readSize()
        {
            byte b = readByte();
            if(b < 255)
            {
                return b;
            }
            int v = readInt();
            if(v < 0)
            {
                throw new Ice.MarshalException("negative size");
            }
            return v;
        }

        public string readString()
        {
            int n = readSize();
            if(n == 0)
            {
                return "";
            }
            need(n);
            string s;
            try
            {
                s = utf8.GetString(_buf, _pos, n);
            }
            catch(DecoderFallbackException)
            {
                throw new Ice.MarshalException("string is not valid UTF-8");
            }
            _pos += n;
            return s;
        }

        internal string[] readStringSeq()
        {
            int n = readSize();
            need(n);
            string[] v = new string[n];
            for(int i = 0; i < n; ++i)
            {
                v[i] = readString();
            }
            return v;
        }

        public void startReadEncaps()
        {
            int start = _pos;
            int sz = readInt();
            if(sz < 6 || sz > _size - start)
            {
                throw new Ice.MarshalException("bad encapsulation size " + sz);
            }
            byte major = readByte();
            byte minor = readByte();
            if(major != 1 || minor != 0)
            {
                throw new Ice.ProtocolException("unsupported encoding " + major + "." + minor);
            }
            _encaps.Push(start + sz);
        }

        public void endReadEncaps()
        {
            _pos = _encaps.Pop();
        }

        public Ice.ObjectPrx readProxy()
        {
            string name = readString();
            string category = readString();
            if(name.Length == 0)
            {
                return null;
            }
            string[] facet = readStringSeq();
            byte mode = readByte();
            // The secure flag is read and dropped here, whereas Ice keeps it in the proxy it
            // builds.
            readBool();
            int n = readSize();
            // Ice also accepts oneway, batch and datagram modes, and indirect proxies with no
            // endpoints (an adapter id follows the count), which this stub refuses with a
            // MarshalException.
            if(facet.Length > 1 || mode != 0 || n == 0)
            {
                throw new Ice.MarshalException("only twoway proxies with a facet of at most one name and direct endpoints are supported");
            }
            string host = null;
            int port = 0, timeout = -1;
            for(int i = 0; i < n; ++i)
            {
                short type = readShort();
                startReadEncaps();
                // Only the first TCP endpoint is kept and every other endpoint is skipped through
                // its encapsulation; Ice keeps all endpoints in the proxy it returns.
                if(type == 1 && host == null)
                {
                    host = readString();
                    port = readInt();
                    timeout = readInt();
                    readBool();
                }
                endReadEncaps();
            }
            if(host == null)
            {
                throw new Ice.MarshalException("proxy has no tcp endpoint");
            }
            Ice.ObjectPrxHelperBase proxy = new Ice.ObjectPrxHelperBase();
            proxy.setup__(new Reference(_communicator, name, category, facet.Length == 0 ? "" : facet[0], host, port, timeout));
            return proxy;
        }
    }
}
