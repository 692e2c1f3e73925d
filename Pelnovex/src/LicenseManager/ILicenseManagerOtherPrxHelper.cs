/*
 * Acts as the client-side Ice proxy for the remote ILicenseManagerOther interface. It offers five
 * operations that send a serial and key, with product and version added for two of them. Each
 * returns an int status, and four of them also return a license string. Each operation has a
 * blocking path, which gets a delegate from the base proxy and loops through the base exception
 * handlers, and an asynchronous begin_/end_ pair: begin_ marshals and sends the request, and end_
 * waits for the reply and unmarshals the license before the status. The static cast helpers and
 * read__ wrap plain Ice proxies as this type, either after an ice_isA check against the server or
 * without one.
 */
namespace Pelnovex
{
	namespace LicenseManager
	{
		/// <summary>
		/// The class is hidden from COM. It inherits delegates, contexts, retry handling and the
		/// twoway checks from Ice.ObjectPrxHelperBase, and adds typed wrappers that marshal each
		/// operation's arguments.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public sealed class ILicenseManagerOtherPrxHelper : global::Ice.ObjectPrxHelperBase, ILicenseManagerOtherPrx
		{
			/// <summary>
			/// Operation name used for the twoway check, the async result check and the request
			/// itself. It must match the name the server dispatches on.
			/// </summary>
			private const string __getValidated_name = "getValidated";
			/// <summary>
			/// Passes a null context and false, so the proxy's own default context applies to this
			/// call.
			/// </summary>
			public int getValidated(string serial, string key, out string license)
			{
				return getValidated(serial, key, out license, null, false);
			}
			
			/// <summary>
			/// Passing true marks the context as explicit, so even a null argument replaces the
			/// proxy's default context (see the null check below).
			/// </summary>
			public int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
			{
				return getValidated(serial, key, out license, context__, true);
			}
			
			/// <summary>
			/// Shared blocking path for both public overloads. It returns the server's status and
			/// fills license through the delegate.
			/// </summary>
			private int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
			{
				// An explicit null becomes the shared empty context, so the call sends no entries
				// instead of falling back to the proxy's defaults.
				if(explicitContext__ && context__ == null)
				{
					context__ = emptyContext_;
				}
				// cnt is declared outside the loop so the handler can keep its attempt count
				// across passes through the ref parameter.
				int cnt = 0;
				// The loop ends only when the delegate returns a result or when an exception
				// escapes a handler. A handler that returns normally sends control round for
				// another attempt with a freshly fetched delegate.
				while(true)
				{
					global::Ice.ObjectDel_ delBase = null;
					try
					{
						// Throws before any request is made if the proxy is not twoway, because
						// the status and the out string need a reply.
						checkTwowayOnly__(__getValidated_name);
						// The delegate is fetched inside the try, so failures while obtaining it
						// also reach the handlers. In that case delBase is still null when it is
						// passed to them.
						delBase = getDelegate__(false);
						// The cast relies on createDelegateM__ and createDelegateD__ below
						// producing ILicenseManagerOther delegates.
						ILicenseManagerOtherDel_ del = (ILicenseManagerOtherDel_)delBase;
						return del.getValidated(serial, key, out license, context__);
					}
					catch(global::IceInternal.LocalExceptionWrapper ex)
					{
						// This exception type wraps a local error together with whether a resend
						// is allowed. The handler either rethrows or returns to let the loop
						// retry.
						handleExceptionWrapper__(delBase, ex);
					}
					catch(global::Ice.LocalException ex)
					{
						// Other local errors go here. cnt is passed by reference so repeated
						// failures across passes are counted by the handler.
						handleException__(delBase, ex, true, ref cnt);
					}
				}
			}
			
			/// <summary>
			/// Operation name for getValidated2, used in the same three places as the getValidated
			/// name.
			/// </summary>
			private const string __getValidated2_name = "getValidated2";
			public int getValidated2(string serial, string key, string product, string version, out string license)
			{
				return getValidated2(serial, key, product, version, out license, null, false);
			}
			
			public int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
			{
				return getValidated2(serial, key, product, version, out license, context__, true);
			}
			
			/// <summary>
			/// Same context and retry logic as getValidated. The delegate sends four strings
			/// instead of two.
			/// </summary>
			private int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
			{
				if(explicitContext__ && context__ == null)
				{
					context__ = emptyContext_;
				}
				int cnt = 0;
				while(true)
				{
					global::Ice.ObjectDel_ delBase = null;
					try
					{
						checkTwowayOnly__(__getValidated2_name);
						delBase = getDelegate__(false);
						ILicenseManagerOtherDel_ del = (ILicenseManagerOtherDel_)delBase;
						// Arguments go to the delegate in the order serial, key, product, version;
						// this order must match the server's parameter list.
						return del.getValidated2(serial, key, product, version, out license, context__);
					}
					catch(global::IceInternal.LocalExceptionWrapper ex)
					{
						handleExceptionWrapper__(delBase, ex);
					}
					catch(global::Ice.LocalException ex)
					{
						handleException__(delBase, ex, true, ref cnt);
					}
				}
			}
			
			/// <summary>
			/// Operation name for getValidatedForce.
			/// </summary>
			private const string __getValidatedForce_name = "getValidatedForce";
			public int getValidatedForce(string serial, string key, out string license)
			{
				return getValidatedForce(serial, key, out license, null, false);
			}
			
			public int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
			{
				return getValidatedForce(serial, key, out license, context__, true);
			}
			
			/// <summary>
			/// Same context and retry logic as getValidated, with the same two inputs and out
			/// string.
			/// </summary>
			private int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
			{
				if(explicitContext__ && context__ == null)
				{
					context__ = emptyContext_;
				}
				int cnt = 0;
				while(true)
				{
					global::Ice.ObjectDel_ delBase = null;
					try
					{
						checkTwowayOnly__(__getValidatedForce_name);
						delBase = getDelegate__(false);
						ILicenseManagerOtherDel_ del = (ILicenseManagerOtherDel_)delBase;
						return del.getValidatedForce(serial, key, out license, context__);
					}
					catch(global::IceInternal.LocalExceptionWrapper ex)
					{
						handleExceptionWrapper__(delBase, ex);
					}
					catch(global::Ice.LocalException ex)
					{
						handleException__(delBase, ex, true, ref cnt);
					}
				}
			}
			
			/// <summary>
			/// Operation name for setActivation.
			/// </summary>
			private const string __setActivation_name = "setActivation";
			public int setActivation(string serial, string key, string product, string version, out string license)
			{
				return setActivation(serial, key, product, version, out license, null, false);
			}
			
			public int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
			{
				return setActivation(serial, key, product, version, out license, context__, true);
			}
			
			/// <summary>
			/// Same context and retry logic as getValidated2, with four string inputs and an out
			/// license.
			/// </summary>
			private int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
			{
				if(explicitContext__ && context__ == null)
				{
					context__ = emptyContext_;
				}
				int cnt = 0;
				while(true)
				{
					global::Ice.ObjectDel_ delBase = null;
					try
					{
						checkTwowayOnly__(__setActivation_name);
						delBase = getDelegate__(false);
						ILicenseManagerOtherDel_ del = (ILicenseManagerOtherDel_)delBase;
						return del.setActivation(serial, key, product, version, out license, context__);
					}
					catch(global::IceInternal.LocalExceptionWrapper ex)
					{
						handleExceptionWrapper__(delBase, ex);
					}
					catch(global::Ice.LocalException ex)
					{
						handleException__(delBase, ex, true, ref cnt);
					}
				}
			}
			
			/// <summary>
			/// Operation name for setDesactivation.
			/// </summary>
			private const string __setDesactivation_name = "setDesactivation";
			public int setDesactivation(string serial, string key)
			{
				return setDesactivation(serial, key, null, false);
			}
			
			public int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__)
			{
				return setDesactivation(serial, key, context__, true);
			}
			
