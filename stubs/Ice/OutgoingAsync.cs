// Stand-in for the ZeroC Ice 3.4.2 runtime (not served by any registry): only the members that the slice2cs code in Pelnovex/src calls.
using System.Collections.Generic;
using System.Threading;

namespace IceInternal
{
    public delegate void ProxyTwowayCallback<T>(Ice.AsyncResult r, T cb, Ice.ExceptionCallback excb);

    // Result of a begin_ call. The request goes out and its reply is read inside send__, on the caller's thread;
    // callbacks then run on that thread too (or at once, when added after completion).
    public abstract class OutgoingAsyncBase : Ice.AsyncResult
    {
        public BasicStream istr__;
        public BasicStream ostr__;

        internal readonly Ice.ObjectPrxHelperBase proxy_;
        private readonly string _operation;
        private readonly object _cookie;
        private readonly ManualResetEvent _done = new ManualResetEvent(false);
        private readonly List<Ice.AsyncCallback> _callbacks = new List<Ice.AsyncCallback>();
        private bool _completed;
        private bool _ok;
        private Ice.Exception _exception;

        protected OutgoingAsyncBase(Ice.ObjectPrx proxy, string operation, object cookie)
        {
            proxy_ = (Ice.ObjectPrxHelperBase)proxy;
            _operation = operation;
            _cookie = cookie;
        }

        public static void check__(OutgoingAsyncBase r, Ice.ObjectPrx proxy, string operation)
        {
            if(r == null)
            {
                throw new System.ArgumentNullException("r");
            }
            if(!ReferenceEquals(r.proxy_, proxy))
            {
                throw new System.ArgumentException("proxy for call to end_" + operation + " does not match the proxy used to call begin_" + operation);
            }
            if(r._operation != operation)
            {
                throw new System.ArgumentException("incorrect operation for end_" + operation + " method: " + r._operation);
            }
        }

        // Blocks until completion; raises the call's local exception, or returns false when the reply is a user exception.
        public bool wait__()
        {
            _done.WaitOne();
            lock(_callbacks)
            {
                if(_exception != null)
                {
                    throw _exception;
                }
                return _ok;
            }
        }

        public void throwUserException__()
        {
            Connection.throwUserException(istr__);
        }

        public Ice.AsyncResult whenCompletedWithAsyncCallback(Ice.AsyncCallback cb)
        {
            addCallback(cb);
            return this;
        }

        public void exceptionAsync__(Ice.Exception ex)
        {
            complete(false, ex);
        }

        internal void complete(bool ok, Ice.Exception ex)
        {
            List<Ice.AsyncCallback> callbacks;
            lock(_callbacks)
            {
                if(_completed)
                {
                    return;
                }
                _completed = true;
                _ok = ok;
                _exception = ex;
                callbacks = new List<Ice.AsyncCallback>(_callbacks);
                _callbacks.Clear();
            }
            _done.Set();
            foreach(Ice.AsyncCallback cb in callbacks)
            {
                fire(cb);
            }
        }

        protected void addCallback(Ice.AsyncCallback cb)
        {
            lock(_callbacks)
            {
                if(!_completed)
                {
                    _callbacks.Add(cb);
                    return;
                }
            }
            fire(cb);
        }

        private void fire(Ice.AsyncCallback cb)
        {
            try
            {
                cb(this);
            }
            catch(System.Exception ex)
            {
                // This stub writes a throwing callback's exception straight to standard error; Ice
                // reports it as a warning through the communicator's logger, unless
                // Ice.Warn.AMICallback is set to 0.
                System.Console.Error.WriteLine("Ice: exception raised by the callback of " + _operation + ":\n" + ex);
            }
        }

        public object AsyncState
        {
            get { return _cookie; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return _done; }
        }

        public bool CompletedSynchronously
        {
            get { return true; }
        }

        public bool IsCompleted
        {
            get { lock(_callbacks) { return _completed; } }
        }
    }

    public class OutgoingAsync : OutgoingAsyncBase
    {
        public OutgoingAsync(Ice.ObjectPrx proxy, string operation, object cookie) : base(proxy, operation, cookie)
        {
        }

        // Starts the request message; the caller writes the parameters into ostr__ and closes the encapsulation.
        public void prepare__(string operation, Ice.OperationMode mode, Dictionary<string, string> context, bool explicitContext)
        {
            // explicitContext is ignored and context is passed on as given; in Ice, a call made
            // without an explicit context uses the proxy's own context instead.
            ostr__ = Connection.startRequest(proxy_.reference__, operation, mode, context);
        }

        // Same connection, retry rule and reply handling as the synchronous calls; the final local exception is thrown.
        public bool send__(bool synchronous)
        {
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ del = null;
                try
                {
                    del = proxy_.getDelegate__(true);
                    BasicStream istr;
                    bool ok = ((Ice.ObjectDelM_)del).handler.invoke(ostr__, out istr);
                    istr__ = istr;
                    complete(ok, null);
                    return true;
                }
                catch(LocalExceptionWrapper ex)
                {
                    proxy_.handleExceptionWrapper__(del, ex);
                }
                catch(Ice.LocalException ex)
                {
                    proxy_.handleException__(del, ex, true, ref cnt);
                }
            }
        }
    }

    public abstract class OutgoingAsync<T> : OutgoingAsync, Ice.AsyncResult<T>
    {
        protected OutgoingAsync(Ice.ObjectPrx proxy, string operation, object cookie) : base(proxy, operation, cookie)
        {
        }

        public abstract Ice.AsyncResult<T> whenCompleted(T cb, Ice.ExceptionCallback excb);
    }

    // Hands the typed response callback and exception callback to the helper's <op>_completed__ method.
    public class TwowayOutgoingAsync<T> : OutgoingAsync<T>
    {
        private readonly ProxyTwowayCallback<T> _completed;

        public TwowayOutgoingAsync(Ice.ObjectPrx proxy, string operation, ProxyTwowayCallback<T> completed, object cookie)
            : base(proxy, operation, cookie)
        {
            _completed = completed;
        }

        public override Ice.AsyncResult<T> whenCompleted(T cb, Ice.ExceptionCallback excb)
        {
            addCallback(r => _completed(r, cb, excb));
            return this;
        }
    }
}
