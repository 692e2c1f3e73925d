// Stand-in for the ZeroC Ice 3.4.2 runtime (not served by any registry): only the members that the slice2cs code in Pelnovex/src calls.
using System.Collections.Generic;
using System.Globalization;

namespace Ice
{
    public interface ObjectPrx
    {
        bool ice_isA(string id);
        bool ice_isA(string id, Dictionary<string, string> context);
        ObjectPrx ice_facet(string facet);
    }

    public class ObjectPrxHelperBase : ObjectPrx
    {
        // Ice's default Ice.RetryIntervals=0: a call that failed before reaching the server is retried once, at once.
        private const int RetryCount = 1;

        protected static readonly Dictionary<string, string> emptyContext_ = new Dictionary<string, string>();

        private IceInternal.Reference _reference;
        private ObjectDel_ _delegate;

        internal IceInternal.Reference reference__
        {
            get { return _reference; }
        }

        internal void setup__(IceInternal.Reference r)
        {
            _reference = r;
        }

        public bool ice_isA(string id)
        {
            return ice_isA(id, null, false);
        }

        public bool ice_isA(string id, Dictionary<string, string> context)
        {
            return ice_isA(id, context, true);
        }

        private bool ice_isA(string id, Dictionary<string, string> context, bool explicitContext)
        {
            if(explicitContext && context == null)
            {
                context = emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                ObjectDel_ del = null;
                try
                {
                    checkTwowayOnly__("ice_isA");
                    del = getDelegate__(false);
                    return del.ice_isA(id, context);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(del, ex);
                }
                catch(LocalException ex)
                {
                    handleException__(del, ex, true, ref cnt);
                }
            }
        }

        public ObjectPrx ice_facet(string facet)
        {
            facet = facet ?? "";
            if(facet == _reference.facet)
            {
                return this;
            }
            ObjectPrxHelperBase proxy = new ObjectPrxHelperBase();
            proxy.setup__(_reference.changeFacet(facet));
            return proxy;
        }

        // Every proxy made by this runtime is twoway, so there is nothing to reject.
        protected void checkTwowayOnly__(string name)
        {
        }

        /// <summary>
        /// Ice throws System.ArgumentException here for a proxy that is not twoway; this stub
        /// checks nothing.
        /// </summary>
        protected void checkAsyncTwowayOnly__(string name)
        {
        }

        // There are no collocated servants in this process, so the marshalling delegate (createDelegateM__) is always used.
        public ObjectDel_ getDelegate__(bool ami)
        {
            lock(this)
            {
                if(_delegate == null)
                {
                    ObjectDelM_ del = createDelegateM__();
                    del.setup__(_reference);
                    _delegate = del;
                }
                return _delegate;
            }
        }

        // The request may have reached the server: retried only when the wrapper says that keeps at-most-once.
        public int handleExceptionWrapper__(ObjectDel_ del, IceInternal.LocalExceptionWrapper ex)
        {
            forgetDelegate(del);
            if(!ex.retry())
            {
                throw ex.get();
            }
            return 0;
        }

        // The request did not reach the server: connection failures are retried RetryCount times, the rest rethrown.
        public int handleException__(ObjectDel_ del, LocalException ex, bool sleep, ref int cnt)
        {
            forgetDelegate(del);
            if(!(ex is SocketException || ex is TimeoutException || ex is CloseConnectionException) || ++cnt > RetryCount)
            {
                throw ex;
            }
            return cnt;
        }

        // The delegate is not copied: a typed helper builds its own, and shares the connection through the communicator.
        public void copyFrom__(ObjectPrx from)
        {
            ObjectPrxHelperBase h = (ObjectPrxHelperBase)from;
            lock(h)
            {
                _reference = h._reference;
            }
        }

        protected virtual ObjectDelM_ createDelegateM__()
        {
            return new ObjectDelM_();
        }

        protected virtual ObjectDelD_ createDelegateD__()
        {
            return new ObjectDelD_();
        }

        private void forgetDelegate(ObjectDel_ del)
        {
            lock(this)
            {
                if(del != null && _delegate == del)
                {
                    _delegate = null;
                }
            }
        }
    }