			/// <summary>
			/// Same retry loop, but this operation has no out parameter and only yields the int
			/// status.
			/// </summary>
			private int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
			{
				if(explicitContext__ && context__ == null)
				{
					context__ = emptyContext_;
				}
				int cnt = 0;
				while(true)
				{
					global::Ice.ObjectDel_ delBase = null;
					try
					{
						checkTwowayOnly__(__setDesactivation_name);
						delBase = getDelegate__(false);
						ILicenseManagerOtherDel_ del = (ILicenseManagerOtherDel_)delBase;
						return del.setDesactivation(serial, key, context__);
					}
					catch(global::IceInternal.LocalExceptionWrapper ex)
					{
						handleExceptionWrapper__(delBase, ex);
					}
					catch(global::Ice.LocalException ex)
					{
						handleException__(delBase, ex, true, ref cnt);
					}
				}
			}
			
			/// <summary>
			/// Returns a typed result with no callback attached. The caller finishes it with
			/// end_getValidated or by adding typed callbacks to the result.
			/// </summary>
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated> begin_getValidated(string serial, string key)
			{
				return begin_getValidated(serial, key, null, false, null, null);
			}
			
			/// <summary>
			/// Same as above, but the given context is marked explicit; null is accepted.
			/// </summary>
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated> begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__)
			{
				return begin_getValidated(serial, key, ctx__, true, null, null);
			}
			
