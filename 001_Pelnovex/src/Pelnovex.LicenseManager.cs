namespace Pelnovex
{
    namespace LicenseManager
    {
        /// <summary>
        /// Invoked only on a successful reply, with status code and license text; failures go to
        /// the exception callback.
        /// </summary>
        public delegate void Callback_ILicenseManager_getValidated(int ret, string license);
        
        public delegate void Callback_ILicenseManager_getValidated2(int ret, string license);
        
        public delegate void Callback_ILicenseManager_getValidatedForce(int ret, string license);
        
        public delegate void Callback_ILicenseManager_setActivation(int ret, string license);
        
        /// <summary>
        /// Receives only the status code, since the deactivation reply carries no license text.
        /// </summary>
        public delegate void Callback_ILicenseManager_setDesactivation(int ret);
    }
}
