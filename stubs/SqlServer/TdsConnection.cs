// Stand-in for Microsoft SQL Server (test and development only): the TDS 7.x endpoint, one client connection.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    sealed partial class TdsConnection
    {
        public static readonly string ServerName = Environment.MachineName;
        static int s_nextSpid = 50;
        static long s_nextTransaction;

        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly IEngine engine;
        readonly ushort spid;
        ISession? session;
        int packetSize = 4096;
        uint tdsVersion;
        byte[] transaction = new byte[8];   // current transaction descriptor, all zero when none

        TdsConnection(TcpClient c, IEngine e)
        {
            client = c; engine = e;
            client.NoDelay = true;
            stream = c.GetStream();
            spid = (ushort)Interlocked.Increment(ref s_nextSpid);
        }

        /// <summary>Serves one client until it disconnects.</summary>
        public static void Serve(TcpClient c, IEngine e) => new TdsConnection(c, e).Run();

        void Run()
        {
            try
            {
                while (true)
                {
                    var msg = ReadMessage();
                    if (msg == null) return;
                    var (type, status, data) = msg.Value;
                    switch (type)
                    {
                        case 18: PreLogin(data); break;
                        case 16: if (!Login(data)) return; break;
                        case 1: case 3: case 14:
                            if (session == null) throw new TdsProtocolException("request before login");
                            Request(type, status, data);
                            break;
                        // An attention is answered with a DONE at once, but a request is read and
                        // run to completion on this thread before the next message is read, so
                        // nothing is ever cancelled, unlike SQL Server, which stops the running
                        // batch.
                        case 6:
                            var w = new TdsWriter();
                            TdsTokens.WriteDone(w, TdsTokens.Done, TdsTokens.DoneAttn, 0, 0);
                            Send(w);
                            break;
                        default: throw new TdsProtocolException($"unsupported TDS packet type {type}");
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (TdsProtocolException e) { Console.Error.WriteLine($"SqlServer stand-in: connection {spid}: {e.Message}"); }
            catch (Exception e) { Console.Error.WriteLine($"SqlServer stand-in: connection {spid}: {e}"); }
            finally
            {
                try { session?.Dispose(); } catch (Exception e) { Console.Error.WriteLine($"SqlServer stand-in: {e.Message}"); }
                client.Close();
            }
        }

        // ---- packets ----

        void ReadFully(byte[] b, int offset, int n)
        {
            while (n > 0)
            {
                int k = stream.Read(b, offset, n);
                if (k <= 0) throw new EndOfStreamException();
                offset += k; n -= k;
            }
        }

        /// <summary>Reads one message (packets up to EOM); null when the client closed the connection.</summary>
        (byte type, byte status, byte[] data)? ReadMessage()
        {
            var header = new byte[8];
            int first = stream.Read(header, 0, 1);
            if (first <= 0) return null;
            if (header[0] == 0x16)
                throw new TdsProtocolException("the client starts TLS before TDS (Encrypt=Strict / TDS 8); the stand-in has no TLS: use Encrypt=false");
            ReadFully(header, 1, 7);
            byte type = header[0], status = header[1];
            var body = new MemoryStream();
            while (true)
            {
                int len = header[2] << 8 | header[3];
                if (len < 8) throw new TdsProtocolException("bad packet length");
                var part = new byte[len - 8];
                ReadFully(part, 0, part.Length);
                body.Write(part, 0, part.Length);
                if ((header[1] & 0x01) != 0) break;
                ReadFully(header, 0, 8);
            }
            return (type, status, body.ToArray());
        }

        /// <summary>Sends a tabular-result message split into packets of the negotiated size.</summary>
        void Send(TdsWriter w)
        {
            byte[] data = w.ToArray();
            int chunk = packetSize - 8, off = 0;
            byte id = 1;
            var outBuf = new MemoryStream();
            do
            {
                int n = Math.Min(chunk, data.Length - off);
                bool last = off + n >= data.Length;
                outBuf.WriteByte(0x04); outBuf.WriteByte((byte)(last ? 1 : 0));
                outBuf.WriteByte((byte)((n + 8) >> 8)); outBuf.WriteByte((byte)(n + 8));
                outBuf.WriteByte((byte)(spid >> 8)); outBuf.WriteByte((byte)spid);
                outBuf.WriteByte(id++); outBuf.WriteByte(0);
                outBuf.Write(data, off, n);
                off += n;
            } while (off < data.Length);
            stream.Write(outBuf.GetBuffer(), 0, (int)outBuf.Length);
        }

        // ---- PRELOGIN and LOGIN7 ----

        void PreLogin(byte[] data)
        {
            int encryption = 0;
            for (int p = 0; p + 5 <= data.Length && data[p] != 0xFF; p += 5)
            {
                int off = data[p + 1] << 8 | data[p + 2], len = data[p + 3] << 8 | data[p + 4];
                if (data[p] == 1 && len >= 1 && off < data.Length) encryption = data[off];
            }
            if (encryption == 1 || encryption == 3)
                Console.Error.WriteLine("SqlServer stand-in: the client requires encryption; the stand-in has no TLS (use Encrypt=false)");
            // The reply always reports encryption as not supported and a fixed version, unlike SQL
            // Server, which can negotiate TLS and reports its own build; a client that requires
            // encryption is only warned about here and fails later.
            byte[] version = { 10, 50, 0x06, 0x40, 0, 0 };                   // 10.50.1600
            var options = new (byte token, byte[] value)[]
            {
                (0, version), (1, new byte[] { 2 }) /* ENCRYPT_NOT_SUP */, (2, new byte[] { 0 }) /* INSTOPT ok */,
                (3, Array.Empty<byte>()) /* THREADID */, (4, new byte[] { 0 }) /* MARS off */,
            };
            var w = new TdsWriter();
            int offset = options.Length * 5 + 1;
            foreach (var (token, value) in options)
            {
                w.U8(token); w.U16BE(offset); w.U16BE(value.Length);
                offset += value.Length;
            }
            w.U8(0xFF);
            foreach (var (_, value) in options) w.Bytes(value);
            Send(w);
        }

        bool Login(byte[] data)
        {
            var r = new TdsReader(data);
            r.U32();
            uint version = r.U32();
            uint requestedPacket = r.U32();
            string Field(int at)
            {
                int off = data[at] | data[at + 1] << 8, chars = data[at + 2] | data[at + 3] << 8;
                return chars == 0 || off + chars * 2 > data.Length ? "" : Encoding.Unicode.GetString(data, off, chars * 2);
            }
            // The user name and password are never read and the database name is not checked, so
            // any login succeeds for any database name, unlike SQL Server, which authenticates the
            // login and rejects an unknown or inaccessible database.
            string database = Field(68);
            if (database.Length == 0) database = "master";
            var w = new TdsWriter();
            if ((data[25] & 0x80) != 0 || version < 0x72090002)
            {
                string why = version < 0x72090002 ? "the stand-in needs TDS 7.2 or later" : "integrated security is not supported by the stand-in";
                TdsTokens.WriteMessage(w, true, 18456, 1, 14, $"Login failed: {why}.", 1);
                TdsTokens.WriteDone(w, TdsTokens.Done, TdsTokens.DoneError, 0, 0);
                Send(w);
                return false;
            }
            tdsVersion = version >= 0x74000004u ? 0x74000004u : version >= 0x730B0003u ? 0x730B0003u : version >= 0x730A0003u ? 0x730A0003u : 0x72090002u;
            int size = requestedPacket == 0 ? 4096 : (int)Math.Clamp(requestedPacket, 512u, 32767u);

            TdsTokens.WriteEnvChange(w, 1, database, "master");
            TdsTokens.WriteMessage(w, false, 5701, 2, 0, $"Changed database context to '{database}'.", 1);
            TdsTokens.WriteEnvChange(w, 7, TdsTokens.Collation, Array.Empty<byte>());
            TdsTokens.WriteEnvChange(w, 2, "us_english", "");
            TdsTokens.WriteMessage(w, false, 5703, 1, 0, "Changed language setting to us_english.", 1);
            // LOGINACK: interface SQL_TSQL, TDS version (big-endian), program name, program version 10.50.1600
            w.U8(0xAD); int lenPos = w.Length; w.U16(0);
            w.U8(1); w.U32BE(tdsVersion); w.BVarChar("Microsoft SQL Server"); w.U8(10); w.U8(50); w.U8(0x06); w.U8(0x40);
            w.Patch16(lenPos, w.Length - lenPos - 2);
            TdsTokens.WriteEnvChange(w, 4, size.ToString(), packetSize.ToString());
            TdsTokens.WriteDone(w, TdsTokens.Done, 0, 0, 0);
            session = engine.OpenSession();
            Send(w);
            packetSize = size;
            return true;
        }

        // ---- requests ----

        /// <summary>Skips ALL_HEADERS (TDS 7.2+); the transaction descriptor in it is not needed.</summary>
        static void SkipAllHeaders(TdsReader r)
        {
            int start = r.Pos;
            int total = r.I32();
            if (total < 4 || total > r.Remaining + 4) throw new TdsProtocolException("bad ALL_HEADERS");
            r.Pos = start + total;
        }

        void Request(byte type, byte status, byte[] data)
        {
            var s = session!;
            var w = new TdsWriter();
            if ((status & 0x18) != 0)   // RESETCONNECTION / RESETCONNECTIONSKIPTRAN
            {
                try { s.Reset(); }
                catch (Exception e) { Console.Error.WriteLine($"SqlServer stand-in: reset failed: {e.Message}"); }
                if (!s.InTransaction) transaction = new byte[8];
                TdsTokens.WriteEnvChange(w, 18, Array.Empty<byte>(), Array.Empty<byte>());
            }
            bool before = s.InTransaction;
            var r = new TdsReader(data);
            SkipAllHeaders(r);
            if (type == 1)
            {
                var sink = new TdsSink(w, false);
                string sql = r.Ucs2(r.Remaining / 2);
                Run(sink, () => s.Execute(sql, Array.Empty<Param>(), sink));
                TransactionChange(w, before, sink.AnyError ? 10 : 9);
                sink.FinishBatch();
            }
            else if (type == 3) Rpc(r, w, before);
            else TransactionManager(r, w, before);
            Send(w);
        }

        /// <summary>Runs an engine call, reporting any failure to the sink as an error.</summary>
        static void Run(IResultSink sink, Action call)
        {
            try { call(); }
            catch (SqlError e) { sink.Error(e); }
            catch (Exception e)
            {
                Console.Error.WriteLine($"SqlServer stand-in: engine failure: {e}");
                sink.Error(new SqlError(50000, "Stand-in engine failure: " + e.Message));
            }
        }

        /// <summary>Reports a change of the session's transaction state as ENVCHANGE 8 (begin) or 9/10 (commit/rollback).</summary>
        void TransactionChange(TdsWriter w, bool before, int endType)
        {
            bool after = session!.InTransaction;
            if (after == before) return;
            if (after)
            {
                transaction = BitConverter.GetBytes(Interlocked.Increment(ref s_nextTransaction));
                TdsTokens.WriteEnvChange(w, 8, transaction, Array.Empty<byte>());
            }
            else
            {
                TdsTokens.WriteEnvChange(w, endType, Array.Empty<byte>(), transaction);
                transaction = new byte[8];
            }
        }

        void TransactionManager(TdsReader r, TdsWriter w, bool before)
        {
            var s = session!;
            var sink = new TdsSink(w, false);
            int request = r.U16();
            switch (request)
            {
                case 5:     // TM_BEGIN_XACT
                    // The isolation level and transaction name that follow the request type are
                    // never read, unlike SQL Server, which applies the requested isolation level
                    // to the new transaction.
                    Run(sink, s.BeginTransaction);
                    TransactionChange(w, before, 10);
                    break;
                case 7:     // TM_COMMIT_XACT
                case 8:     // TM_ROLLBACK_XACT
                    r.BVarChar();
                    bool beginAgain = !r.AtEnd && (r.U8() & 0x01) != 0;
                    Run(sink, request == 7 ? s.Commit : s.Rollback);
                    TransactionChange(w, before, request == 7 ? 9 : 10);
                    if (beginAgain && !s.InTransaction)
                    {
                        Run(sink, s.BeginTransaction);
                        TransactionChange(w, false, 10);
                    }
                    break;
                default:
                    // Distributed-transaction requests, which SQL Server serves through a
                    // distributed transaction coordinator, always get error 8509 here.
                    sink.Error(new SqlError(8509, $"The stand-in does not support transaction manager request {request} (distributed transactions)."));
                    break;
            }
            sink.FinishBatch();
        }
    }
}
