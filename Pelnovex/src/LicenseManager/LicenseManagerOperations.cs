using Ice;
using IceInternal;

namespace Pelnovex.LicenseManager
{
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public interface ILicenseManagerOtherOperationsNC_
{
    int setActivation(string serial, string key, string product, string version, out string license);
    int setDesactivation(string serial, string key);
    int getValidated(string serial, string key, out string license);
    int getValidated2(string serial, string key, string product, string version, out string license);
    int getValidatedForce(string serial, string key, out string license);
}
 
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public interface ILicenseManagerOtherOperations_
{
    int setActivation(string serial, string key, string product, string version, out string license, Ice.Current current__);
    int setDesactivation(string serial, string key, Ice.Current current__);
    int getValidated(string serial, string key, out string license, Ice.Current current__);
    int getValidated2(string serial, string key, string product, string version, out string license, Ice.Current current__);
    int getValidatedForce(string serial, string key, out string license, Ice.Current current__);
}
  
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public interface ILicenseManagerOtherDel_ : Ice.ObjectDel_
{
    int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__);
    int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__);
}
 
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public interface ILicenseManagerOperationsNC_
{
    int setActivation(string serial, string key, string product, string version, out string license);
    int setDesactivation(string serial, string key);
    int getValidated(string serial, string key, out string license);
    int getValidated2(string serial, string key, string product, string version, out string license);
    int getValidatedForce(string serial, string key, out string license);
}
 
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public interface ILicenseManagerOperations_
{
    int setActivation(string serial, string key, string product, string version, out string license, Ice.Current current__);
    int setDesactivation(string serial, string key, Ice.Current current__);
    int getValidated(string serial, string key, out string license, Ice.Current current__);
    int getValidated2(string serial, string key, string product, string version, out string license, Ice.Current current__);
    int getValidatedForce(string serial, string key, out string license, Ice.Current current__);
}
  
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public interface ILicenseManagerDel_ : Ice.ObjectDel_
{
    int setActivation(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    int setDesactivation(string serial, string key, System.Collections.Generic.Dictionary<string, string> context__);
    int getValidated(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    int getValidated2(string serial, string key, string product, string version, out string license, System.Collections.Generic.Dictionary<string, string> context__);
    int getValidatedForce(string serial, string key, out string license, System.Collections.Generic.Dictionary<string, string> context__);
}
 
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManagerOther_setActivation(int ret__, string license);
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManagerOther_setDesactivation(int ret__);
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManagerOther_getValidated(int ret__, string license);
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManagerOther_getValidated2(int ret__, string license);
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManagerOther_getValidatedForce(int ret__, string license);
 
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManager_setActivation(int ret__, string license);
/// <summary>
/// Receives only the status code, since the deactivation reply carries no license text.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManager_setDesactivation(int ret__);
/// <summary>
/// Invoked only on a successful reply, with status code and license text; failures go to
/// the exception callback.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManager_getValidated(int ret__, string license);
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManager_getValidated2(int ret__, string license);
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public delegate void Callback_ILicenseManager_getValidatedForce(int ret__, string license);
}
