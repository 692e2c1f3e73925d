// Stand-in for the ZeroC Ice 3.4.2 runtime (not served by any registry): only the members that the slice2cs code in Pelnovex/src calls.
using System.Collections.Generic;

namespace Ice
{
    public static class Util
    {
        public static Communicator initialize()
        {
            return new Communicator();
        }
    }

    // Makes proxies from "<identity>:tcp -h <host> -p <port> [-t <timeout ms>]" and owns their TCP connections.
    public sealed class Communicator
    {
        private readonly List<IceInternal.Connection> _connections = new List<IceInternal.Connection>();
        private bool _destroyed;

        internal Communicator()
        {
        }

        public ObjectPrx stringToProxy(string str)
        {
            lock(_connections)
            {
                if(_destroyed)
                {
                    throw new CommunicatorDestroyedException();
                }
            }
            ObjectPrxHelperBase proxy = new ObjectPrxHelperBase();
            proxy.setup__(IceInternal.Reference.parse(this, str));
            return proxy;
        }

        // Closes every connection (sending the close-connection message); later calls raise CommunicatorDestroyedException.
        public void destroy()
        {
            List<IceInternal.Connection> connections;
            lock(_connections)
            {
                if(_destroyed)
                {
                    return;
                }
                _destroyed = true;
                connections = new List<IceInternal.Connection>(_connections);
                _connections.Clear();
            }
            foreach(IceInternal.Connection c in connections)
            {
                c.close();
            }
        }

        // Reuses an open connection to the same endpoint, or connects (and reads the server's validate-connection message).
        internal IceInternal.Connection getConnection(IceInternal.Reference r)
        {
            lock(_connections)
            {
                if(_destroyed)
                {
                    throw new CommunicatorDestroyedException();
                }
                _connections.RemoveAll(c => c.closed);
                foreach(IceInternal.Connection c in _connections)
                {
                    if(c.host == r.host && c.port == r.port && c.timeout == r.timeout)
                    {
                        return c;
                    }
                }
            }
            IceInternal.Connection connection = new IceInternal.Connection(this, r.host, r.port, r.timeout);
            lock(_connections)
            {
                if(_destroyed)
                {
                    connection.close();
                    throw new CommunicatorDestroyedException();
                }
                _connections.Add(connection);
            }
            return connection;
        }
    }

    public enum OperationMode
    {
        Normal,
        Nonmutating,
        Idempotent
    }

    // Parameter type of the servant-side operation interfaces only; nothing dispatches to servants here.
    public class Current
    {
    }

    public interface AsyncResult : System.IAsyncResult
    {
    }

    public interface AsyncResult<T> : AsyncResult
    {
        AsyncResult<T> whenCompleted(T cb, ExceptionCallback excb);
    }

    public delegate void AsyncCallback(AsyncResult r);

    public delegate void ExceptionCallback(Exception ex);
}
