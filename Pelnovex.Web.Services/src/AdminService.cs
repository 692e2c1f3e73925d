/*
 * Exposes the administrative operations as methods that each return JSON text, handing the work to
 * process objects for login, info queries, initializers, header records, items, totals and
 * reports. Every operation except the SLM_ license calls first runs InitSDKLicense, which asks the
 * license server to validate the SDK, parses the returned field string and leaves a status flag
 * and a JSON message in two instance fields. The caller reads those fields right away and returns
 * the message when the flag is false. Each method builds its own process object from the
 * configured server setting, disposes it in a finally block on every path, and turns any exception
 * thrown inside its try into a fixed unknown-error JSON.
 */
using System;
using System.Text;
using Pelnovex.Web.Admin;
using Pelnovex.Web.Services.Properties;

namespace Pelnovex.Web.Services
{
    /// <summary>
    /// Servicios SDK Administrativo
    /// </summary>
    public class AdminService : IAdminService
    {
        /// <summary>
        /// Product name sent to the license server by InitSDKLicense, and substituted by
        /// SLM_Activate when a caller passes the product alias "SDK".
        /// </summary>
        private const string PRODUCTO = "Pelnovex SDK Administrative";
        /// <summary>
        /// Version string paired with PRODUCTO in the same two places; changing either one changes
        /// which license the server is asked to check.
        /// </summary>
        private const string VERSION = "1.0.0.0";

        /// <summary>
        /// JSON text built by the latest InitSDKLicense run, holding either the success payload or
        /// an error payload; operation methods return it unchanged when m_SDKStatus is false.
        /// </summary>
        private string m_SDKMessage;
        /// <summary>
        /// True only when the latest InitSDKLicense run ended with code 0. Both fields are
        /// rewritten on every operation call, so they describe the most recent check on this
        /// instance and are not a cached result.
        /// </summary>
        private bool m_SDKStatus;

        /// <summary>
        /// Starts with an empty message and a false status; nothing here contacts the license
        /// server, so the first check happens on the first operation call.
        /// </summary>
        public AdminService()
        {
            m_SDKMessage = "";
            m_SDKStatus = false;
        }

        #region Control de Licencias
        /// <summary>
        /// Validates the SDK license against the configured license server and records the outcome
        /// in m_SDKStatus and m_SDKMessage instead of returning it. A zero server status leads to
        /// parsing the Sis field string and applying three local checks, a nonzero status is
        /// reported as it stands, and any exception inside the try becomes code -1000. The finally
        /// block always builds the JSON, so once the try has started both fields are set on every
        /// path.
        /// </summary>
        private void InitSDKLicense()
        {
            // Template whose two placeholders are filled in the finally block; code -1001 with its
            // message gives {"error":"SLM--1001 La licencia esta vencida" }, the doubled dash
            // coming from the minus sign of the code.
            StringBuilder jsonError = new StringBuilder("{\"error\":\"SLM-[NUMBER] [MESSAGE]\" }");
            // Parsed fields of the license string; stays null when the server status is nonzero,
            // which is harmless because only the zero-status branch reads it.
            object[] SIS = null;
            // Code and message pair that later steps overwrite; it starts as code 0, so when no
            // check changes it the license counts as valid.
            object[] licenseError = {0,"Licencia Valida"};
            // Built before the try block, so an exception from this constructor skips the catch
            // and finally here, leaves both fields as they were, and propagates to the calling
            // operation, whose own catch turns it into the unknown-error JSON.
            SLMProcess slm = new SLMProcess(Settings.Default.SLMServer, Settings.Default.SLMPort);

            try 
            {
                SLMLicense license = new SLMLicense();
                // Asks the server to validate using the serial and key from settings together with
                // PRODUCTO and VERSION; the result carries the Status code and the Sis string read
                // below.
                license = slm.ValidateSDK(Settings.Default.LicenseSerial, Settings.Default.LicenseKey, PRODUCTO, VERSION);
                
                // Status 0 means the server accepted the license; only then is Sis treated as a
                // field list rather than as message text.
                if (license.Status == 0)
                {
                    // Read position in Sis; the first four characters are a count prefix, so the
                    // first field starts at offset 4.
                    int ini = 4;
                    // The four-digit prefix minus one gives the number of fields to read, so a
                    // prefix of 0015 yields 14 entries. A non-numeric prefix makes Convert throw,
                    // which the catch reports as -1000.
                    int count = Convert.ToInt32(license.Sis.Substring(0, ini)) - 1;
                    SIS = new object[count];

                    // Each field is a four-digit length followed by that many characters. Example:
                    // Sis "0003" + "0002AB" + "0001C" gives count 2; at ini 4 the length 0002
                    // selects "AB" from offset 8 and ini moves to 10, then length 0001 selects "C"
                    // from offset 14 and ini ends at 15.
                    for (int iCnt = 0; iCnt < count; iCnt++)
                        {
                            // Takes the value that follows the four-digit length at ini; a length
                            // reaching past the end of Sis makes Substring throw, which ends as
                            // -1000.
                            SIS[iCnt] = license.Sis.Substring(ini + 4, Convert.ToInt32(license.Sis.Substring(ini, 4)));
                            // Moves ini past this field's length prefix and value, landing on the
                            // next field's prefix; the stored value's length equals the declared
                            // length whenever Substring succeeded.
                            ini = ini + SIS[iCnt].ToString().Length + 4;
                        }

                    // A field count other than 14 sets -1003 with the corrupt-license message. The
                    // checks below still run, so a later failing check replaces this code: the
                    // last failing check decides the reported error.
                    if (SIS.Length != 14)
                        {
                            licenseError[0] = -1003;
                            licenseError[1] = "La licencia esta corrupta";
                        }
                    // Field 9 must convert to an integer of at least 1, otherwise -1001 is set.
                    // With fewer than ten parsed fields, indexing SIS[9] throws and the catch
                    // reports -1000 in place of the -1003 set just above; a non-numeric value also
                    // ends as -1000.
                    if (Convert.ToInt32(SIS[9]) < 1)
                        {
                            licenseError[0] = -1001;
                            licenseError[1] = "La licencia esta vencida";
                        }
                    // Only after a fixed cutoff date is field 2 compared with the LicenseMaster
                    // setting, a mismatch setting -1002; before that date the comparison is
                    // skipped and cannot fail the license.
                    if (DateTime.Now.Date > new DateTime(2013, 12, 31))
                        if (SIS[2].ToString() != Settings.Default.LicenseMaster)
                        {
                            licenseError[0] = -1002;
                            licenseError[1] = "La licencia master es invalida";
                        }
                }
                else
                {
                    // A nonzero server status is passed through as the code, and in this case Sis
                    // is used as the message text rather than parsed.
                    licenseError[0] = license.Status;
                    licenseError[1] = license.Sis;
                }
            }
            catch (Exception)
            {
                // Any exception in the server call or the parsing, such as a non-numeric length or
                // an index past the parsed fields, collapses into code -1000 with the
                // unknown-error message, replacing any code set earlier.
                licenseError[0] = -1000;
                licenseError[1] = "Error desconocido";
            }
            finally
            {
                // Runs after the try on every path, including after the catch, so the message and
                // the status are always refreshed together.
                jsonError.Replace("[NUMBER]", licenseError[0].ToString());
                jsonError.Replace("[MESSAGE]", licenseError[1].ToString());

                // The status is true only when the code still reads "0"; every error code,
                // including any nonzero server status, leaves it false.
                if (licenseError[0].ToString() == "0")
                { m_SDKStatus = true; }
                else
                { m_SDKStatus = false; }

                // Stored even on success, where it reads {"error":"SLM-0 Licencia Valida" };
                // operation methods return it only when the status is false.
                m_SDKMessage = jsonError.ToString();
            }
        }