    public interface ObjectDel_
    {
        bool ice_isA(string id, Dictionary<string, string> context);
    }

    // Marshalling delegate: sends each call over the proxy's connection.
    public class ObjectDelM_ : ObjectDel_
    {
        protected IceInternal.RequestHandler handler__;

        internal IceInternal.RequestHandler handler
        {
            get { return handler__; }
        }

        internal void setup__(IceInternal.Reference r)
        {
            handler__ = new IceInternal.RequestHandler(r, r.communicator.getConnection(r));
        }

        public bool ice_isA(string id, Dictionary<string, string> context)
        {
            IceInternal.Outgoing og = handler__.getOutgoing("ice_isA", OperationMode.Nonmutating, context);
            IceInternal.BasicStream os = og.ostr();
            os.writeString(id);
            os.endWriteEncaps();
            bool ok = og.invoke();
            try
            {
                if(!ok)
                {
                    og.throwUserException();
                }
                IceInternal.BasicStream @is = og.istr();
                @is.startReadEncaps();
                bool ret = @is.readBool();
                @is.endReadEncaps();
                return ret;
            }
            catch(LocalException ex)
            {
                throw new IceInternal.LocalExceptionWrapper(ex, false);
            }
        }
    }

    // Collocated delegate: never chosen by getDelegate__, as no servants live in this process.
    public class ObjectDelD_ : ObjectDel_
    {
        public bool ice_isA(string id, Dictionary<string, string> context)
        {
            throw new CollocationOptimizationException();
        }
    }
}

namespace IceInternal
{
    // What a proxy points at: identity, facet and one TCP endpoint.
    internal sealed class Reference
    {
        internal readonly Ice.Communicator communicator;
        internal readonly string name, category, facet, host;
        internal readonly int port, timeout;

        internal Reference(Ice.Communicator communicator, string name, string category, string facet, string host, int port, int timeout)
        {
            this.communicator = communicator;
            this.name = name;
            this.category = category;
            this.facet = facet;
            this.host = host;
            this.port = port;
            this.timeout = timeout;
        }

        internal Reference changeFacet(string f)
        {
            return new Reference(communicator, name, category, f, host, port, timeout);
        }

        // "[category/]name:tcp -h host -p port [-t timeout]"; a timeout of -1 (the default) means none.
        internal static Reference parse(Ice.Communicator communicator, string str)
        {
            int colon = str == null ? -1 : str.IndexOf(':');
            if(colon < 0)
            {
                throw new Ice.ProxyParseException(str ?? "");
            }
            string ident = str.Substring(0, colon).Trim();
            string name = ident, category = "";
            int slash = ident.IndexOf('/');
            if(slash >= 0)
            {
                category = ident.Substring(0, slash);
                name = ident.Substring(slash + 1);
            }
            if(name.Length == 0 || ident.IndexOfAny(new char[] { ' ', '\t', '"', '\'', '\\' }) >= 0)
            {
                throw new Ice.ProxyParseException(str);
            }
            string endpoint = str.Substring(colon + 1);
            string[] t = endpoint.Split(new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
            if(t.Length == 0 || t[0] != "tcp" || t.Length % 2 == 0)
            {
                throw new Ice.EndpointParseException(endpoint);
            }
            string host = null;
            int port = 0, timeout = -1;
            for(int i = 1; i < t.Length; i += 2)
            {
                bool valid;
                switch(t[i])
                {
                    case "-h":
                        host = t[i + 1];
                        valid = true;
                        break;
                    case "-p":
                        valid = int.TryParse(t[i + 1], NumberStyles.None, CultureInfo.InvariantCulture, out port) && port > 0 && port <= 65535;
                        break;
                    case "-t":
                        valid = int.TryParse(t[i + 1], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out timeout) && (timeout > 0 || timeout == -1);
                        break;
                    default:
                        valid = false;
                        break;
                }
                if(!valid)
                {
                    throw new Ice.EndpointParseException(endpoint);
                }
            }
            if(host == null || port == 0)
            {
                throw new Ice.EndpointParseException(endpoint);
            }
            return new Reference(communicator, name, category, "", host, port, timeout);
        }
    }
}