			/// <summary>
			/// Generic AsyncCallback form. cookie__ is stored on the result so the callback can
			/// read it back.
			/// </summary>
			public Ice.AsyncResult begin_getValidated(string serial, string key, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_getValidated(serial, key, null, false, cb__, cookie__);
			}
			
			public Ice.AsyncResult begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_getValidated(serial, key, ctx__, true, cb__, cookie__);
			}
			
			/// <summary>
			/// Blocks if needed until the reply arrives, then decodes it. It may be called only
			/// with a result from begin_getValidated on this proxy.
			/// </summary>
			public int end_getValidated(out string license, Ice.AsyncResult r__)
			{
				// A result that is not an OutgoingAsync makes this cast throw
				// InvalidCastException.
				global::IceInternal.OutgoingAsync outAsync__ = (global::IceInternal.OutgoingAsync)r__;
				// Rejects a result that belongs to another proxy or another operation, so a
				// begin_getValidated2 result cannot be ended here.
				global::IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __getValidated_name);
				// wait__ blocks until completion. A false return means the reply carries a user
				// exception instead of results.
				if(!outAsync__.wait__())
				{
					try
					{
						// Rethrows the user exception held in the reply; local errors recorded on
						// the result surface from this call too.
						outAsync__.throwUserException__();
					}
					catch(Ice.UserException ex)
					{
						// getValidated declares no user exceptions, so any that arrives is
						// reported as UnknownUserException carrying its Ice name, with the
						// original as inner exception.
						throw new Ice.UnknownUserException(ex.ice_name(), ex);
					}
				}
				int ret__;
				global::IceInternal.BasicStream is__ = outAsync__.istr__;
				is__.startReadEncaps();
				// The out string is encoded before the return value. For a reply holding license
				// "abc" and status 1, license becomes "abc" and 1 is returned.
				license = is__.readString();
				ret__ = is__.readInt();
				is__.endReadEncaps();
				return ret__;
			}
			
			/// <summary>
			/// Shared async path for all four public overloads. It builds, marshals and sends the
			/// request and hands back the result without waiting.
			/// </summary>
			private Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated> begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
			{
				// Unlike later failures, a non-twoway proxy makes begin_ itself throw instead of
				// recording the error on the result.
				checkAsyncTwowayOnly__(__getValidated_name);
				// The result holds the operation name, the typed completion method below and the
				// cookie. Typed callbacks later reach the server's values through that method.
				global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated> result__ = new global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated>(this, __getValidated_name, getValidated_completed__, cookie__);
				if(cb__ != null)
				{
					// A generic callback is attached only when one was supplied. The typed
					// overloads pass null here.
					result__.whenCompletedWithAsyncCallback(cb__);
				}
				try
				{
					// prepare__ writes the request header, applying ctx__ only when
					// explicitContext__ is true, and opens the parameter encapsulation that the
					// writes below fill.
					result__.prepare__(__getValidated_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
					global::IceInternal.BasicStream os__ = result__.ostr__;
					// Inputs are written in declaration order, serial then key. The server reads
					// them in the same order.
					os__.writeString(serial);
					os__.writeString(key);
					// Closes the encapsulation opened by prepare__; it must come after the last
					// parameter and before sending.
					os__.endWriteEncaps();
					result__.send__(true);
				}
				catch(Ice.LocalException ex)
				{
					// Local errors raised while preparing or sending are stored on the result.
					// They then surface from end_getValidated or the exception callback, and
					// begin_ still returns the result.
					result__.exceptionAsync__(ex);
				}
				return result__;
			}
			
			/// <summary>
			/// Completion method for typed callbacks. It decodes through end_getValidated and then
			/// calls at most one callback; either callback may be null.
			/// </summary>
			private void getValidated_completed__(Ice.AsyncResult r__, Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated cb__, Ice.ExceptionCallback excb__)
			{
				string license;
				int ret__;
				try
				{
					ret__ = end_getValidated(out license, r__);
				}
				catch(Ice.Exception ex)
				{
					// On any Ice error, only the exception callback runs and the success callback
					// is skipped. Without an exception callback, the error is dropped here.
					if(excb__ != null)
					{
						excb__(ex);
					}
					return;
				}
				if(cb__ != null)
				{
					// Status first, then license, which is the reverse of the wire order read in
					// end_getValidated.
					cb__(ret__, license);
				}
			}
			
			/// <summary>
			/// Typed async form of getValidated2 without a callback or context.
			/// </summary>
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated2> begin_getValidated2(string serial, string key, string product, string version)
			{
				return begin_getValidated2(serial, key, product, version, null, false, null, null);
			}
			
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated2> begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__)
			{
				return begin_getValidated2(serial, key, product, version, ctx__, true, null, null);
			}
			
			/// <summary>
			/// Generic callback form; cookie__ travels with the result.
			/// </summary>
			public Ice.AsyncResult begin_getValidated2(string serial, string key, string product, string version, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_getValidated2(serial, key, product, version, null, false, cb__, cookie__);
			}
			
			public Ice.AsyncResult begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_getValidated2(serial, key, product, version, ctx__, true, cb__, cookie__);
			}
			
			/// <summary>
			/// Decodes a getValidated2 reply in the same layout as getValidated: license, then
			/// status. User exceptions are wrapped the same way.
			/// </summary>
			public int end_getValidated2(out string license, Ice.AsyncResult r__)
			{
				global::IceInternal.OutgoingAsync outAsync__ = (global::IceInternal.OutgoingAsync)r__;
				// Ties this end_ to getValidated2 results from this proxy only.
				global::IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __getValidated2_name);
				if(!outAsync__.wait__())
				{
					try
					{
						outAsync__.throwUserException__();
					}
					catch(Ice.UserException ex)
					{
						throw new Ice.UnknownUserException(ex.ice_name(), ex);
					}
				}
				int ret__;
				global::IceInternal.BasicStream is__ = outAsync__.istr__;
				is__.startReadEncaps();
				license = is__.readString();
				ret__ = is__.readInt();
				is__.endReadEncaps();
				return ret__;
			}
			
			/// <summary>
			/// Async path for getValidated2. It marshals four strings and otherwise follows
			/// begin_getValidated.
			/// </summary>
			private Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated2> begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
			{
				checkAsyncTwowayOnly__(__getValidated2_name);
				global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated2> result__ = new global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated2>(this, __getValidated2_name, getValidated2_completed__, cookie__);
				if(cb__ != null)
				{
					result__.whenCompletedWithAsyncCallback(cb__);
				}
				try
				{
					result__.prepare__(__getValidated2_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
					global::IceInternal.BasicStream os__ = result__.ostr__;
					// Write order serial, key, product, version must match the server's parameter
					// order.
					os__.writeString(serial);
					os__.writeString(key);
					os__.writeString(product);
					os__.writeString(version);
					os__.endWriteEncaps();
					result__.send__(true);
				}
				catch(Ice.LocalException ex)
				{
					// Send failures are kept on the result rather than thrown from begin_.
					result__.exceptionAsync__(ex);
				}
				return result__;
			}
			
			/// <summary>
			/// Typed completion for getValidated2. Failures go only to the exception callback, and
			/// success delivers status then license.
			/// </summary>
			private void getValidated2_completed__(Ice.AsyncResult r__, Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidated2 cb__, Ice.ExceptionCallback excb__)
			{
				string license;
				int ret__;
				try
				{
					ret__ = end_getValidated2(out license, r__);
				}
				catch(Ice.Exception ex)
				{
					if(excb__ != null)
					{
						excb__(ex);
					}
					return;
				}
				if(cb__ != null)
				{
					cb__(ret__, license);
				}
			}
			
			/// <summary>
			/// Typed async form of getValidatedForce without a callback or context.
			/// </summary>
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidatedForce> begin_getValidatedForce(string serial, string key)
			{
				return begin_getValidatedForce(serial, key, null, false, null, null);
			}
			
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidatedForce> begin_getValidatedForce(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__)
			{
				return begin_getValidatedForce(serial, key, ctx__, true, null, null);
			}
			
			public Ice.AsyncResult begin_getValidatedForce(string serial, string key, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_getValidatedForce(serial, key, null, false, cb__, cookie__);
			}
			
			public Ice.AsyncResult begin_getValidatedForce(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_getValidatedForce(serial, key, ctx__, true, cb__, cookie__);
			}
			
			/// <summary>
			/// Decodes a getValidatedForce reply: license string first, then the int status.
			/// </summary>
			public int end_getValidatedForce(out string license, Ice.AsyncResult r__)
			{
				global::IceInternal.OutgoingAsync outAsync__ = (global::IceInternal.OutgoingAsync)r__;
				global::IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __getValidatedForce_name);
				if(!outAsync__.wait__())
				{
					try
					{
						outAsync__.throwUserException__();
					}
					catch(Ice.UserException ex)
					{
						throw new Ice.UnknownUserException(ex.ice_name(), ex);
					}
				}
				int ret__;
				global::IceInternal.BasicStream is__ = outAsync__.istr__;
				is__.startReadEncaps();
				license = is__.readString();
				ret__ = is__.readInt();
				is__.endReadEncaps();
				return ret__;
			}
			
			/// <summary>
			/// Async path for getValidatedForce. It sends serial and key, like begin_getValidated.
			/// </summary>
			private Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidatedForce> begin_getValidatedForce(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
			{
				checkAsyncTwowayOnly__(__getValidatedForce_name);
				global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidatedForce> result__ = new global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidatedForce>(this, __getValidatedForce_name, getValidatedForce_completed__, cookie__);
				if(cb__ != null)
				{
					result__.whenCompletedWithAsyncCallback(cb__);
				}
				try
				{
					result__.prepare__(__getValidatedForce_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
					global::IceInternal.BasicStream os__ = result__.ostr__;
					os__.writeString(serial);
					os__.writeString(key);
					os__.endWriteEncaps();
					result__.send__(true);
				}
				catch(Ice.LocalException ex)
				{
					// Local errors are deferred to the result.
					result__.exceptionAsync__(ex);
				}
				return result__;
			}
			
			/// <summary>
			/// Typed completion for getValidatedForce, with the same callback rules as
			/// getValidated_completed__.
			/// </summary>
			private void getValidatedForce_completed__(Ice.AsyncResult r__, Pelnovex.LicenseManager.Callback_ILicenseManagerOther_getValidatedForce cb__, Ice.ExceptionCallback excb__)
			{
				string license;
				int ret__;
				try
				{
					ret__ = end_getValidatedForce(out license, r__);
				}
				catch(Ice.Exception ex)
				{
					if(excb__ != null)
					{
						excb__(ex);
					}
					return;
				}
				if(cb__ != null)
				{
					cb__(ret__, license);
				}
			}
			
			/// <summary>
			/// Typed async form of setActivation without a callback or context.
			/// </summary>
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setActivation> begin_setActivation(string serial, string key, string product, string version)
			{
				return begin_setActivation(serial, key, product, version, null, false, null, null);
			}
			
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setActivation> begin_setActivation(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__)
			{
				return begin_setActivation(serial, key, product, version, ctx__, true, null, null);
			}
			
			public Ice.AsyncResult begin_setActivation(string serial, string key, string product, string version, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_setActivation(serial, key, product, version, null, false, cb__, cookie__);
			}
			
			public Ice.AsyncResult begin_setActivation(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_setActivation(serial, key, product, version, ctx__, true, cb__, cookie__);
			}
			
			/// <summary>
			/// Decodes a setActivation reply: license first, then status.
			/// </summary>
			public int end_setActivation(out string license, Ice.AsyncResult r__)
			{
				global::IceInternal.OutgoingAsync outAsync__ = (global::IceInternal.OutgoingAsync)r__;
				global::IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __setActivation_name);
				if(!outAsync__.wait__())
				{
					try
					{
						outAsync__.throwUserException__();
					}
					catch(Ice.UserException ex)
					{
						throw new Ice.UnknownUserException(ex.ice_name(), ex);
					}
				}
				int ret__;
				global::IceInternal.BasicStream is__ = outAsync__.istr__;
				is__.startReadEncaps();
				license = is__.readString();
				ret__ = is__.readInt();
				is__.endReadEncaps();
				return ret__;
			}
			
			/// <summary>
			/// Async path for setActivation. It sends four strings in declaration order.
			/// </summary>
			private Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setActivation> begin_setActivation(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
			{
				checkAsyncTwowayOnly__(__setActivation_name);
				global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setActivation> result__ = new global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setActivation>(this, __setActivation_name, setActivation_completed__, cookie__);
				if(cb__ != null)
				{
					result__.whenCompletedWithAsyncCallback(cb__);
				}
				try
				{
					result__.prepare__(__setActivation_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
					global::IceInternal.BasicStream os__ = result__.ostr__;
					os__.writeString(serial);
					os__.writeString(key);
					os__.writeString(product);
					os__.writeString(version);
					os__.endWriteEncaps();
					result__.send__(true);
				}
				catch(Ice.LocalException ex)
				{
					// Errors here appear later through end_setActivation or the exception
					// callback.
					result__.exceptionAsync__(ex);
				}
				return result__;
			}
			
			/// <summary>
			/// Typed completion for setActivation. The success callback gets status then license.
			/// </summary>
			private void setActivation_completed__(Ice.AsyncResult r__, Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setActivation cb__, Ice.ExceptionCallback excb__)
			{
				string license;
				int ret__;
				try
				{
					ret__ = end_setActivation(out license, r__);
				}
				catch(Ice.Exception ex)
				{
					if(excb__ != null)
					{
						excb__(ex);
					}
					return;
				}
				if(cb__ != null)
				{
					cb__(ret__, license);
				}
			}
			
			/// <summary>
			/// Typed async form of setDesactivation without a callback or context.
			/// </summary>
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setDesactivation> begin_setDesactivation(string serial, string key)
			{
				return begin_setDesactivation(serial, key, null, false, null, null);
			}
			
			public Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setDesactivation> begin_setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__)
			{
				return begin_setDesactivation(serial, key, ctx__, true, null, null);
			}
			
			public Ice.AsyncResult begin_setDesactivation(string serial, string key, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_setDesactivation(serial, key, null, false, cb__, cookie__);
			}
			
			public Ice.AsyncResult begin_setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
			{
				return begin_setDesactivation(serial, key, ctx__, true, cb__, cookie__);
			}
			
			/// <summary>
			/// Decodes a setDesactivation reply, which holds only the int status.
			/// </summary>
			public int end_setDesactivation(Ice.AsyncResult r__)
			{
				global::IceInternal.OutgoingAsync outAsync__ = (global::IceInternal.OutgoingAsync)r__;
				global::IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __setDesactivation_name);
				if(!outAsync__.wait__())
				{
					try
					{
						outAsync__.throwUserException__();
					}
					catch(Ice.UserException ex)
					{
						throw new Ice.UnknownUserException(ex.ice_name(), ex);
					}
				}
				int ret__;
				global::IceInternal.BasicStream is__ = outAsync__.istr__;
				is__.startReadEncaps();
				// With no out parameter, the status is the only value inside the encapsulation.
				ret__ = is__.readInt();
				is__.endReadEncaps();
				return ret__;
			}
			
			/// <summary>
			/// Async path for setDesactivation. It sends serial and key.
			/// </summary>
			private Ice.AsyncResult<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setDesactivation> begin_setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
			{
				checkAsyncTwowayOnly__(__setDesactivation_name);
				global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setDesactivation> result__ = new global::IceInternal.TwowayOutgoingAsync<Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setDesactivation>(this, __setDesactivation_name, setDesactivation_completed__, cookie__);
				if(cb__ != null)
				{
					result__.whenCompletedWithAsyncCallback(cb__);
				}
				try
				{
					result__.prepare__(__setDesactivation_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
					global::IceInternal.BasicStream os__ = result__.ostr__;
					os__.writeString(serial);
					os__.writeString(key);
					os__.endWriteEncaps();
					result__.send__(true);
				}
				catch(Ice.LocalException ex)
				{
					result__.exceptionAsync__(ex);
				}
				return result__;
			}
			
			/// <summary>
			/// Typed completion for setDesactivation. The success callback receives only the
			/// status.
			/// </summary>
			private void setDesactivation_completed__(Ice.AsyncResult r__, Pelnovex.LicenseManager.Callback_ILicenseManagerOther_setDesactivation cb__, Ice.ExceptionCallback excb__)
			{
				int ret__;
				try
				{
					ret__ = end_setDesactivation(r__);
				}
				catch(Ice.Exception ex)
				{
					if(excb__ != null)
					{
						excb__(ex);
					}
					return;
				}
				if(cb__ != null)
				{
					cb__(ret__);
				}
			}
			
			/// <summary>
			/// Null in gives null out. A proxy already of this type is returned as is, with no
			/// remote call. Otherwise the server is asked through ice_isA, and null is returned if
			/// it does not implement the interface.
			/// </summary>
			public static Pelnovex.LicenseManager.ILicenseManagerOtherPrx checkedCast(global::Ice.ObjectPrx b)
			{
				if(b == null)
				{
					return null;
				}
				// The local type test avoids a round trip when b is already an
				// ILicenseManagerOtherPrx.
				Pelnovex.LicenseManager.ILicenseManagerOtherPrx d = b as Pelnovex.LicenseManager.ILicenseManagerOtherPrx;
				if(d == null && b.ice_isA(ice_staticId()))
				{
					global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper h = new global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper();
					// copyFrom__ gives the new helper b's settings, so the result refers to the
					// same object.
					h.copyFrom__(b);
					d = h;
				}
				return d;
			}
			
			/// <summary>
			/// Same as the overload above, but ctx is sent with the ice_isA request. Errors from
			/// that request are not caught here.
			/// </summary>
			public static Pelnovex.LicenseManager.ILicenseManagerOtherPrx checkedCast(global::Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
			{
				if(b == null)
				{
					return null;
				}
				Pelnovex.LicenseManager.ILicenseManagerOtherPrx d = b as Pelnovex.LicenseManager.ILicenseManagerOtherPrx;
				if(d == null && b.ice_isA(ice_staticId(), ctx))
				{
					global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper h = new global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper();
					h.copyFrom__(b);
					d = h;
				}
				return d;
			}
			
			/// <summary>
			/// Switches to facet f through ice_facet and always asks the server, even if b is
			/// already this type, because the facet gives a different target.
			/// </summary>
			public static Pelnovex.LicenseManager.ILicenseManagerOtherPrx checkedCast(global::Ice.ObjectPrx b, string f)
			{
				if(b == null)
				{
					return null;
				}
				global::Ice.ObjectPrx bb = b.ice_facet(f);
				try
				{
					if(bb.ice_isA(ice_staticId()))
					{
						global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper h = new global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper();
						h.copyFrom__(bb);
						return h;
					}
				}
				catch(Ice.FacetNotExistException)
				{
				}
				// Reached when the facet does not exist or the object there is not this interface.
				// A missing facet yields null rather than an exception.
				return null;
			}
			
			/// <summary>
			/// Facet form that also sends ctx with the ice_isA request.
			/// </summary>
			public static Pelnovex.LicenseManager.ILicenseManagerOtherPrx checkedCast(global::Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
			{
				if(b == null)
				{
					return null;
				}
				global::Ice.ObjectPrx bb = b.ice_facet(f);
				try
				{
					if(bb.ice_isA(ice_staticId(), ctx))
					{
						global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper h = new global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper();
						h.copyFrom__(bb);
						return h;
					}
				}
				catch(Ice.FacetNotExistException)
				{
				}
				return null;
			}
			
			/// <summary>
			/// Performs no remote check: any non-null proxy is wrapped as this type without
			/// verifying what the server implements.
			/// </summary>
			public static Pelnovex.LicenseManager.ILicenseManagerOtherPrx uncheckedCast(global::Ice.ObjectPrx b)
			{
				if(b == null)
				{
					return null;
				}
				Pelnovex.LicenseManager.ILicenseManagerOtherPrx d = b as Pelnovex.LicenseManager.ILicenseManagerOtherPrx;
				if(d == null)
				{
					global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper h = new global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper();
					h.copyFrom__(b);
					d = h;
				}
				return d;
			}
			
			/// <summary>
			/// Always builds a new helper for facet f without contacting the server, even when b is
			/// already this type.
			/// </summary>
			public static Pelnovex.LicenseManager.ILicenseManagerOtherPrx uncheckedCast(global::Ice.ObjectPrx b, string f)
			{
				if(b == null)
				{
					return null;
				}
				global::Ice.ObjectPrx bb = b.ice_facet(f);
				global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper h = new global::Pelnovex.LicenseManager.ILicenseManagerOtherPrxHelper();
				h.copyFrom__(bb);
				return h;
			}
			
			/// <summary>
			/// Type ids for this interface. Index 0 is the Ice root type and index 1 this
			/// interface, which ice_staticId returns and checkedCast sends to ice_isA.
			/// </summary>
			public static readonly string[] ids__ = 
			{
				"::Ice::Object",
				"::Pelnovex::LicenseManager::ILicenseManagerOther"
			};
			
			public static string ice_staticId()
			{
				return ids__[1];
			}
			
			/// <summary>
			/// Supplies the delegate that the blocking methods cast to ILicenseManagerOtherDel_ on
			/// the marshalled path.
			/// </summary>
			protected override global::Ice.ObjectDelM_ createDelegateM__()
			{
				return new ILicenseManagerOtherDelM_();
			}
			
			/// <summary>
			/// Supplies the delegate of the same interface for the direct path.
			/// </summary>
			protected override global::Ice.ObjectDelD_ createDelegateD__()
			{
				return new ILicenseManagerOtherDelD_();
			}
			
			/// <summary>
			/// Writes the proxy into an outgoing stream; read__ is its counterpart.
			/// </summary>
			public static void write__(IceInternal.BasicStream os__, ILicenseManagerOtherPrx v__)
			{
				os__.writeProxy(v__);
			}
			
			/// <summary>
			/// Reads a proxy from a stream. A null proxy stays null, and any other is wrapped like
			/// uncheckedCast, without a type check.
			/// </summary>
			public static ILicenseManagerOtherPrx read__(IceInternal.BasicStream is__)
			{
				Ice.ObjectPrx proxy = is__.readProxy();
				if(proxy != null)
				{
					ILicenseManagerOtherPrxHelper result = new ILicenseManagerOtherPrxHelper();
					result.copyFrom__(proxy);
					return result;
				}
				return null;
			}
		}
	}
}
