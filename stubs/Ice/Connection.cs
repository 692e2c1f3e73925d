// Stand-in for the ZeroC Ice 3.4.2 runtime (not served by any registry): only the members that the slice2cs code in Pelnovex/src calls.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace IceInternal
{
    // One synchronous request at a time on the connection held by a marshalling delegate.
    public sealed class RequestHandler
    {
        internal readonly Reference reference;
        private readonly Connection _connection;

        internal RequestHandler(Reference reference, Connection connection)
        {
            this.reference = reference;
            _connection = connection;
        }

        public Outgoing getOutgoing(string operation, Ice.OperationMode mode, Dictionary<string, string> context)
        {
            return new Outgoing(this, Connection.startRequest(reference, operation, mode, context));
        }

        // Sends a request built by startRequest; true for reply status OK, false for a user exception.
        internal bool invoke(BasicStream os, out BasicStream istr)
        {
            byte status;
            istr = _connection.invoke(os, out status);
            try
            {
                return Connection.checkReply(status, istr);
            }
            catch(Ice.LocalException ex)
            {
                throw new LocalExceptionWrapper(ex, false);
            }
        }
    }

    // A synchronous two-way call: the delegate writes the parameters into ostr(), invoke() sends them and reads the reply.
    public sealed class Outgoing
    {
        private readonly RequestHandler _handler;
        private readonly BasicStream _os;
        private BasicStream _is;

        internal Outgoing(RequestHandler handler, BasicStream os)
        {
            _handler = handler;
            _os = os;
        }

        public BasicStream ostr()
        {
            return _os;
        }

        public BasicStream istr()
        {
            return _is;
        }

        public bool invoke()
        {
            return _handler.invoke(_os, out _is);
        }

        public void throwUserException()
        {
            Connection.throwUserException(_is);
        }
    }

    // An Ice protocol 1.0 connection over TCP.
    internal sealed class Connection
    {
        private const int HeaderSize = 14;
        /// <summary>
        /// Fixed at 1 MB in this stub; Ice reads this limit from the Ice.MessageSizeMax property,
        /// whose default is the same 1024 KB.
        /// </summary>
        private const int MessageSizeMax = 1024 * 1024;
        private const byte RequestMsg = 0, ReplyMsg = 2, ValidateConnectionMsg = 3, CloseConnectionMsg = 4;

        internal readonly string host;
        internal readonly int port, timeout;
        private readonly Ice.Communicator _communicator;
        private readonly object _mutex = new object();
        private readonly Socket _socket;
        private int _nextRequestId = 1;
        private volatile bool _closed;

        internal bool closed
        {
            get { return _closed; }
        }

        // Connects and reads the server's validate-connection message; failures here are before any request was sent.
        internal Connection(Ice.Communicator communicator, string host, int port, int timeout)
        {
            _communicator = communicator;
            this.host = host;
            this.port = port;
            this.timeout = timeout;
            _socket = connect(host, port, timeout);
            try
            {
                byte[] header = read(HeaderSize, true);
                checkHeader(header);
                if(header[8] != ValidateConnectionMsg || getInt(header, 10) != HeaderSize)
                {
                    throw new Ice.ProtocolException("expected a validate connection message");
                }
            }
            catch(Ice.LocalException)
            {
                abort();
                throw;
            }
        }

        internal static BasicStream startRequest(Reference r, string operation, Ice.OperationMode mode, Dictionary<string, string> context)
        {
            BasicStream os = new BasicStream(r.communicator);
            writeHeader(os, RequestMsg);
            os.writeInt(0); // request id, set by invoke
            os.writeString(r.name);
            os.writeString(r.category);
            os.writeStringSeq(r.facet.Length == 0 ? new string[0] : new string[] { r.facet });
            os.writeString(operation);
            os.writeByte((byte)mode);
            // A null context is sent as an empty one in this stub; Ice sends the proxy's own
            // context and merges in the communicator's implicit context instead.
            if(context == null)
            {
                os.writeSize(0);
            }
            else
            {
                os.writeSize(context.Count);
                foreach(KeyValuePair<string, string> e in context)
                {
                    os.writeString(e.Key);
                    os.writeString(e.Value);
                }
            }
            os.startWriteEncaps();
            return os;
        }

        // Reply status 0 = OK, 1 = user exception; 2..7 carry the Ice exceptions raised here.
        internal static bool checkReply(byte status, BasicStream @is)
        {
            switch(status)
            {
                case 0:
                    return true;
                case 1:
                    return false;
                case 2:
                case 3:
                case 4:
                {
                    string name = @is.readString();
                    string category = @is.readString();
                    string[] facet = @is.readStringSeq();
                    string operation = @is.readString();
                    string id = category.Length == 0 ? name : category + "/" + name;
                    string f = facet.Length == 0 ? "" : facet[0];
                    if(status == 2)
                    {
                        throw new Ice.ObjectNotExistException(id, f, operation);
                    }
                    if(status == 3)
                    {
                        throw new Ice.FacetNotExistException(id, f, operation);
                    }
                    throw new Ice.OperationNotExistException(id, f, operation);
                }
                case 5:
                    throw new Ice.UnknownLocalException(@is.readString());
                case 6:
                    throw new Ice.UnknownUserException(@is.readString());
                case 7:
                    throw new Ice.UnknownException(@is.readString());
                default:
                    throw new Ice.ProtocolException("unknown reply status " + status);
            }
        }

        // No user exception types are known here: the exception's type id is read and raised as UnknownUserException.
        internal static void throwUserException(BasicStream @is)
        {
            @is.startReadEncaps();
            @is.readBool(); // uses classes
            // Only the first type id is read and the exception is raised at once; Ice first looks
            // for a factory for that id and, for unknown ids, slices through to the base types
            // before giving up with UnknownUserException.
            string id = @is.readString();
            @is.endReadEncaps();
            throw new Ice.UnknownUserException(id);
        }

        // Raises a plain LocalException when the request was not sent (retryable), a LocalExceptionWrapper otherwise.
        internal BasicStream invoke(BasicStream os, out byte status)
        {
            // The lock is held from send until the matching reply is read, so a call from another
            // thread waits for the whole round trip; Ice keeps many requests outstanding on one
            // connection and matches each reply to its request by id.
            lock(_mutex)
            {
                if(_closed || readable())
                {
                    // An idle connection with something to read was closed by the server: the request was not sent.
                    abort();
                    throw new Ice.CloseConnectionException();
                }
                int requestId = _nextRequestId;
                _nextRequestId = requestId == int.MaxValue ? 1 : requestId + 1;
                os.rewriteInt(os.size, 10);
                os.rewriteInt(requestId, HeaderSize);
                try
                {
                    send(os.buffer, os.size);
                    while(true)
                    {
                        byte[] header = read(HeaderSize, false);
                        checkHeader(header);
                        int size = getInt(header, 10);
                        if(size < HeaderSize || size > MessageSizeMax)
                        {
                            throw new Ice.ProtocolException("bad message size " + size);
                        }
                        byte[] body = read(size - HeaderSize, false);
                        switch(header[8])
                        {
                            case ReplyMsg:
                            {
                                // A compression flag of 2 is refused here, while Ice decompresses
                                // such a message with bzip2 when that support is present.
                                if(header[9] == 2)
                                {
                                    throw new Ice.ProtocolException("compressed messages are not supported");
                                }
                                BasicStream @is = new BasicStream(_communicator, body);
                                if(@is.readInt() != requestId)
                                {
                                    // Ice raises the more specific UnknownRequestIdException for
                                    // this case, which is a kind of ProtocolException; this stub
                                    // raises a plain ProtocolException.
                                    throw new Ice.ProtocolException("reply for an unknown request id");
                                }
                                status = @is.readByte();
                                return @is;
                            }
                            case ValidateConnectionMsg:
                                continue;
                            case CloseConnectionMsg:
                                // A graceful close guarantees the outstanding request was not dispatched.
                                abort();
                                throw new LocalExceptionWrapper(new Ice.CloseConnectionException(), true);
                            default:
                                // Ice raises UnknownMessageException, a kind of ProtocolException,
                                // for a message type it does not know; this stub raises a plain
                                // ProtocolException.
                                throw new Ice.ProtocolException("unexpected message type " + header[8]);
                        }
                    }
                }
                catch(Ice.LocalException ex)
                {
                    abort();
                    throw new LocalExceptionWrapper(ex, false);
                }
            }
        }

        // Graceful close: the close-connection message, then the socket.
        internal void close()
        {
            lock(_mutex)
            {
                if(!_closed)
                {
                    try
                    {
                        BasicStream os = new BasicStream(_communicator);
                        writeHeader(os, CloseConnectionMsg);
                        os.rewriteInt(os.size, 10);
                        send(os.buffer, os.size);
                    }
                    catch(Ice.LocalException)
                    {
                    }
                }
                abort();
            }
        }

        private void abort()
        {
            _closed = true;
            try
            {
                _socket.Close();
            }
            catch(System.Exception)
            {
            }
        }

        private bool readable()
        {
            try
            {
                return _socket.Poll(0, SelectMode.SelectRead);
            }
            catch(System.Exception)
            {
                return true;
            }
        }

        private static void writeHeader(BasicStream os, byte type)
        {
            os.writeByte((byte)'I');
            os.writeByte((byte)'c');
            os.writeByte((byte)'e');
            os.writeByte((byte)'P');
            os.writeByte(1); // protocol 1.0
            os.writeByte(0);
            os.writeByte(1); // encoding 1.0
            os.writeByte(0);
            os.writeByte(type);
            os.writeByte(0); // not compressed
            os.writeInt(HeaderSize); // message size, set before sending
        }

        private static void checkHeader(byte[] h)
        {
            if(h[0] != 'I' || h[1] != 'c' || h[2] != 'e' || h[3] != 'P')
            {
                throw new Ice.ProtocolException("bad magic in message header");
            }
            if(h[4] != 1 || h[5] != 0 || h[6] != 1 || h[7] != 0)
            {
                throw new Ice.ProtocolException("unsupported protocol " + h[4] + "." + h[5] + " or encoding " + h[6] + "." + h[7]);
            }
        }

        private static int getInt(byte[] b, int at)
        {
            return b[at] | b[at + 1] << 8 | b[at + 2] << 16 | b[at + 3] << 24;
        }

        private static Socket connect(string host, int port, int timeout)
        {
            IPAddress[] addresses;
            try
            {
                addresses = Dns.GetHostAddresses(host);
            }
            catch(System.Exception ex)
            {
                throw new Ice.ConnectFailedException("cannot resolve host " + host, ex);
            }
            Ice.LocalException failure = new Ice.ConnectFailedException("no address for host " + host, null);
            foreach(IPAddress address in addresses)
            {
                Socket s = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    if(timeout > 0)
                    {
                        System.IAsyncResult r = s.BeginConnect(address, port, null, null);
                        if(!r.AsyncWaitHandle.WaitOne(timeout))
                        {
                            s.Close();
                            failure = new Ice.ConnectTimeoutException("connect to " + address + ":" + port + " timed out");
                            continue;
                        }
                        s.EndConnect(r);
                        s.ReceiveTimeout = timeout;
                        s.SendTimeout = timeout;
                    }
                    else
                    {
                        s.Connect(address, port);
                    }
                    s.NoDelay = true;
                    return s;
                }
                catch(SocketException ex)
                {
                    s.Close();
                    string what = "connect to " + address + ":" + port + " failed: " + ex.Message;
                    failure = ex.SocketErrorCode == SocketError.ConnectionRefused
                        ? new Ice.ConnectionRefusedException(what, ex)
                        : new Ice.ConnectFailedException(what, ex);
                }
            }
            throw failure;
        }

        private void send(byte[] buf, int size)
        {
            try
            {
                for(int sent = 0; sent < size; )
                {
                    sent += _socket.Send(buf, sent, size - sent, SocketFlags.None);
                }
            }
            catch(System.Exception ex) when(ex is SocketException || ex is System.ObjectDisposedException)
            {
                throw socketFailure(ex, false);
            }
        }

        private byte[] read(int size, bool connecting)
        {
            byte[] buf = new byte[size];
            try
            {
                for(int got = 0; got < size; )
                {
                    int n = _socket.Receive(buf, got, size - got, SocketFlags.None);
                    if(n == 0)
                    {
                        throw new Ice.ConnectionLostException("connection closed by the peer", null);
                    }
                    got += n;
                }
            }
            catch(System.Exception ex) when(ex is SocketException || ex is System.ObjectDisposedException)
            {
                throw socketFailure(ex, connecting);
            }
            return buf;
        }

        private Ice.LocalException socketFailure(System.Exception ex, bool connecting)
        {
            SocketException se = ex as SocketException;
            if(se != null && (se.SocketErrorCode == SocketError.TimedOut || se.SocketErrorCode == SocketError.WouldBlock))
            {
                string what = "no data from " + host + ":" + port + " within " + timeout + " ms";
                return connecting ? new Ice.ConnectTimeoutException(what) : new Ice.TimeoutException(what);
            }
            return new Ice.ConnectionLostException("connection to " + host + ":" + port + " lost: " + ex.Message, ex);
        }
    }
}
