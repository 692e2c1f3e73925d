using System;
using Ice;

namespace Pelnovex.LicenseManager
{
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public interface ILicenseManagerOtherPrx : Ice.ObjectPrx
{
    int setActivation(string serial, string key, string product, string version, out string license);
    int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_setActivation(string serial, string key, string product, string version, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_setActivation(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManagerOther_setActivation> begin_setActivation(string serial, string key, string product, string version);
    Ice.AsyncResult<Callback_ILicenseManagerOther_setActivation> begin_setActivation(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_setActivation(out string license, Ice.AsyncResult r__);
    
    int setDesactivation(string serial, string key);
    int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_setDesactivation(string serial, string key, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManagerOther_setDesactivation> begin_setDesactivation(string serial, string key);
    Ice.AsyncResult<Callback_ILicenseManagerOther_setDesactivation> begin_setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_setDesactivation(Ice.AsyncResult r__);
    
    int getValidated(string serial, string key, out string license);
    int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_getValidated(string serial, string key, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManagerOther_getValidated> begin_getValidated(string serial, string key);
    Ice.AsyncResult<Callback_ILicenseManagerOther_getValidated> begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_getValidated(out string license, Ice.AsyncResult r__);
    
    int getValidated2(string serial, string key, string product, string version, out string license);
    int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_getValidated2(string serial, string key, string product, string version, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManagerOther_getValidated2> begin_getValidated2(string serial, string key, string product, string version);
    Ice.AsyncResult<Callback_ILicenseManagerOther_getValidated2> begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_getValidated2(out string license, Ice.AsyncResult r__);
    
    int getValidatedForce(string serial, string key, out string license);
    int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_getValidatedForce(string serial, string key, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_getValidatedForce(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManagerOther_getValidatedForce> begin_getValidatedForce(string serial, string key);
    Ice.AsyncResult<Callback_ILicenseManagerOther_getValidatedForce> begin_getValidatedForce(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_getValidatedForce(out string license, Ice.AsyncResult r__);
}
 
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public interface ILicenseManagerPrx : Ice.ObjectPrx
{
    int setActivation(string serial, string key, string product, string version, out string license);
    int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_setActivation(string serial, string key, string product, string version, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_setActivation(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManager_setActivation> begin_setActivation(string serial, string key, string product, string version);
    Ice.AsyncResult<Callback_ILicenseManager_setActivation> begin_setActivation(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_setActivation(out string license, Ice.AsyncResult r__);
    
    int setDesactivation(string serial, string key);
    int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_setDesactivation(string serial, string key, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManager_setDesactivation> begin_setDesactivation(string serial, string key);
    Ice.AsyncResult<Callback_ILicenseManager_setDesactivation> begin_setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_setDesactivation(Ice.AsyncResult r__);
    
    int getValidated(string serial, string key, out string license);
    int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_getValidated(string serial, string key, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManager_getValidated> begin_getValidated(string serial, string key);
    Ice.AsyncResult<Callback_ILicenseManager_getValidated> begin_getValidated(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_getValidated(out string license, Ice.AsyncResult r__);
    
    int getValidated2(string serial, string key, string product, string version, out string license);
    int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_getValidated2(string serial, string key, string product, string version, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManager_getValidated2> begin_getValidated2(string serial, string key, string product, string version);
    Ice.AsyncResult<Callback_ILicenseManager_getValidated2> begin_getValidated2(string serial, string key, string product, string version, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_getValidated2(out string license, Ice.AsyncResult r__);
    
    int getValidatedForce(string serial, string key, out string license);
    int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    Ice.AsyncResult begin_getValidatedForce(string serial, string key, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_getValidatedForce(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult<Callback_ILicenseManager_getValidatedForce> begin_getValidatedForce(string serial, string key);
    Ice.AsyncResult<Callback_ILicenseManager_getValidatedForce> begin_getValidatedForce(string serial, string key, System.Collections.Generic.Dictionary<string, string> ctx__);
    int end_getValidatedForce(out string license, Ice.AsyncResult r__);
}
}
