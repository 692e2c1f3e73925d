// Stand-in licence server for tests: answers the LicenseManager operations over Ice protocol 1.0 and always refuses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace LicenseServer
{
    internal static class Program
    {
        // The only answers it gives: no option, key, setting or date makes it grant a licence.
        private const int RefusedStatus = 1;
        private const string RefusedMessage = "Licencia no valida";

        private const int HeaderSize = 14;
        private const int MessageSizeMax = 1024 * 1024;
        private const byte RequestMsg = 0, ReplyMsg = 2, ValidateConnectionMsg = 3, CloseConnectionMsg = 4;

        private static readonly string[] TypeIds =
        {
            "::Ice::Object",
            "::Pelnovex::LicenseManager::ILicenseManager",
            "::Pelnovex::LicenseManager::ILicenseManagerOther"
        };

        private static int Main(string[] args)
        {
            int port;
            if(args.Length != 1 || !int.TryParse(args[0], out port) || port < 1 || port > 65535)
            {
                Console.Error.WriteLine("usage: dotnet LicenseServer.dll <port>");
                return 2;
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            while(true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using(client)
            {
                try
                {
                    client.NoDelay = true;
                    NetworkStream net = client.GetStream();
                    net.Write(Header(ValidateConnectionMsg, HeaderSize));
                    while(true)
                    {
                        byte[] header = ReadFully(net, HeaderSize);
                        if(header == null)
                        {
                            return; // the client went away
                        }
                        if(header[0] != 'I' || header[1] != 'c' || header[2] != 'e' || header[3] != 'P' || header[4] != 1 || header[6] != 1)
                        {
                            throw new InvalidDataException("not an Ice 1.0 message");
                        }
                        int size = BitConverter.ToInt32(header, 10);
                        if(size < HeaderSize || size > MessageSizeMax || header[9] == 2)
                        {
                            throw new InvalidDataException("bad message size or compressed message");
                        }
                        byte[] body = ReadFully(net, size - HeaderSize);
                        if(body == null)
                        {
                            return;
                        }
                        if(header[8] == CloseConnectionMsg)
                        {
                            return;
                        }
                        // Batch requests (type 1) end the connection here, and so do the
                        // validate-connection messages that Ice clients send as heartbeats. An Ice
                        // server accepts both kinds of message.
                        if(header[8] != RequestMsg)
                        {
                            throw new InvalidDataException("unexpected message type " + header[8]);
                        }
                        byte[] reply = Dispatch(new Reader(body));
                        if(reply != null)
                        {
                            net.Write(reply);
                        }
                    }
                }
                catch(Exception ex) when(ex is IOException || ex is SocketException || ex is InvalidDataException || ex is ObjectDisposedException)
                {
                    Console.Error.WriteLine("connection closed: " + ex.Message);
                }
            }
        }

        // Returns the reply message, or null for a oneway request (request id 0).
        private static byte[] Dispatch(Reader r)
        {
            int requestId = r.Int();
            string name = r.String();
            string category = r.String();
            int facets = r.Size();
            string facet = facets > 0 ? r.String() : "";
            for(int i = 1; i < facets; ++i)
            {
                r.String();
            }
            string operation = r.String();
            r.Byte(); // mode
            int contextSize = r.Size();
            for(int i = 0; i < contextSize; ++i)
            {
                r.String();
                r.String();
            }
            r.StartEncaps();

            Writer w = new Writer();
            w.Bytes(Header(ReplyMsg, 0));
            w.Int(requestId);
            if(facet.Length > 0)
            {
                w.Byte(3); // facet does not exist
                WriteRequestFailed(w, name, category, facet, operation);
            }
            else
            {
                switch(operation)
                {
                    case "setActivation":
                    case "getValidated":
                    case "getValidated2":
                    case "getValidatedForce":
                        Ok(w, () => { w.String(RefusedMessage); w.Int(RefusedStatus); });
                        break;
                    case "setDesactivation":
                        Ok(w, () => w.Int(RefusedStatus));
                        break;
                    case "ice_isA":
                        string id = r.String();
                        Ok(w, () => w.Byte((byte)(Array.IndexOf(TypeIds, id) >= 0 ? 1 : 0)));
                        break;
                    // ice_ping, ice_id and ice_ids come here and get operation-not-exist. An Ice
                    // servant answers these operations for every object.
                    default:
                        w.Byte(4); // operation does not exist
                        WriteRequestFailed(w, name, category, facet, operation);
                        break;
                }
            }
            if(requestId == 0)
            {
                return null;
            }
            byte[] reply = w.ToArray();
            BitConverter.GetBytes(reply.Length).CopyTo(reply, 10);
            return reply;
        }

        private static void Ok(Writer w, Action results)
        {
            w.Byte(0);
            int start = w.Length;
            w.Int(0);
            w.Byte(1);
            w.Byte(0);
            results();
            w.SetInt(start, w.Length - start);
        }

        private static void WriteRequestFailed(Writer w, string name, string category, string facet, string operation)
        {
            w.String(name);
            w.String(category);
            if(facet.Length > 0)
            {
                w.Size(1);
                w.String(facet);
            }
            else
            {
                w.Size(0);
            }
            w.String(operation);
        }

        private static byte[] Header(byte type, int size)
        {
            byte[] h = { (byte)'I', (byte)'c', (byte)'e', (byte)'P', 1, 0, 1, 0, type, 0, 0, 0, 0, 0 };
            BitConverter.GetBytes(size).CopyTo(h, 10);
            return h;
        }

        private static byte[] ReadFully(NetworkStream net, int size)
        {
            byte[] buf = new byte[size];
            for(int got = 0; got < size; )
            {
                int n = net.Read(buf, got, size - got);
                if(n == 0)
                {
                    return null;
                }
                got += n;
            }
            return buf;
        }

        // Ice encoding 1.0 reader (little-endian; sizes as 1 byte or 255 + int32; strings as size + UTF-8).
        private sealed class Reader
        {
            private readonly byte[] _b;
            private int _pos;

            public Reader(byte[] b)
            {
                _b = b;
            }

            private void Need(int n)
            {
                if(n < 0 || n > _b.Length - _pos)
                {
                    throw new InvalidDataException("message too short");
                }
            }

            public byte Byte()
            {
                Need(1);
                return _b[_pos++];
            }

            public int Int()
            {
                Need(4);
                int v = BitConverter.ToInt32(_b, _pos);
                _pos += 4;
                return v;
            }

            public int Size()
            {
                byte b = Byte();
                return b < 255 ? b : Int();
            }

            public string String()
            {
                int n = Size();
                Need(n);
                string s = Encoding.UTF8.GetString(_b, _pos, n);
                _pos += n;
                return s;
            }

            public void StartEncaps()
            {
                int start = _pos;
                int size = Int();
                if(size < 6 || size > _b.Length - start || Byte() != 1 || Byte() != 0)
                {
                    throw new InvalidDataException("bad encapsulation");
                }
            }
        }

        private sealed class Writer
        {
            private readonly List<byte> _b = new List<byte>();

            public int Length
            {
                get { return _b.Count; }
            }

            public void Byte(byte v)
            {
                _b.Add(v);
            }

            public void Bytes(byte[] v)
            {
                _b.AddRange(v);
            }

            public void Int(int v)
            {
                _b.AddRange(BitConverter.GetBytes(v));
            }

            public void SetInt(int at, int v)
            {
                byte[] b = BitConverter.GetBytes(v);
                for(int i = 0; i < 4; ++i)
                {
                    _b[at + i] = b[i];
                }
            }

            public void Size(int v)
            {
                if(v < 255)
                {
                    Byte((byte)v);
                }
                else
                {
                    Byte(255);
                    Int(v);
                }
            }

            public void String(string v)
            {
                byte[] b = Encoding.UTF8.GetBytes(v);
                Size(b.Length);
                Bytes(b);
            }

            public byte[] ToArray()
            {
                return _b.ToArray();
            }
        }
    }
}
