using Ice;
using IceInternal;

namespace Pelnovex.LicenseManager
{
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class ILicenseManagerOtherDelM_ : Ice.ObjectDelM_, ILicenseManagerOtherDel_
{
    public int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("setActivation", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.writeString(product);
        os__.writeString(version);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            license = is__.readString();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }

    public int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("setDesactivation", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }

    public int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("getValidated", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            license = is__.readString();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }

    public int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("getValidated2", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.writeString(product);
        os__.writeString(version);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            license = is__.readString();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }

    public int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("getValidatedForce", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            license = is__.readString();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }
}
 
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class ILicenseManagerOtherDelD_ : Ice.ObjectDelD_, ILicenseManagerOtherDel_
{
    public int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }

    public int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }

    public int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }

    public int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }

    public int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }
}
 
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class ILicenseManagerDelM_ : Ice.ObjectDelM_, ILicenseManagerDel_
{
    public int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("setActivation", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.writeString(product);
        os__.writeString(version);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            license = is__.readString();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }

    public int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("setDesactivation", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }

    public int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("getValidated", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            license = is__.readString();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }

    public int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("getValidated2", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.writeString(product);
        os__.writeString(version);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            license = is__.readString();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }

    public int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing og__ = handler__.getOutgoing("getValidatedForce", Ice.OperationMode.Normal, context__);
        IceInternal.BasicStream os__ = og__.ostr();
        os__.writeString(serial);
        os__.writeString(key);
        os__.endWriteEncaps();
        bool ok__ = og__.invoke();
        try
        {
            if(!ok__)
            {
                try
                {
                    og__.throwUserException();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            IceInternal.BasicStream is__ = og__.istr();
            is__.startReadEncaps();
            license = is__.readString();
            int ret__;
            ret__ = is__.readInt();
            is__.endReadEncaps();
            return ret__;
        }
        catch(Ice.LocalException ex__)
        {
            throw new IceInternal.LocalExceptionWrapper(ex__, false);
        }
    }
}
 
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class ILicenseManagerDelD_ : Ice.ObjectDelD_, ILicenseManagerDel_
{
    public int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }

    public int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }

    public int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }

    public int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }

    public int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__)
    {
        throw new Ice.CollocationOptimizationException();
    }
}
}
