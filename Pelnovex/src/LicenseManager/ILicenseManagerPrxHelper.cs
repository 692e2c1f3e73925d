namespace Pelnovex
{
    namespace LicenseManager
    {
        using Ice;
        using IceInternal;
        using System;
        using System.Collections.Generic;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        [System.Runtime.InteropServices.ComVisible(false)]
        public sealed class ILicenseManagerPrxHelper : Ice.ObjectPrxHelperBase, ILicenseManagerPrx
        {
            #region Operations
            
            public int getValidated(string serial, string key, out string license)
            {
                return getValidated(serial, key, out license, null, false);
            }
            
            public int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
            {
                return getValidated(serial, key, out license, context__, true);
            }
            
            private int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
            {
                if(explicitContext__ && context__ == null)
                {
                    context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                }
                int cnt__ = 0;
                while(true)
                {
                    Ice.ObjectDel_ del__ = null;
                    try
                    {
                        checkTwowayOnly__(__getValidated_name);
                        del__ = getDelegate__(false);
                        ILicenseManagerDel_ del__Cast = (ILicenseManagerDel_) del__;
                        return del__Cast.getValidated(serial, key, out license, context__);
                    }
                    catch(IceInternal.LocalExceptionWrapper ex__)
                    {
                        handleExceptionWrapper__(del__, ex__);
                    }
                    catch(Ice.LocalException ex__)
                    {
                        handleException__(del__, ex__, true, ref cnt__);
                    }
                }
            }
            
            private const string __getValidated_name = "getValidated";
            
            public int getValidated2(string serial, string key, string product, string version, out string license)
            {
                return getValidated2(serial, key, product, version, out license, null, false);
            }
            
            public int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
            {
                return getValidated2(serial, key, product, version, out license, context__, true);
            }
            
            private int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
            {
                if(explicitContext__ && context__ == null)
                {
                    context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                }
                int cnt__ = 0;
                while(true)
                {
                    Ice.ObjectDel_ del__ = null;
                    try
                    {
                        checkTwowayOnly__(__getValidated2_name);
                        del__ = getDelegate__(false);
                        ILicenseManagerDel_ del__Cast = (ILicenseManagerDel_) del__;
                        return del__Cast.getValidated2(serial, key, product, version, out license, context__);
                    }
                    catch(IceInternal.LocalExceptionWrapper ex__)
                    {
                        handleExceptionWrapper__(del__, ex__);
                    }
                    catch(Ice.LocalException ex__)
                    {
                        handleException__(del__, ex__, true, ref cnt__);
                    }
                }
            }
            
            private const string __getValidated2_name = "getValidated2";
            
            public int getValidatedForce(string serial, string key, out string license)
            {
                return getValidatedForce(serial, key, out license, null, false);
            }
            
            public int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
            {
                return getValidatedForce(serial, key, out license, context__, true);
            }
            
            private int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
            {
                if(explicitContext__ && context__ == null)
                {
                    context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                }
                int cnt__ = 0;
                while(true)
                {
                    Ice.ObjectDel_ del__ = null;
                    try
                    {
                        checkTwowayOnly__(__getValidatedForce_name);
                        del__ = getDelegate__(false);
                        ILicenseManagerDel_ del__Cast = (ILicenseManagerDel_) del__;
                        return del__Cast.getValidatedForce(serial, key, out license, context__);
                    }
                    catch(IceInternal.LocalExceptionWrapper ex__)
                    {
                        handleExceptionWrapper__(del__, ex__);
                    }
                    catch(Ice.LocalException ex__)
                    {
                        handleException__(del__, ex__, true, ref cnt__);
                    }
                }
            }
            
            private const string __getValidatedForce_name = "getValidatedForce";
            
            public int setActivation(string serial, string key, string product, string version, out string license)
            {
                return setActivation(serial, key, product, version, out license, null, false);
            }
            
            public int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
            {
                return setActivation(serial, key, product, version, out license, context__, true);
            }
            
            private int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
            {
                if(explicitContext__ && context__ == null)
                {
                    context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                }
                int cnt__ = 0;
                while(true)
                {
                    Ice.ObjectDel_ del__ = null;
                    try
                    {
                        checkTwowayOnly__(__setActivation_name);
                        del__ = getDelegate__(false);
                        ILicenseManagerDel_ del__Cast = (ILicenseManagerDel_) del__;
                        return del__Cast.setActivation(serial, key, product, version, out license, context__);
                    }
                    catch(IceInternal.LocalExceptionWrapper ex__)
                    {
                        handleExceptionWrapper__(del__, ex__);
                    }
                    catch(Ice.LocalException ex__)
                    {
                        handleException__(del__, ex__, true, ref cnt__);
                    }
                }
            }
            
            private const string __setActivation_name = "setActivation";
            
            public int setDesactivation(string serial, string key)
            {
                return setDesactivation(serial, key, null, false);
            }
            
            public int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__)
            {
                return setDesactivation(serial, key, context__, true);
            }
            
            private int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
            {
                if(explicitContext__ && context__ == null)
                {
                    context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                }
                int cnt__ = 0;
                while(true)
                {
                    Ice.ObjectDel_ del__ = null;
                    try
                    {
                        checkTwowayOnly__(__setDesactivation_name);
                        del__ = getDelegate__(false);
                        ILicenseManagerDel_ del__Cast = (ILicenseManagerDel_) del__;
                        return del__Cast.setDesactivation(serial, key, context__);
                    }
                    catch(IceInternal.LocalExceptionWrapper ex__)
                    {
                        handleExceptionWrapper__(del__, ex__);
                    }
                    catch(Ice.LocalException ex__)
                    {
                        handleException__(del__, ex__, true, ref cnt__);
                    }
                }
            }
            
            private const string __setDesactivation_name = "setDesactivation";
            
            public Ice.AsyncResult<Callback_ILicenseManager_getValidated> begin_getValidated(string serial, string key)
            {
                return begin_getValidated(serial, key, null, false, null, null);
            }
            
            public Ice.AsyncResult<Callback_ILicenseManager_getValidated> begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__)
            {
                return begin_getValidated(serial, key, ctx__, true, null, null);
            }
            
            public Ice.AsyncResult begin_getValidated(string serial, string key, Ice.AsyncCallback cb__, object cookie__)
            {
                return begin_getValidated(serial, key, null, false, cb__, cookie__);
            }
            
            public Ice.AsyncResult begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
            {
                return begin_getValidated(serial, key, ctx__, true, cb__, cookie__);
            }
            
            public int end_getValidated(out string license, Ice.AsyncResult r__)
            {
                IceInternal.OutgoingAsync outAsync__ = ((IceInternal.OutgoingAsync) r__);
                IceInternal.OutgoingAsync.check__(outAsync__, this, __getValidated_name);
                if(!outAsync__.wait__())
                {
                    try
                    {
                        outAsync__.throwUserException__();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                int ret__;
                IceInternal.BasicStream is__ = outAsync__.istr__;
                is__.startReadEncaps();
                license = is__.readString();
                ret__ = is__.readInt();
                is__.endReadEncaps();
                return ret__;
            }
            
            private Ice.AsyncResult<Callback_ILicenseManager_getValidated> begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
            {
                checkAsyncTwowayOnly__(__getValidated_name);
                IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_getValidated> result__ = 
                        new IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_getValidated>(this, __getValidated_name, getValidated_completed__, cookie__);
                if(cb__ != null)
                {
                    result__.whenCompletedWithAsyncCallback(cb__);
                }
                try
                {
                    result__.prepare__(__getValidated_name, OperationMode.Normal, ctx__, explicitContext__);
                    IceInternal.BasicStream os__ = result__.ostr__;
                    os__.writeString(serial);
                    os__.writeString(key);
                    os__.endWriteEncaps();
                    result__.send__(true);
                }
                catch(Ice.LocalException ex__)
                {
                    result__.exceptionAsync__(ex__);
                }
                return result__;
            }
            
            private void getValidated_completed__(Ice.AsyncResult r__, Callback_ILicenseManager_getValidated cb__, Ice.ExceptionCallback excb__)
            {
                string license;
                
                int ret__;
                try
                {
                    ret__ = end_getValidated(out license, r__);
                }
                catch(Ice.Exception ex__)
                {
                    if(excb__ != null)
                    {
                        excb__(ex__);
                    }
                    return;
                }
                if(cb__ != null)
                {
                    cb__(ret__, license);
                }
            }
            
            public Ice.AsyncResult<Callback_ILicenseManager_getValidated2> begin_getValidated2(string serial, string key, string product, string version)
            {
                return begin_getValidated2(serial, key, product, version, null, false, null, null);
            }
            
            public Ice.AsyncResult<Callback_ILicenseManager_getValidated2> begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__)
            {
                return begin_getValidated2(serial, key, product, version, ctx__, true, null, null);
            }
            
            public Ice.AsyncResult begin_getValidated2(string serial, string key, string product, string version, Ice.AsyncCallback cb__, object cookie__)
            {
                return begin_getValidated2(serial, key, product, version, null, false, cb__, cookie__);
            }
            
            public Ice.AsyncResult begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
            {
                return begin_getValidated2(serial, key, product, version, ctx__, true, cb__, cookie__);
            }
            
            public int end_getValidated2(out string license, Ice.AsyncResult r__)
            {
                IceInternal.OutgoingAsync outAsync__ = ((IceInternal.OutgoingAsync) r__);
                IceInternal.OutgoingAsync.check__(outAsync__, this, __getValidated2_name);
                if(!outAsync__.wait__())
                {
                    try
                    {
                        outAsync__.throwUserException__();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                int ret__;
                IceInternal.BasicStream is__ = outAsync__.istr__;
                is__.startReadEncaps();
                license = is__.readString();
                ret__ = is__.readInt();
                is__.endReadEncaps();
                return ret__;
            }
            
            private Ice.AsyncResult<Callback_ILicenseManager_getValidated2> begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
            {
                checkAsyncTwowayOnly__(__getValidated2_name);
                IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_getValidated2> result__ = 
                        new IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_getValidated2>(this, __getValidated2_name, getValidated2_completed__, cookie__);
                if(cb__ != null)
                {
                    result__.whenCompletedWithAsyncCallback(cb__);
                }
                try
                {
                    result__.prepare__(__getValidated2_name, OperationMode.Normal, ctx__, explicitContext__);
                    IceInternal.BasicStream os__ = result__.ostr__;
                    os__.writeString(serial);
                    os__.writeString(key);
                    os__.writeString(product);
                    os__.writeString(version);
                    os__.endWriteEncaps();
                    result__.send__(true);
                }
                catch(Ice.LocalException ex__)
                {
                    result__.exceptionAsync__(ex__);
                }
                return result__;
            }
            
            private void getValidated2_completed__(Ice.AsyncResult r__, Callback_ILicenseManager_getValidated2 cb__, Ice.ExceptionCallback excb__)
            {
                string license;
                
                int ret__;
                try
                {
                    ret__ = end_getValidated2(out license, r__);
                }
                catch(Ice.Exception ex__)
                {
                    if(excb__ != null)
                    {
                        excb__(ex__);
                    }
                    return;
                }
                if(cb__ != null)
                {
                    cb__(ret__, license);
                }
            }
            
            public Ice.AsyncResult<Callback_ILicenseManager_getValidatedForce> begin_getValidatedForce(string serial, string key)
            {
                return begin_getValidatedForce(serial, key, null, false, null, null);
            }
            
            public Ice.AsyncResult<Callback_ILicenseManager_getValidatedForce> begin_getValidatedForce(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__)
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
            
            public int end_getValidatedForce(out string license, Ice.AsyncResult r__)
            {
                IceInternal.OutgoingAsync outAsync__ = ((IceInternal.OutgoingAsync) r__);
                IceInternal.OutgoingAsync.check__(outAsync__, this, __getValidatedForce_name);
                if(!outAsync__.wait__())
                {
                    try
                    {
                        outAsync__.throwUserException__();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                int ret__;
                IceInternal.BasicStream is__ = outAsync__.istr__;
                is__.startReadEncaps();
                license = is__.readString();
                ret__ = is__.readInt();
                is__.endReadEncaps();
                return ret__;
            }
            
            private Ice.AsyncResult<Callback_ILicenseManager_getValidatedForce> begin_getValidatedForce(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
            {
                checkAsyncTwowayOnly__(__getValidatedForce_name);
                IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_getValidatedForce> result__ = 
                        new IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_getValidatedForce>(this, __getValidatedForce_name, getValidatedForce_completed__, cookie__);
                if(cb__ != null)
                {
                    result__.whenCompletedWithAsyncCallback(cb__);
                }
                try
                {
                    result__.prepare__(__getValidatedForce_name, OperationMode.Normal, ctx__, explicitContext__);
                    IceInternal.BasicStream os__ = result__.ostr__;
                    os__.writeString(serial);
                    os__.writeString(key);
                    os__.endWriteEncaps();
                    result__.send__(true);
                }
                catch(Ice.LocalException ex__)
                {
                    result__.exceptionAsync__(ex__);
                }
                return result__;
            }
            
            private void getValidatedForce_completed__(Ice.AsyncResult r__, Callback_ILicenseManager_getValidatedForce cb__, Ice.ExceptionCallback excb__)
            {
                string license;
                
                int ret__;
                try
                {
                    ret__ = end_getValidatedForce(out license, r__);
                }
                catch(Ice.Exception ex__)
                {
                    if(excb__ != null)
                    {
                        excb__(ex__);
                    }
                    return;
                }
                if(cb__ != null)
                {
                    cb__(ret__, license);
                }
            }
            
            public Ice.AsyncResult<Callback_ILicenseManager_setActivation> begin_setActivation(string serial, string key, string product, string version)
            {
                return begin_setActivation(serial, key, product, version, null, false, null, null);
            }
            
            public Ice.AsyncResult<Callback_ILicenseManager_setActivation> begin_setActivation(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__)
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
            
            public int end_setActivation(out string license, Ice.AsyncResult r__)
            {
                IceInternal.OutgoingAsync outAsync__ = ((IceInternal.OutgoingAsync) r__);
                IceInternal.OutgoingAsync.check__(outAsync__, this, __setActivation_name);
                if(!outAsync__.wait__())
                {
                    try
                    {
                        outAsync__.throwUserException__();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                int ret__;
                IceInternal.BasicStream is__ = outAsync__.istr__;
                is__.startReadEncaps();
                license = is__.readString();
                ret__ = is__.readInt();
                is__.endReadEncaps();
                return ret__;
            }
            
            private Ice.AsyncResult<Callback_ILicenseManager_setActivation> begin_setActivation(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
            {
                checkAsyncTwowayOnly__(__setActivation_name);
                IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_setActivation> result__ = 
                        new IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_setActivation>(this, __setActivation_name, setActivation_completed__, cookie__);
                if(cb__ != null)
                {
                    result__.whenCompletedWithAsyncCallback(cb__);
                }
                try
                {
                    result__.prepare__(__setActivation_name, OperationMode.Normal, ctx__, explicitContext__);
                    IceInternal.BasicStream os__ = result__.ostr__;
                    os__.writeString(serial);
                    os__.writeString(key);
                    os__.writeString(product);
                    os__.writeString(version);
                    os__.endWriteEncaps();
                    result__.send__(true);
                }
                catch(Ice.LocalException ex__)
                {
                    result__.exceptionAsync__(ex__);
                }
                return result__;
            }
            
            private void setActivation_completed__(Ice.AsyncResult r__, Callback_ILicenseManager_setActivation cb__, Ice.ExceptionCallback excb__)
            {
                string license;
                
                int ret__;
                try
                {
                    ret__ = end_setActivation(out license, r__);
                }
                catch(Ice.Exception ex__)
                {
                    if(excb__ != null)
                    {
                        excb__(ex__);
                    }
                    return;
                }
                if(cb__ != null)
                {
                    cb__(ret__, license);
                }
            }
            
            public Ice.AsyncResult<Callback_ILicenseManager_setDesactivation> begin_setDesactivation(string serial, string key)
            {
                return begin_setDesactivation(serial, key, null, false, null, null);
            }
            
            public Ice.AsyncResult<Callback_ILicenseManager_setDesactivation> begin_setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__)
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
            
            public int end_setDesactivation(Ice.AsyncResult r__)
            {
                IceInternal.OutgoingAsync outAsync__ = ((IceInternal.OutgoingAsync) r__);
                IceInternal.OutgoingAsync.check__(outAsync__, this, __setDesactivation_name);
                if(!outAsync__.wait__())
                {
                    try
                    {
                        outAsync__.throwUserException__();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                int ret__;
                IceInternal.BasicStream is__ = outAsync__.istr__;
                is__.startReadEncaps();
                ret__ = is__.readInt();
                is__.endReadEncaps();
                return ret__;
            }
            
            private Ice.AsyncResult<Callback_ILicenseManager_setDesactivation> begin_setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
            {
                checkAsyncTwowayOnly__(__setDesactivation_name);
                IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_setDesactivation> result__ = 
                        new IceInternal.TwowayOutgoingAsync<Callback_ILicenseManager_setDesactivation>(this, __setDesactivation_name, setDesactivation_completed__, cookie__);
                if(cb__ != null)
                {
                    result__.whenCompletedWithAsyncCallback(cb__);
                }
                try
                {
                    result__.prepare__(__setDesactivation_name, OperationMode.Normal, ctx__, explicitContext__);
                    IceInternal.BasicStream os__ = result__.ostr__;
                    os__.writeString(serial);
                    os__.writeString(key);
                    os__.endWriteEncaps();
                    result__.send__(true);
                }
                catch(Ice.LocalException ex__)
                {
                    result__.exceptionAsync__(ex__);
                }
                return result__;
            }
            
            private void setDesactivation_completed__(Ice.AsyncResult r__, Callback_ILicenseManager_setDesactivation cb__, Ice.ExceptionCallback excb__)
            {
                int ret__;
                try
                {
                    ret__ = end_setDesactivation(r__);
                }
                catch(Ice.Exception ex__)
                {
                    if(excb__ != null)
                    {
                        excb__(ex__);
                    }
                    return;
                }
                if(cb__ != null)
                {
                    cb__(ret__);
                }
            }
            #endregion
            
            #region Checked and unchecked cast operations
            
            /// <summary>
            /// Contacts the remote server to verify that the object implements this type.
            /// Raises a local exception if a communication error occurs.
            /// <param name="b">The untyped proxy.</param>
            /// <returns>A proxy for this type, or null if the object does not support this type.</returns>
            /// </summary>
            public static ILicenseManagerPrx checkedCast(Ice.ObjectPrx b)
            {
                if(b == null)
                {
                    return null;
                }
                ILicenseManagerPrx d = b as ILicenseManagerPrx;
                if(d == null && b.ice_isA(ice_staticId()))
                {
                    ILicenseManagerPrxHelper h = new ILicenseManagerPrxHelper();
                    h.copyFrom__(b);
                    d = h;
                }
                return d;
            }
            
            /// <summary>
            /// Contacts the remote server to verify that the object implements this type.
            /// Raises a local exception if a communication error occurs.
            /// <param name="b">The untyped proxy.</param>
            /// <param name="ctx">The Context map to send with the invocation.</param>
            /// <returns>A proxy for this type, or null if the object does not support this type.</returns>
            /// </summary>
            public static ILicenseManagerPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
            {
                if(b == null)
                {
                    return null;
                }
                ILicenseManagerPrx d = b as ILicenseManagerPrx;
                if(d == null && b.ice_isA(ice_staticId(), ctx))
                {
                    ILicenseManagerPrxHelper h = new ILicenseManagerPrxHelper();
                    h.copyFrom__(b);
                    d = h;
                }
                return d;
            }
            
            /// <summary>
            /// Contacts the remote server to verify that a facet of the object implements this type.
            /// Raises a local exception if a communication error occurs.
            /// <param name="b">The untyped proxy.</param>
            /// <param name="f">The name of the facet.</param>
            /// <returns>A proxy for this type, or null if the object does not support this type.</returns>
            /// </summary>
            public static ILicenseManagerPrx checkedCast(Ice.ObjectPrx b, string f)
            {
                if(b == null)
                {
                    return null;
                }
                Ice.ObjectPrx bb = b.ice_facet(f);
                try
                {
                    if(bb.ice_isA(ice_staticId()))
                    {
                        ILicenseManagerPrxHelper h = new ILicenseManagerPrxHelper();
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
            /// Contacts the remote server to verify that a facet of the object implements this type.
            /// Raises a local exception if a communication error occurs.
            /// <param name="b">The untyped proxy.</param>
            /// <param name="f">The name of the facet.</param>
            /// <param name="ctx">The Context map to send with the invocation.</param>
            /// <returns>A proxy for this type, or null if the object does not support this type.</returns>
            /// </summary>
            public static ILicenseManagerPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
            {
                if(b == null)
                {
                    return null;
                }
                Ice.ObjectPrx bb = b.ice_facet(f);
                try
                {
                    if(bb.ice_isA(ice_staticId(), ctx))
                    {
                        ILicenseManagerPrxHelper h = new ILicenseManagerPrxHelper();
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
            /// Downcasts the given proxy to this type without contacting the remote server.
            /// <param name="b">The untyped proxy.</param>
            /// <returns>A proxy for this type.</returns>
            /// </summary>
            public static ILicenseManagerPrx uncheckedCast(Ice.ObjectPrx b)
            {
                if(b == null)
                {
                    return null;
                }
                ILicenseManagerPrx d = b as ILicenseManagerPrx;
                if(d == null)
                {
                    ILicenseManagerPrxHelper h = new ILicenseManagerPrxHelper();
                    h.copyFrom__(b);
                    d = h;
                }
                return d;
            }
            
            /// <summary>
            /// Downcasts the given proxy to this type without contacting the remote server.
            /// <param name="b">The untyped proxy.</param>
            /// <param name="f">The name of the facet.</param>
            /// <returns>A proxy for this type.</returns>
            /// </summary>
            public static ILicenseManagerPrx uncheckedCast(Ice.ObjectPrx b, string f)
            {
                if(b == null)
                {
                    return null;
                }
                Ice.ObjectPrx bb = b.ice_facet(f);
                ILicenseManagerPrxHelper h = new ILicenseManagerPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
            #endregion
            
            /// <summary>
            /// Returns the Slice type ID of this interface.
            /// <returns>The Slice type ID.</returns>
            /// </summary>
            public static string ice_staticId()
            {
                return ids__[1];
            }
            
            protected override Ice.ObjectDelM_ createDelegateM__()
            {
                return new ILicenseManagerDelM_();
            }
            
            protected override Ice.ObjectDelD_ createDelegateD__()
            {
                return new ILicenseManagerDelD_();
            }
            
            public static void write__(IceInternal.BasicStream os__, ILicenseManagerPrx v__)
            {
                os__.writeProxy(v__);
            }
            
            public static ILicenseManagerPrx read__(IceInternal.BasicStream is__)
            {
                Ice.ObjectPrx proxy = is__.readProxy();
                if(proxy != null)
                {
                    ILicenseManagerPrxHelper result = new ILicenseManagerPrxHelper();
                    result.copyFrom__(proxy);
                    return result;
                }
                return null;
            }
            
            public ILicenseManagerPrxHelper()
            {
            }
            
            public static readonly string[] ids__ =
            {
                "::Ice::Object",
                "::Pelnovex::LicenseManager::ILicenseManager"
            };
        }
    }
}
