// Stand-in for the ZeroC Ice 3.4.2 runtime (not served by any registry): only the members that the slice2cs code in Pelnovex/src calls.
namespace Ice
{
    public abstract class Exception : System.Exception
    {
        protected Exception(string message, System.Exception inner) : base(message, inner) { }
        public abstract string ice_name();
    }

    public abstract class LocalException : Exception
    {
        protected LocalException(string message, System.Exception inner) : base(message, inner) { }
    }

    public abstract class UserException : Exception
    {
        protected UserException(string message, System.Exception inner) : base(message, inner) { }
    }

    // Reply status 2..4: the server has no such object, facet or operation.
    public abstract class RequestFailedException : LocalException
    {
        /// <summary>
        /// id is a plain string in this stub; in Ice, RequestFailedException.id is an Ice.Identity,
        /// and only facet and operation are strings.
        /// </summary>
        public readonly string id, facet, operation;
        protected RequestFailedException(string kind, string id, string facet, string operation)
            : base(kind + ": identity '" + id + "', facet '" + facet + "', operation '" + operation + "'", null)
        {
            this.id = id; this.facet = facet; this.operation = operation;
        }
    }

    public class ObjectNotExistException : RequestFailedException
    {
        public ObjectNotExistException(string id, string facet, string operation) : base("object does not exist", id, facet, operation) { }
        public override string ice_name() { return "Ice::ObjectNotExistException"; }
    }

    public class FacetNotExistException : RequestFailedException
    {
        public FacetNotExistException(string id, string facet, string operation) : base("facet does not exist", id, facet, operation) { }
        public override string ice_name() { return "Ice::FacetNotExistException"; }
    }

    public class OperationNotExistException : RequestFailedException
    {
        public OperationNotExistException(string id, string facet, string operation) : base("operation does not exist", id, facet, operation) { }
        public override string ice_name() { return "Ice::OperationNotExistException"; }
    }

    // Reply status 5..7, and a user exception of a type this side does not know.
    public class UnknownException : LocalException
    {
        public readonly string unknown;
        public UnknownException(string unknown) : this(unknown, null) { }
        protected UnknownException(string unknown, System.Exception inner) : base(unknown, inner) { this.unknown = unknown; }
        public override string ice_name() { return "Ice::UnknownException"; }
    }

    public class UnknownLocalException : UnknownException
    {
        public UnknownLocalException(string unknown) : base(unknown, null) { }
        public override string ice_name() { return "Ice::UnknownLocalException"; }
    }

    public class UnknownUserException : UnknownException
    {
        public UnknownUserException(string unknown) : base(unknown, null) { }
        public UnknownUserException(string unknown, System.Exception ex) : base(unknown, ex) { }
        public override string ice_name() { return "Ice::UnknownUserException"; }
    }

    public class SocketException : LocalException
    {
        /// <summary>
        /// Ice derives SocketException from SyscallException and gives it an integer error field;
        /// this stub has only a message and an inner exception.
        /// </summary>
        public SocketException(string message, System.Exception inner) : base(message, inner) { }
        public override string ice_name() { return "Ice::SocketException"; }
    }

    public class ConnectFailedException : SocketException
    {
        public ConnectFailedException(string message, System.Exception inner) : base(message, inner) { }
        public override string ice_name() { return "Ice::ConnectFailedException"; }
    }

    public class ConnectionRefusedException : ConnectFailedException
    {
        public ConnectionRefusedException(string message, System.Exception inner) : base(message, inner) { }
        public override string ice_name() { return "Ice::ConnectionRefusedException"; }
    }

    public class ConnectionLostException : SocketException
    {
        public ConnectionLostException(string message, System.Exception inner) : base(message, inner) { }
        public override string ice_name() { return "Ice::ConnectionLostException"; }
    }

    public class TimeoutException : LocalException
    {
        public TimeoutException(string message) : base(message, null) { }
        public override string ice_name() { return "Ice::TimeoutException"; }
    }

    public class ConnectTimeoutException : TimeoutException
    {
        public ConnectTimeoutException(string message) : base(message) { }
        public override string ice_name() { return "Ice::ConnectTimeoutException"; }
    }

    public class ProtocolException : LocalException
    {
        /// <summary>
        /// The reason goes only into Message here; Ice's ProtocolException also keeps it in a
        /// public reason field.
        /// </summary>
        public ProtocolException(string reason) : base(reason, null) { }
        public override string ice_name() { return "Ice::ProtocolException"; }
    }

    // The server closed the connection gracefully; a request still outstanding was not dispatched.
    public class CloseConnectionException : ProtocolException
    {
        public CloseConnectionException() : base("connection closed by the server") { }
        public override string ice_name() { return "Ice::CloseConnectionException"; }
    }

    public class MarshalException : ProtocolException
    {
        public MarshalException(string reason) : base(reason) { }
        public override string ice_name() { return "Ice::MarshalException"; }
    }

    public class ProxyParseException : LocalException
    {
        /// <summary>
        /// Ice's ProxyParseException keeps the unparsed text in a public str field; this stub puts
        /// it only inside the message, as EndpointParseException below also does.
        /// </summary>
        public ProxyParseException(string str) : base("cannot parse proxy '" + str + "'", null) { }
        public override string ice_name() { return "Ice::ProxyParseException"; }
    }

    public class EndpointParseException : LocalException
    {
        public EndpointParseException(string str) : base("cannot parse endpoint '" + str + "'", null) { }
        public override string ice_name() { return "Ice::EndpointParseException"; }
    }

    public class CommunicatorDestroyedException : LocalException
    {
        public CommunicatorDestroyedException() : base("communicator destroyed", null) { }
        public override string ice_name() { return "Ice::CommunicatorDestroyedException"; }
    }

    // Raised by the collocated (DelD_) delegates: there are no collocated servants here.
    public class CollocationOptimizationException : LocalException
    {
        public CollocationOptimizationException() : base("collocated dispatch is not available", null) { }
        public override string ice_name() { return "Ice::CollocationOptimizationException"; }
    }
}

namespace IceInternal
{
    // A failure after the request may have reached the server; retry() says whether resending keeps at-most-once.
    public class LocalExceptionWrapper : System.Exception
    {
        private readonly Ice.LocalException _ex;
        private readonly bool _retry;

        public LocalExceptionWrapper(Ice.LocalException ex, bool retry) : base(ex.Message, ex)
        {
            _ex = ex;
            _retry = retry;
        }

        public Ice.LocalException get() { return _ex; }
        public bool retry() { return _retry; }
    }
}