        /// <summary>
        /// Forwards an activation request to the license server and returns its JSON. No SDK
        /// license check runs first, unlike the data operations, and the server object is disposed
        /// in the finally block even when Activate throws.
        /// </summary>
        public string SLM_Activate(string serial, string key, string product, string version)
        {
            string licJson = "";
            SLMProcess slm = new SLMProcess(Settings.Default.SLMServer, Settings.Default.SLMPort);

            try
            {
                // The alias "SDK" is replaced by this service's own PRODUCTO and VERSION,
                // discarding the version the caller sent; any other product name goes through
                // unchanged with the caller's version.
                if (product == "SDK")
                {
                    product = PRODUCTO;
                    version = VERSION;
                }

                // Whatever JSON the server returns is handed back without inspection.
                licJson = slm.Activate(serial, key, product, version);
            }
            catch (Exception)
            {
                // Any exception from Activate becomes this fixed JSON, which carries no code,
                // unlike the SLM- messages built by InitSDKLicense.
                licJson = "{\"error\":\"Desconocido\" }";
            }
            finally { if (slm != null) slm.Dispose(); }

            return licJson;
        }

        /// <summary>
        /// Sends serial and key to the license server for deactivation, with no product or version
        /// and without running InitSDKLicense; exceptions become the unknown-error JSON and the
        /// server object is disposed afterwards.
        /// </summary>
        public string SLM_Desactivate(string serial, string key)
        {
            string licJson = "";
            SLMProcess slm = new SLMProcess(Settings.Default.SLMServer, Settings.Default.SLMPort);

            try
            {
                licJson = slm.Desactivate(serial, key);
            }
            catch (Exception)
            {
                licJson = "{\"error\":\"Desconocido\" }";
            }
            finally { if (slm != null) slm.Dispose(); }

            return licJson;
        }

        /// <summary>
        /// Validates a caller-supplied serial, key, product and version and returns the server's
        /// JSON. Unlike SLM_Activate, the "SDK" alias is not mapped here, so the product is sent
        /// exactly as given.
        /// </summary>
        public string SLM_Validate(string serial, string key, string product, string version)
        {
            string licJson = "";
            SLMProcess slm = new SLMProcess(Settings.Default.SLMServer, Settings.Default.SLMPort);

            try
            {
                licJson = slm.Validate(serial, key, product, version);
            }
            catch (Exception)
            {
                licJson = "{\"error\":\"Desconocido\" }";
            }
            finally { if (slm != null) slm.Dispose(); }

            return licJson;
        }

        /// <summary>
        /// Calls ValidateForce with only serial and key; the result is returned as it came, and no
        /// SDK license check precedes it.
        /// </summary>
        public string SLM_ValidateForce(string serial, string key)
        {
            string licJson = "";
            SLMProcess slm = new SLMProcess(Settings.Default.SLMServer, Settings.Default.SLMPort);

            try
            {
                licJson = slm.ValidateForce(serial, key);
            }
            catch (Exception)
            {
                licJson = "{\"error\":\"Desconocido\" }";
            }
            finally { if (slm != null) slm.Dispose(); }

            return licJson;
        }
        #endregion

        #region Auth
        /// <summary>
        /// Returns the login JSON for codUser from LoginProcess, but only after InitSDKLicense
        /// succeeds. The sequence here, build the process object, validate, return the license
        /// message on failure, call the process, catch everything, dispose, is repeated by every
        /// operation below.
        /// </summary>
        public string Auth_Login(string codUser)
        {
            string jsonUser = "";
            // Built from the DBServer setting before the try block, so a failure here escapes the
            // method instead of becoming the unknown-error JSON; the same holds for every process
            // object created this way below.
            LoginProcess login = new LoginProcess(Settings.Default.DBServer);

            try
            {
                // Must run before the status check on the next line, since InitSDKLicense is what
                // sets m_SDKStatus and m_SDKMessage for this request.
                InitSDKLicense();
                // Returning from inside the try still runs the finally block, so the process
                // object is disposed on the license-failure path too.
                if (!m_SDKStatus) return m_SDKMessage;

                jsonUser = login.GetLogin(codUser);
            }
            catch (Exception)
            {
                // Errors from GetLogin are reported with the fixed unknown-error JSON, so the
                // caller gets no detail about the cause.
                jsonUser = "{\"error\":\"Desconocido\" }";
            }
            finally { if (login != null) login.Dispose(); }

            return jsonUser;
        }
        #endregion

        #region Info
        /// <summary>
        /// Passes the field, order, table and where text plus qty and start to GetInfoGlobal
        /// unchanged; this layer checks none of them.
        /// </summary>
        public string Info_Global(string fields, string orders, string tables, string wheres, int qty, int start)
        {
            string jsonGlobal = "";
            InfoProcess info = new InfoProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonGlobal = info.GetInfoGlobal(fields, orders, tables, wheres, qty, start);
            }
            catch (Exception)
            {
                jsonGlobal = "{\"error\":\"Desconocido\" }";
            }
            finally { if (info != null) info.Dispose(); }

            return jsonGlobal;
        }

        /// <summary>
        /// Returns GetInfoQuantity's JSON for tables and wheres once the license check passes.
        /// </summary>
        public string Info_Quantity(string tables, string wheres)
        {
            string jsonQty = "";
            InfoProcess info = new InfoProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonQty = info.GetInfoQuantity(tables, wheres);
            }
            catch (Exception)
            {
                jsonQty = "{\"error\":\"Desconocido\" }";
            }
            finally { if (info != null) info.Dispose(); }

            return jsonQty;
        }

        /// <summary>
        /// Forwards fields, tables, wheres and orders to GetInfoQuery; the parameter order differs
        /// from Info_Global, which takes orders second, so callers must match each signature.
        /// </summary>
        public string Info_Query(string fields, string tables, string wheres, string orders)
        {
            string jsonQuery = "";
            InfoProcess info = new InfoProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonQuery = info.GetInfoQuery(fields, tables, wheres, orders);
            }
            catch (Exception)
            {
                jsonQuery = "{\"error\":\"Desconocido\" }";
            }
            finally { if (info != null) info.Dispose(); }

            return jsonQuery;
        }
        #endregion

        #region Initializers
        /// <summary>
        /// Returns the JSON from InitProcess.GetAdditionalFields for typeOperation, after the
        /// license check.
        /// </summary>
        public string Init_AdditionalFields(int typeOperation)
        {
            string customField = "";
            InitProcess init = new InitProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                customField = init.GetAdditionalFields(typeOperation);
            }
            catch (Exception)
            {
                customField = "{\"error\":\"Desconocido\" }";
            }
            finally { if (init != null) init.Dispose(); }

            return customField;
        }

        /// <summary>
        /// Passes codSuc and fieldName straight to GetCorrelatesOperation and returns its JSON.
        /// </summary>
        public string Init_CorrelatesOperation(string codSuc, string fieldName)
        {
            string correlOper = "";
            InitProcess init = new InitProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                correlOper = init.GetCorrelatesOperation(codSuc, fieldName);
            }
            catch (Exception)
            {
                correlOper = "{\"error\":\"Desconocido\" }";
            }
            finally { if (init != null) init.Dispose(); }

            return correlOper;
        }

        /// <summary>
        /// Same pattern as Init_CorrelatesOperation but calls GetCorrelatesFact with codSuc and
        /// fieldName.
        /// </summary>
        public string Init_CorrelatesFact(string codSuc, string fieldName)
        {
            string correlFact = "";
            InitProcess init = new InitProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                correlFact = init.GetCorrelatesFact(codSuc, fieldName);
            }
            catch (Exception)
            {
                correlFact = "{\"error\":\"Desconocido\" }";
            }
            finally { if (init != null) init.Dispose(); }

            return correlFact;
        }

        /// <summary>
        /// Returns GetEcuador's JSON for codSuc; like the other initializers it opens a fresh
        /// InitProcess per call.
        /// </summary>
        public string Init_Ecuador(string codSuc)
        {
            string ecuador = "";
            InitProcess init = new InitProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                ecuador = init.GetEcuador(codSuc);
            }
            catch (Exception)
            {
                ecuador = "{\"error\":\"Desconocido\" }";
            }
            finally { if (init != null) init.Dispose(); }

            return ecuador;
        }
        #endregion

        #region Header
        /// <summary>
        /// Fetches the JSON for codClie through HeaderProcess.GetCustomer after the license check.
        /// </summary>
        public string Header_Customer(string codClie)
        {
            string jsonCustomer = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonCustomer = header.GetCustomer(codClie);
            }
            catch (Exception)
            {
                jsonCustomer = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonCustomer;
        }

        /// <summary>
        /// Hands the caller's JSON text to AddCustomer unparsed; whatever AddCustomer returns is
        /// the result.
        /// </summary>
        public string Header_AddCustomer(string jsonClie)
        {
            string jsonCustomer = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonCustomer = header.AddCustomer(jsonClie);
            }
            catch (Exception)
            {
                jsonCustomer = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonCustomer;
        }

        /// <summary>
        /// Returns GetAdditionalReturns for codClie from a fresh HeaderProcess.
        /// </summary>
        public string Header_AdditionalReturns(string codClie)
        {
            string jsonAdditionalReturns = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAdditionalReturns = header.GetAdditionalReturns(codClie);
            }
            catch (Exception)
            {
                jsonAdditionalReturns = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonAdditionalReturns;
        }

        /// <summary>
        /// Looks up codConv through GetCustomerAgreements and returns that JSON.
        /// </summary>
        public string Header_CustomerAgreements(string codConv)
        {
            string jsonCustomerAgreements = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonCustomerAgreements = header.GetCustomerAgreements(codConv);
            }
            catch (Exception)
            {
                jsonCustomerAgreements = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonCustomerAgreements;
        }

        /// <summary>
        /// Returns GetSeller's JSON for codVend.
        /// </summary>
        public string Header_Seller(string codVend)
        {
            string jsonSeller = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSeller = header.GetSeller(codVend);
            }
            catch (Exception)
            {
                jsonSeller = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonSeller;
        }

        /// <summary>
        /// Returns GetDeposit's JSON for codUbic.
        /// </summary>
        public string Header_Deposit(string codUbic)
        {
            string jsonDeposit = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonDeposit = header.GetDeposit(codUbic);
            }
            catch (Exception)
            {
                jsonDeposit = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonDeposit;
        }

        /// <summary>
        /// Paged listing: calls the GetSupplier overload taking page and pagesize, unlike
        /// Header_Supplier, which calls the overload taking codProv.
        /// </summary>
        public string Header_Suppliers(int page, int pagesize)
        {
            string jsonSupplier = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSupplier = header.GetSupplier(page, pagesize);
            }
            catch (Exception)
            {
                jsonSupplier = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonSupplier;
        }

        /// <summary>
        /// Single-record lookup through the GetSupplier overload that takes codProv.
        /// </summary>
        public string Header_Supplier(string codProv)
        {
            string jsonSupplier = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSupplier = header.GetSupplier(codProv);
            }
            catch (Exception)
            {
                jsonSupplier = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonSupplier;
        }

        /// <summary>
        /// Passes the supplier JSON text to AddSupplier; the local is named jsonResult because the
        /// parameter already uses jsonSupplier.
        /// </summary>
        public string Header_AddSupplier(string jsonSupplier)
        {
            string jsonResult = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = header.AddSupplier(jsonSupplier);
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonResult;
        }

        /// <summary>
        /// Forwards the supplier JSON to SaveSupplier and returns its reply, or the license message
        /// when the check fails.
        /// </summary>
        public string Header_SaveSupplier(string jsonSupplier)
        {
            string jsonResult = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = header.SaveSupplier(jsonSupplier);
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonResult;
        }

        /// <summary>
        /// Calls DeleteSupplier with codProv; a failed license check returns before any delete is
        /// attempted.
        /// </summary>
        public string Header_DelSupplier(string codProv)
        {
            string jsonResult = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = header.DeleteSupplier(codProv);
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonResult;
        }

        /// <summary>
        /// Calls DeleteCustomer with codClie, again only after the license check has passed.
        /// </summary>
        public string Header_DelCustomer(string codClie)
        {
            string jsonResult = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = header.DeleteCustomer(codClie);
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonResult;
        }

        /// <summary>
        /// Forwards the customer JSON text to SaveCustomer and returns its reply.
        /// </summary>
        public string Header_SaveCustomer(string jsonCustomer)
        {
            string jsonResult = "";
            HeaderProcess header = new HeaderProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = header.SaveCustomer(jsonCustomer);
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (header != null) header.Dispose(); }

            return jsonResult;
        }
        #endregion

        #region Item
        /// <summary>
        /// Returns GetFindAll's JSON for codFind from a fresh ItemsProcess.
        /// </summary>
        public string Item_FindAll(string codFind)
        {
            string jsonFind = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonFind = item.GetFindAll(codFind);
            }
            catch (Exception)
            {
                jsonFind = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonFind;
        }

        /// <summary>
        /// Forwards codInv, codClie, codConv, the decimal base amount and quantity, and the fechaE
        /// string to GetOffersAgreements in the same order; fechaE is passed as text without
        /// parsing here.
        /// </summary>
        public string Item_OffersAgreements(string codInv, string codClie, string codConv, decimal montoBase, decimal cantidad, string fechaE)
        {
            string jsonOffersAgreements = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonOffersAgreements = item.GetOffersAgreements(codInv, codClie, codConv, montoBase, cantidad, fechaE);
            }
            catch (Exception)
            {
                jsonOffersAgreements = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonOffersAgreements;
        }

        /// <summary>
        /// Passes price, quantity and the integer flags esServ and esUnid to CalculatedTax
        /// unchanged and returns its JSON.
        /// </summary>
        public string Item_CalculatedTax(string codInv, decimal precio, decimal cantidad, int esServ, int esUnid)
        {
            string jsonItemTax = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonItemTax = item.CalculatedTax(codInv, precio, cantidad, esServ, esUnid);
            }
            catch (Exception)
            {
                jsonItemTax = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonItemTax;
        }

        /// <summary>
        /// Single-product lookup through the GetProduct overload taking codProd.
        /// </summary>
        public string Item_Product(string codProd)
        {
            string jsonProduct = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonProduct = item.GetProduct(codProd);
            }
            catch (Exception)
            {
                jsonProduct = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonProduct;
        }

        /// <summary>
        /// Paged product listing: calls the four-argument GetProduct overload with isEnser, order,
        /// page and pageSize.
        /// </summary>
        public string Item_Products(int isEnser, string order, int page, int pageSize)
        {
            string jsonProducts = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonProducts = item.GetProduct(isEnser, order, page, pageSize);
            }
            catch (Exception)
            {
                jsonProducts = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonProducts;
        }

        /// <summary>
        /// Same listing narrowed by codUbic, using the five-argument GetProduct overload; note the
        /// parameter here is spelled pagesize.
        /// </summary>
        public string Item_ProductsLoc(int isEnser, string codUbic, string order, int page, int pagesize)
        {
            string jsonProducts = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonProducts = item.GetProduct(isEnser, codUbic, order, page, pagesize);
            }
            catch (Exception)
            {
                jsonProducts = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonProducts;
        }

        /// <summary>
        /// codUbic is optional and defaults to an empty string; it is forwarded to GetPartsProduct
        /// as received.
        /// </summary>
        public string Item_PartsProduct(string codInv, string codUbic = "")
        {
            string jsonPartProduct = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPartProduct = item.GetPartsProduct(codInv, codUbic);
            }
            catch (Exception)
            {
                jsonPartProduct = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonPartProduct;
        }

        /// <summary>
        /// Returns GetTaxes for codice and the integer type, both passed unchanged.
        /// </summary>
        public string Item_Taxes(string codice, int type)
        {
            string jsonTaxes = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonTaxes = item.GetTaxes(codice, type);
            }
            catch (Exception)
            {
                jsonTaxes = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonTaxes;
        }

        /// <summary>
        /// Returns GetService's JSON for codServ.
        /// </summary>
        public string Item_Service(string codServ)
        {
            string jsonServ = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonServ = item.GetService(codServ);
            }
            catch (Exception)
            {
                jsonServ = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonServ;
        }

        /// <summary>
        /// Passes codProd and codUbic to ProdExistence and returns its reply.
        /// </summary>
        public string Item_ProdExistence(string codProd, string codUbic)
        {
            string jsonExist = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonExist = item.ProdExistence(codProd, codUbic);
            }
            catch (Exception)
            {
                jsonExist = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonExist;
        }

        /// <summary>
        /// Returns the GetLotes JSON for codProd.
        /// </summary>
        public string Item_Lote(string codProd)
        {
            string jsonLotes = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonLotes = item.GetLotes(codProd);
            }
            catch (Exception)
            {
                jsonLotes = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonLotes;
        }

        /// <summary>
        /// Returns the GetSerials JSON for codProd.
        /// </summary>
        public string Item_Serials(string codProd)
        {
            string jsonSerial = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSerial = item.GetSerials(codProd);
            }
            catch (Exception)
            {
                jsonSerial = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonSerial;
        }

        /// <summary>
        /// Looks products up by refere through GetProductRef.
        /// </summary>
        public string Item_ProductRef(string refere)
        {
            string jsonProducts = "";
            ItemsProcess item = new ItemsProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonProducts = item.GetProductRef(refere);
            }
            catch (Exception)
            {
                jsonProducts = "{\"error\":\"Desconocido\" }";
            }
            finally { if (item != null) item.Dispose(); }

            return jsonProducts;
        }
        #endregion

        #region Total
        /// <summary>
        /// Forwards codClie, the decimal base amount and quantity, and fechaE to
        /// TotalizerProcess.ValidateAgreements after the license check.
        /// </summary>
        public string Total_ValidateAgreements(string codClie, decimal montoBase, decimal cantidad, string fechaE)
        {
            string jsonValidAgre = "";
            TotalizerProcess totalizer = new TotalizerProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonValidAgre = totalizer.ValidateAgreements(codClie, montoBase, cantidad, fechaE);
            }
            catch (Exception)
            {
                jsonValidAgre = "{\"error\":\"Desconocido\" }";
            }
            finally { if (totalizer != null) totalizer.Dispose(); }

            return jsonValidAgre;
        }

        /// <summary>
        /// Hands the document JSON to SaveDocument; a failed license check returns before anything
        /// is saved.
        /// </summary>
        public string Total_SaveDocument(string jsonDocument)
        {
            string jsonResult = "";
            TotalizerProcess totalizer = new TotalizerProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = totalizer.SaveDocument(jsonDocument);
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (totalizer != null) totalizer.Dispose(); }

            return jsonResult;
        }

        /// <summary>
        /// Takes no input and returns PaymentInstruments' JSON, still gated by the license check.
        /// </summary>
        public string Total_PaymentInstruments()
        {
            string jsonResult = "";
            TotalizerProcess totalizer = new TotalizerProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = totalizer.PaymentInstruments();
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (totalizer != null) totalizer.Dispose(); }

            return jsonResult;
        }

        /// <summary>
        /// fldNames is a params array, so callers may list any number of field names, including
        /// none, and the array is forwarded to SaleStatistics as it is.
        /// </summary>
        public string Total_SaleStatistics(string dbTable, string idCodigo, string idValue, string idPeriodo, params string[] fldNames)
        {
            string jsonResult = "";
            TotalizerProcess totalizer = new TotalizerProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = totalizer.SaleStatistics(dbTable, idCodigo, idValue, idPeriodo, fldNames);
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (totalizer != null) totalizer.Dispose(); }

            return jsonResult;
        }

        /// <summary>
        /// Returns WithHoldingTax's JSON; no parameters are involved.
        /// </summary>
        public string Total_WithHoldingTax()
        {
            string jsonResult = "";
            TotalizerProcess totalizer = new TotalizerProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = totalizer.WithHoldingTax();
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (totalizer != null) totalizer.Dispose(); }

            return jsonResult;
        }

        /// <summary>
        /// Trims tipoFac before forwarding it, so a null value throws here and comes back as the
        /// unknown-error JSON.
        /// </summary>
        public string Total_WaitDocumentTypeFac(string tipoFac)
        {
            string jsonResult = "";
            TotalizerProcess totalizer = new TotalizerProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonResult = totalizer.WaitDocumentTypeFac(tipoFac.Trim());
            }
            catch (Exception)
            {
                jsonResult = "{\"error\":\"Desconocido\" }";
            }
            finally { if (totalizer != null) totalizer.Dispose(); }

            return jsonResult;
        }
        #endregion

        #region Report
        /// <summary>
        /// The parameters arrive as pageSize then page, but SalesDetails receives them as page then
        /// pageSize, so this order must be kept when either signature changes.
        /// </summary>
        public string Report_SalesDetails(string startDate, string endDate, string where, int pageSize, int page)
        {
            string jsonDetails = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonDetails = report.SalesDetails(startDate, endDate, where, page, pageSize);
            }
            catch (Exception)
            {
                jsonDetails = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonDetails;
        }

        /// <summary>
        /// Passes the date text to AnalyticalSuppliers unparsed.
        /// </summary>
        public string Report_AnalyticalSuppliers(string date)
        {
            string jsonAnalytical = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAnalytical = report.AnalyticalSuppliers(date);
            }
            catch (Exception)
            {
                jsonAnalytical = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAnalytical;
        }

        /// <summary>
        /// Calls AnalyticalSupplierH with the same single date argument as
        /// Report_AnalyticalSuppliers.
        /// </summary>
        public string Report_AnalyticalSupplierH(string date)
        {
            string jsonAnalytical = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAnalytical = report.AnalyticalSupplierH(date);
            }
            catch (Exception)
            {
                jsonAnalytical = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAnalytical;
        }

        /// <summary>
        /// Passes codProv and date to AnalyticalSupplierD.
        /// </summary>
        public string Report_AnalyticalSupplierD(string codProv, string date)
        {
            string jsonAnalytical = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAnalytical = report.AnalyticalSupplierD(codProv, date);
            }
            catch (Exception)
            {
                jsonAnalytical = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAnalytical;
        }

        /// <summary>
        /// Customer counterpart of Report_AnalyticalSuppliers, calling AnalyticalCustomer with
        /// date.
        /// </summary>
        public string Report_AnalyticalCustomer(string date)
        {
            string jsonAnalytical = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAnalytical = report.AnalyticalCustomer(date);
            }
            catch (Exception)
            {
                jsonAnalytical = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAnalytical;
        }

        /// <summary>
        /// Calls AnalyticalCustomerH with date.
        /// </summary>
        public string Report_AnalyticalCustomerH(string date)
        {
            string jsonAnalytical = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAnalytical = report.AnalyticalCustomerH(date);
            }
            catch (Exception)
            {
                jsonAnalytical = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAnalytical;
        }

        /// <summary>
        /// Passes codClie and date to AnalyticalCustomerD.
        /// </summary>
        public string Report_AnalyticalCustomerD(string codClie, string date)
        {
            string jsonAnalytical = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAnalytical = report.AnalyticalCustomerD(codClie, date);
            }
            catch (Exception)
            {
                jsonAnalytical = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAnalytical;
        }

        /// <summary>
        /// Returns AdvSupplier's JSON for endDate.
        /// </summary>
        public string Report_AdvSupplier(string endDate)
        {
            string jsonAdvance = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAdvance = report.AdvSupplier(endDate);
            }
            catch (Exception)
            {
                jsonAdvance = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAdvance;
        }

        /// <summary>
        /// Calls AdvSupplierD with endDate.
        /// </summary>
        public string Report_AdvSupplierD(string endDate)
        {
            string jsonAdvance = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAdvance = report.AdvSupplierD(endDate);
            }
            catch (Exception)
            {
                jsonAdvance = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAdvance;
        }

        /// <summary>
        /// Returns AdvCustomer's JSON for endDate.
        /// </summary>
        public string Report_AdvCustomer(string endDate)
        {
            string jsonAdvance = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAdvance = report.AdvCustomer(endDate);
            }
            catch (Exception)
            {
                jsonAdvance = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAdvance;
        }

        /// <summary>
        /// Calls AdvCustomerD with endDate.
        /// </summary>
        public string Report_AdvCustomerD(string endDate)
        {
            string jsonAdvance = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonAdvance = report.AdvCustomerD(endDate);
            }
            catch (Exception)
            {
                jsonAdvance = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonAdvance;
        }

        /// <summary>
        /// Returns EffectsReceivable for endDate, passed as text.
        /// </summary>
        public string Report_EffectsReceivable(string endDate)
        {
            string jsonReceivable = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReceivable = report.EffectsReceivable(endDate);
            }
            catch (Exception)
            {
                jsonReceivable = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReceivable;
        }

        /// <summary>
        /// Calls EffectsReceivableD with endDate.
        /// </summary>
        public string Report_EffectsReceivableD(string endDate)
        {
            string jsonReceivable = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReceivable = report.EffectsReceivableD(endDate);
            }
            catch (Exception)
            {
                jsonReceivable = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReceivable;
        }

        /// <summary>
        /// Calls EffectsReceivableDO with endDate.
        /// </summary>
        public string Report_EffectsReceivableDO(string endDate)
        {
            string jsonReceivable = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReceivable = report.EffectsReceivableDO(endDate);
            }
            catch (Exception)
            {
                jsonReceivable = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReceivable;
        }

        /// <summary>
        /// Passes the start and end date strings to GeneralSales in that order.
        /// </summary>
        public string Report_GeneralSales(string startDate, string endDate)
        {
            string jsonSales = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSales = report.GeneralSales(startDate, endDate);
            }
            catch (Exception)
            {
                jsonSales = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonSales;
        }

        /// <summary>
        /// Returns EffectsPayable for endDate.
        /// </summary>
        public string Report_EffectsPayable(string endDate)
        {
            string jsonPayable = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPayable = report.EffectsPayable(endDate);
            }
            catch (Exception)
            {
                jsonPayable = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPayable;
        }

        /// <summary>
        /// Calls EffectsPayableD with endDate.
        /// </summary>
        public string Report_EffectsPayableD(string endDate)
        {
            string jsonPayable = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPayable = report.EffectsPayableD(endDate);
            }
            catch (Exception)
            {
                jsonPayable = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPayable;
        }

        /// <summary>
        /// No parameters; returns TotEffectsPayable's JSON after the license check.
        /// </summary>
        public string Report_TotEffectsPayable()
        {
            string jsonPayable = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPayable = report.TotEffectsPayable();
            }
            catch (Exception)
            {
                jsonPayable = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPayable;
        }

        /// <summary>
        /// No parameters; returns TotEffectsReceivable's JSON.
        /// </summary>
        public string Report_TotEffectsReceivable()
        {
            string jsonReceivable = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReceivable = report.TotEffectsReceivable();
            }
            catch (Exception)
            {
                jsonReceivable = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReceivable;
        }

        /// <summary>
        /// DeferredDebits takes only a start date.
        /// </summary>
        public string Report_DeferredDebits(string startDate)
        {
            string jsonDeferred = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonDeferred = report.DeferredDebits(startDate);
            }
            catch (Exception)
            {
                jsonDeferred = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonDeferred;
        }

        /// <summary>
        /// DeferredCredits likewise takes only a start date.
        /// </summary>
        public string Report_DeferredCredits(string startDate)
        {
            string jsonDeferred = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonDeferred = report.DeferredCredits(startDate);
            }
            catch (Exception)
            {
                jsonDeferred = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonDeferred;
        }

        /// <summary>
        /// Date-range version: passes startDate and endDate to TotPaymentCxC, unlike
        /// Report_TotPaymentsCxC, which takes month and year.
        /// </summary>
        public string Report_TotPaymentCxC(string startDate, string endDate)
        {
            string jsonPayment = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPayment = report.TotPaymentCxC(startDate, endDate);
            }
            catch (Exception)
            {
                jsonPayment = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPayment;
        }

        /// <summary>
        /// Passes month and year as integers to TotPaymentsCxC; no range checking happens here.
        /// </summary>
        public string Report_TotPaymentsCxC(int month, int year)
        {
            string jsonPayment = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPayment = report.TotPaymentsCxC(month, year);
            }
            catch (Exception)
            {
                jsonPayment = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPayment;
        }

        /// <summary>
        /// Returns Payments for the date range.
        /// </summary>
        public string Report_Payments(string startDate, string endDate)
        {
            string jsonPayment = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPayment = report.Payments(startDate, endDate);
            }
            catch (Exception)
            {
                jsonPayment = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPayment;
        }

        /// <summary>
        /// Returns PaymentsLastMonths; the period is decided inside ReportProcess.
        /// </summary>
        public string Report_PaymentsLastMonths()
        {
            string jsonPayment = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPayment = report.PaymentsLastMonths();
            }
            catch (Exception)
            {
                jsonPayment = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPayment;
        }

        /// <summary>
        /// Returns Sales for the date range.
        /// </summary>
        public string Report_Sales(string startDate, string endDate)
        {
            string jsonSales = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSales = report.Sales(startDate, endDate);
            }
            catch (Exception)
            {
                jsonSales = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonSales;
        }

        /// <summary>
        /// Returns SalesLastMonths; no period is passed.
        /// </summary>
        public string Report_SalesLastMonths()
        {
            string jsonSales = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSales = report.SalesLastMonths();
            }
            catch (Exception)
            {
                jsonSales = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonSales;
        }

        /// <summary>
        /// Calls SalesInvoiceCreditD with the date range.
        /// </summary>
        public string Report_SalesInvoiceCreditD(string startDate, string endDate)
        {
            string jsonSales = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSales = report.SalesInvoiceCreditD(startDate, endDate);
            }
            catch (Exception)
            {
                jsonSales = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonSales;
        }

        /// <summary>
        /// Calls SalesInvoiceCashD with the date range.
        /// </summary>
        public string Report_SalesInvoiceCashD(string startDate, string endDate)
        {
            string jsonSales = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSales = report.SalesInvoiceCashD(startDate, endDate);
            }
            catch (Exception)
            {
                jsonSales = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonSales;
        }

        /// <summary>
        /// TotAcctPayable takes no arguments, unlike Report_TotAcctsPayable, which passes an end
        /// date.
        /// </summary>
        public string Report_TotAcctPayable()
        {
            string jsonPayable = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPayable = report.TotAcctPayable();
            }
            catch (Exception)
            {
                jsonPayable = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPayable;
        }

        /// <summary>
        /// Passes endDate to TotAcctsPayable.
        /// </summary>
        public string Report_TotAcctsPayable(string endDate)
        {
            string jsonPayable = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPayable = report.TotAcctsPayable(endDate);
            }
            catch (Exception)
            {
                jsonPayable = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPayable;
        }

        /// <summary>
        /// Returns the items for invoiceNumber through ItemsInvoice.
        /// </summary>
        public string Report_ItemsInvoice(string invoiceNumber)
        {
            string jsonSales = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSales = report.ItemsInvoice(invoiceNumber);
            }
            catch (Exception)
            {
                jsonSales = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonSales;
        }

        /// <summary>
        /// Returns TotReleases for the date range.
        /// </summary>
        public string Report_TotReleases(string startDate, string endDate)
        {
            string jsonReleases = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReleases = report.TotReleases(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReleases = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReleases;
        }

        /// <summary>
        /// Returns ServiceFees for the date range.
        /// </summary>
        public string Report_ServiceFees(string startDate, string endDate)
        {
            string jsonService = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonService = report.ServiceFees(startDate, endDate);
            }
            catch (Exception)
            {
                jsonService = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonService;
        }

        /// <summary>
        /// Calls ServiceFeesD with the same range.
        /// </summary>
        public string Report_ServiceFeesD(string startDate, string endDate)
        {
            string jsonService = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonService = report.ServiceFeesD(startDate, endDate);
            }
            catch (Exception)
            {
                jsonService = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonService;
        }

        /// <summary>
        /// Passes codProv and date to BillsPayableSupp.
        /// </summary>
        public string Report_BillsPayableSupp(string codProv, string date)
        {
            string jsonBills = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonBills = report.BillsPayableSupp(codProv, date);
            }
            catch (Exception)
            {
                jsonBills = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonBills;
        }

        /// <summary>
        /// Passes codClie and date to BillsReceivableCust.
        /// </summary>
        public string Report_BillsReceivableCust(string codClie, string date)
        {
            string jsonBills = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonBills = report.BillsReceivableCust(codClie, date);
            }
            catch (Exception)
            {
                jsonBills = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonBills;
        }

        /// <summary>
        /// Returns TotDistAcctsPayable for date.
        /// </summary>
        public string Report_TotDistAcctsPayable(string date)
        {
            string jsonTot = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonTot = report.TotDistAcctsPayable(date);
            }
            catch (Exception)
            {
                jsonTot = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonTot;
        }

        /// <summary>
        /// Calls TotDistAcctsPayableD with date.
        /// </summary>
        public string Report_TotDistAcctsPayableD(string date)
        {
            string jsonTot = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonTot = report.TotDistAcctsPayableD(date);
            }
            catch (Exception)
            {
                jsonTot = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonTot;
        }

        /// <summary>
        /// Returns TotDistAcctsReceivable for date.
        /// </summary>
        public string Report_TotDistAcctsReceivable(string date)
        {
            string jsonTot = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonTot = report.TotDistAcctsReceivable(date);
            }
            catch (Exception)
            {
                jsonTot = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonTot;
        }

        /// <summary>
        /// Calls TotDistAcctsReceivableD with date.
        /// </summary>
        public string Report_TotDistAcctsReceivableD(string date)
        {
            string jsonTot = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonTot = report.TotDistAcctsReceivableD(date);
            }
            catch (Exception)
            {
                jsonTot = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonTot;
        }

        /// <summary>
        /// Returns BalanceBanks for date.
        /// </summary>
        public string Report_BalanceBanks(string date)
        {
            string jsonBalance = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonBalance = report.BalanceBanks(date);
            }
            catch (Exception)
            {
                jsonBalance = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonBalance;
        }

        /// <summary>
        /// Passes codeBank and date to ExplorationBanks.
        /// </summary>
        public string Report_ExplorationBanks(string codeBank, string date)
        {
            string jsonBalance = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonBalance = report.ExplorationBanks(codeBank, date);
            }
            catch (Exception)
            {
                jsonBalance = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonBalance;
        }

        /// <summary>
        /// CashBanks takes no arguments.
        /// </summary>
        public string Report_CashBanks()
        {
            string jsonBalance = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonBalance = report.CashBanks();
            }
            catch (Exception)
            {
                jsonBalance = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonBalance;
        }

        /// <summary>
        /// Passes date and currency, both as text, to BalanceDBanks.
        /// </summary>
        public string Report_BalanceDBanks(string date, string currency)
        {
            string jsonBalance = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonBalance = report.BalanceDBanks(date, currency);
            }
            catch (Exception)
            {
                jsonBalance = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonBalance;
        }

        /// <summary>
        /// Returns DebitCreditNotes for the date range.
        /// </summary>
        public string Report_DebitCreditNotes(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.DebitCreditNotes(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Calls DebitNotesD with the start and end dates in that order.
        /// </summary>
        public string Report_DebitNotesD(string startdate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.DebitNotesD(startdate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }


        /// <summary>
        /// Calls CreditNotesD with the start and end dates in that order.
        /// </summary>
        public string Report_CreditNotesD(string startdate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.CreditNotesD(startdate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// AcctsReceivable takes no arguments.
        /// </summary>
        public string Report_AcctsReceivable()
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.AcctsReceivable();
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns TotAcctReceivable for date.
        /// </summary>
        public string Report_TotAcctReceivable(string date)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.TotAcctReceivable(date);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Calls TotAcctReceivableD with date.
        /// </summary>
        public string Report_TotAcctReceivableD(string date)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.TotAcctReceivableD(date);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns PurchasesIVA for the date range.
        /// </summary>
        public string Report_PurchasesIVA(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);
            
            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.PurchasesIVA(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns SalesIVA for the date range.
        /// </summary>
        public string Report_SalesIVA(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);
            
            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.SalesIVA(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Calls WithholdingIVAReceivableD with the date range.
        /// </summary>
        public string Report_WithholdingIVAReceivableD(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.WithholdingIVAReceivableD(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Calls WithholdingIVASalesD with the date range.
        /// </summary>
        public string Report_WithholdingIVASalesD(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.WithholdingIVASalesD(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Calls WithholdingIVAPurchasesD with the date range.
        /// </summary>
        public string Report_WithholdingIVAPurchasesD(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.WithholdingIVAPurchasesD(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns WithholdingIVA for the date range.
        /// </summary>
        public string Report_WithholdingIVA(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.WithholdingIVA(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// InventoryFixtures takes no arguments.
        /// </summary>
        public string Report_InventoryFixtures()
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.InventoryFixtures();
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Passes type, page and pageSize to InventoryFixturesD in the same order they arrive,
        /// unlike Report_SalesDetails.
        /// </summary>
        public string Report_InventoryFixturesD(int type, int page, int pageSize)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.InventoryFixturesD(type, page, pageSize);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns DischargeInventoryD for the date range.
        /// </summary>
        public string Report_DischargeInventoryD(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.DischargeInventoryD(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns ManagementSummary for a single date.
        /// </summary>
        public string Report_ManagementSummary(string date)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.ManagementSummary(date);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns SalesProd for the date range.
        /// </summary>
        public string Report_SalesProd(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.SalesProd(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns SalesServ for the date range.
        /// </summary>
        public string Report_SalesServ(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.SalesServ(startDate,endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// SalesProdD takes no arguments, unlike Report_SalesProd.
        /// </summary>
        public string Report_SalesProdD()
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.SalesProdD();
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// PurchasesProdD takes no arguments.
        /// </summary>
        public string Report_PurchasesProdD()
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.PurchasesProdD();
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns TotalSales for the date range.
        /// </summary>
        public string Report_TotalSales(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.TotalSales(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns SalesDiscounts for the date range.
        /// </summary>
        public string Report_SalesDiscounts(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.SalesDiscounts(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Calls CostsProdServD with the date range.
        /// </summary>
        public string Report_CostsProdServD(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.CostsProdServD(startDate,endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// Returns FeesCosts for the date range.
        /// </summary>
        public string Report_FeesCosts(string startDate, string endDate)
        {
            string jsonReport = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonReport = report.FeesCosts(startDate, endDate);
            }
            catch (Exception)
            {
                jsonReport = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonReport;
        }

        /// <summary>
        /// PurchaseLastMonths takes no period, so the window is set inside ReportProcess.
        /// </summary>
        public string Report_PurchaseLastMonths()
        {
            string jsonPurchase = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonPurchase = report.PurchaseLastMonths();
            }
            catch (Exception)
            {
                jsonPurchase = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonPurchase;
        }

        /// <summary>
        /// Returns SalesNumber for the date range.
        /// </summary>
        public string Report_SalesNumber(string startDate, string endDate)
        {
            string jsonSales = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonSales = report.SalesNumber(startDate, endDate);
            }
            catch (Exception)
            {
                jsonSales = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonSales;
        }

        /// <summary>
        /// Returns ComsnSellers for the date range.
        /// </summary>
        public string Report_ComsnSellers(string startDate, string endDate)
        {
            string jsonComsn = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonComsn = report.ComsnSellers(startDate, endDate);
            }
            catch (Exception)
            {
                jsonComsn = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonComsn;
        }

        /// <summary>
        /// Calls ComsnSellersD with the same range.
        /// </summary>
        public string Report_ComsnSellersD(string startDate, string endDate)
        {
            string jsonComsn = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonComsn = report.ComsnSellersD(startDate, endDate);
            }
            catch (Exception)
            {
                jsonComsn = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonComsn;
        }

        /// <summary>
        /// Returns TotComsnSeller for the date range; like every operation here, the ReportProcess
        /// is disposed in the finally block.
        /// </summary>
        public string Report_TotComsnSeller(string startDate, string endDate)
        {
            string jsonTotal = "";
            ReportProcess report = new ReportProcess(Settings.Default.DBServer);

            try
            {
                InitSDKLicense();
                if (!m_SDKStatus) return m_SDKMessage;

                jsonTotal = report.TotComsnSeller(startDate, endDate);
            }
            catch (Exception)
            {
                jsonTotal = "{\"error\":\"Desconocido\" }";
            }
            finally { if (report != null) report.Dispose(); }

            return jsonTotal;
        }
        #endregion
    }
}
