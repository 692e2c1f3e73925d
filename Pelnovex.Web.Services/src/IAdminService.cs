/*
 * Declares the contract of a WCF service whose operations all return a single String. Clients bind
 * to it through the ServiceContract and OperationContract attributes. The operations fall into
 * prefixed groups: SLM, Auth, Info, Init, Header, Item, Total and Report. Every argument is a
 * plain string, number or decimal, and whole records travel as one string argument. No state or
 * call order is declared here, so any sequencing between calls, such as a login before other
 * operations, has to be enforced by the implementing class.
 */
namespace Pelnovex.Web.Services
{
    using System;

    /// <summary>
    /// WCF exposes only the members of this interface that carry OperationContract. The default
    /// contract name comes from the interface name, so renaming the interface or any method changes
    /// what existing clients bind to.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface IAdminService
    {
        /// <summary>
        /// Activate and Validate take serial, key, product and version. Desactivate and
        /// ValidateForce take only serial and key. Operation names are used exactly as spelled, and
        /// the spelling is part of the wire contract.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String SLM_Activate(String serial, String key, String product, String version);
        [System.ServiceModel.OperationContract]
        String SLM_Desactivate(String serial, String key);
        [System.ServiceModel.OperationContract]
        String SLM_Validate(String serial, String key, String product, String version);
        [System.ServiceModel.OperationContract]
        String SLM_ValidateForce(String serial, String key);

        /// <summary>
        /// Auth_Login takes a single user code and returns the outcome as a String. The contract
        /// defines no other credential parameter.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Auth_Login(String codUser);

        /// <summary>
        /// Info_Global receives the pieces of its request as four separate strings plus two
        /// integers, qty and start. The contract does not bound or check these values, so any range
        /// handling is left to the implementation.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Info_Global(String fields, String orders, String tables, String wheres, int qty, int start);
        /// <summary>
        /// Info_Quantity takes the same tables and wheres arguments as Info_Global, but no field
        /// list, ordering or qty/start values.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Info_Quantity(String tables, String wheres);
        /// <summary>
        /// The argument order differs from Info_Global: wheres comes before orders here, while
        /// Info_Global puts orders before wheres. A caller that passes positional arguments between
        /// the two will silently swap them.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Info_Query(String fields, String tables, String wheres, String orders);
        /// <summary>
        /// The integer typeOperation is passed as a bare number, and the contract gives no range
        /// for it.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Init_AdditionalFields(int typeOperation);
        /// <summary>
        /// Init_CorrelatesOperation and Init_CorrelatesFact share the signature (codSuc,
        /// fieldName), so a call routed to the wrong one still compiles.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Init_CorrelatesOperation(String codSuc, String fieldName);
        [System.ServiceModel.OperationContract]
        String Init_CorrelatesFact(String codSuc, String fieldName);
        [System.ServiceModel.OperationContract]
        String Init_Ecuador(String codSuc);

        /// <summary>
        /// Header lookups take a single code. Add and Save operations take the whole record as one
        /// string, and Del operations take only the record's code.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Header_Customer(String codClie);
        [System.ServiceModel.OperationContract]
        String Header_AddCustomer(String jsonClie);
        [System.ServiceModel.OperationContract]
        String Header_AdditionalReturns(String codClie);
        [System.ServiceModel.OperationContract]
        String Header_CustomerAgreements(String codConv);
        [System.ServiceModel.OperationContract]
        String Header_Seller(String codVend);
        [System.ServiceModel.OperationContract]
        String Header_Deposit(String codUbic);
        /// <summary>
        /// Parameter names become message element names in WCF, and those names are case-sensitive.
        /// So pagesize here and pageSize in Item_Products are distinct names on the wire.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Header_Suppliers(int page, int pagesize);
        [System.ServiceModel.OperationContract]
        String Header_Supplier(String codProv);
        [System.ServiceModel.OperationContract]
        String Header_AddSupplier(String jsonSupplier);
        [System.ServiceModel.OperationContract]
        String Header_SaveSupplier(String jsonSupplier);
        [System.ServiceModel.OperationContract]
        String Header_DelSupplier(String codProv);
        [System.ServiceModel.OperationContract]
        String Header_DelCustomer(String codClie);
        [System.ServiceModel.OperationContract]
        String Header_SaveCustomer(String jsonCustomer);

        /// <summary>
        /// Item operations identify products, services and locations by string codes and return
        /// their results as one String.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Item_FindAll(String codFind);
        /// <summary>
        /// Money and quantity are carried as decimal, which avoids binary floating-point rounding
        /// across the call. The date fechaE, however, is a string whose format the contract does
        /// not fix.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Item_OffersAgreements(String codInv, String codClie, String codConv, decimal montoBase, decimal cantidad, String fechaE);
        /// <summary>
        /// esServ and esUnid are int rather than bool. Any value, not just 0 or 1, can therefore
        /// reach the implementation.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Item_CalculatedTax(String codInv, decimal precio, decimal cantidad, int esServ, int esUnid);
        [System.ServiceModel.OperationContract]
        String Item_Product(String codProd);
        [System.ServiceModel.OperationContract]
        String Item_Products(int isEnser, string order, int page, int pageSize);
        [System.ServiceModel.OperationContract]
        String Item_ProductsLoc(int isEnser, string codUbic, string order, int page, int pagesize);
        /// <summary>
        /// The "*" default applies only to C# code calling through this interface. WCF does not
        /// send parameter defaults in its metadata, so generated client proxies must pass codUbic
        /// explicitly.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Item_PartsProduct(String codInv, String codUbic = "*");
        /// <summary>
        /// Item_Taxes takes an int type whose accepted values are not defined by the contract.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Item_Taxes(String codice, int type);
        [System.ServiceModel.OperationContract]
        String Item_Service(String codServ);
        [System.ServiceModel.OperationContract]
        String Item_ProdExistence(String codProd, String codUbic);
        [System.ServiceModel.OperationContract]
        String Item_Lote(String codProd);
        [System.ServiceModel.OperationContract]
        String Item_Serials(String codProd);
        [System.ServiceModel.OperationContract]
        String Item_ProductRef(String refere);

        /// <summary>
        /// Total_ValidateAgreements takes the same montoBase, cantidad and fechaE trio as
        /// Item_OffersAgreements, but without codInv or codConv.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Total_ValidateAgreements(String codClie, decimal montoBase, decimal cantidad, String fechaE);
        [System.ServiceModel.OperationContract]
        String Total_SaveDocument(String jsonDocument);
        [System.ServiceModel.OperationContract]
        String Total_PaymentInstruments();
        /// <summary>
        /// params is a C# calling convenience only. On the wire fldNames is an ordinary string
        /// array, so proxies pass it as one array argument, and an empty array is possible.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Total_SaleStatistics(String dbTable, String idCodigo, String idValue, String idPeriodo, params String[] fldNames);
        /// <summary>
        /// Total_PaymentInstruments and Total_WithHoldingTax take no arguments, so their result
        /// depends only on server-side state.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Total_WithHoldingTax();
        [System.ServiceModel.OperationContract]
        String Total_WaitDocumentTypeFac(String tipoFac);

        // Reportes :

        [System.ServiceModel.OperationContract]
        String Report_SalesDetails(String startDate, String endDate, String where, int pageSize, int page);
        /// <summary>
        /// Report operations take dates as strings, and the contract fixes no format. A caller and
        /// the implementation must agree on one, or parsing is left to the implementation's culture
        /// rules.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Report_AnalyticalSuppliers(String date);
        [System.ServiceModel.OperationContract]
        String Report_AnalyticalSupplierH(String date);
        [System.ServiceModel.OperationContract]
        String Report_AnalyticalSupplierD(String codProv, String date);
        [System.ServiceModel.OperationContract]
        String Report_AnalyticalCustomer(String date);
        [System.ServiceModel.OperationContract]
        String Report_AnalyticalCustomerH(String date);
        [System.ServiceModel.OperationContract]
        String Report_AnalyticalCustomerD(String codClie, String date);
        [System.ServiceModel.OperationContract]
        String Report_AdvSupplier(String endDate);
        [System.ServiceModel.OperationContract]
        String Report_AdvSupplierD(String endDate);
        [System.ServiceModel.OperationContract]
        String Report_AdvCustomer(String endDate);
        [System.ServiceModel.OperationContract]
        String Report_AdvCustomerD(String endDate);
        [System.ServiceModel.OperationContract]
        String Report_EffectsReceivable(String endDate);
        [System.ServiceModel.OperationContract]
        String Report_EffectsReceivableD(String endDate);
        [System.ServiceModel.OperationContract]
        String Report_EffectsReceivableDO(String endDate);
        [System.ServiceModel.OperationContract]
        String Report_GeneralSales(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_EffectsPayable(String endDate);
        [System.ServiceModel.OperationContract]
        String Report_EffectsPayableD(String endDate);
        /// <summary>
        /// Report_TotEffectsPayable and Report_TotEffectsReceivable take no date at all, unlike
        /// their endDate-taking siblings.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Report_TotEffectsPayable();
        [System.ServiceModel.OperationContract]
        String Report_TotEffectsReceivable();
        [System.ServiceModel.OperationContract]
        String Report_DeferredDebits(String startDate);
        [System.ServiceModel.OperationContract]
        String Report_DeferredCredits(String startDate);
        [System.ServiceModel.OperationContract]
        String Report_TotPaymentCxC(String startDate, String endDate);
        /// <summary>
        /// This overload-like pair uses distinct names because WCF forbids overloaded operation
        /// names. Report_TotPaymentsCxC takes an int month and year instead of a date range.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Report_TotPaymentsCxC(int month, int year);
        [System.ServiceModel.OperationContract]
        String Report_Payments(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_PaymentsLastMonths();
        [System.ServiceModel.OperationContract]
        String Report_Sales(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_SalesLastMonths();
        [System.ServiceModel.OperationContract]
        String Report_SalesInvoiceCreditD(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_SalesInvoiceCashD(String startDate, String endDate);
        /// <summary>
        /// Report_TotAcctPayable and Report_TotAcctsPayable differ by one letter and in their
        /// parameters. Clients must match the exact name.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Report_TotAcctPayable();
        [System.ServiceModel.OperationContract]
        String Report_TotAcctsPayable(String endDate);
        [System.ServiceModel.OperationContract]
        String Report_ItemsInvoice(String invoiceNumber);
        [System.ServiceModel.OperationContract]
        String Report_TotReleases(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_ServiceFees(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_ServiceFeesD(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_BillsPayableSupp(String codProv, String date);
        [System.ServiceModel.OperationContract]
        String Report_BillsReceivableCust(String codClie, String date);
        [System.ServiceModel.OperationContract]
        String Report_TotDistAcctsPayable(String date);
        [System.ServiceModel.OperationContract]
        String Report_TotDistAcctsPayableD(String date);
        [System.ServiceModel.OperationContract]
        String Report_TotDistAcctsReceivable(String date);
        [System.ServiceModel.OperationContract]
        String Report_TotDistAcctsReceivableD(String date);
        [System.ServiceModel.OperationContract]
        String Report_BalanceBanks(String date);
        [System.ServiceModel.OperationContract]
        String Report_ExplorationBanks(String codeBank, String date);
        [System.ServiceModel.OperationContract]
        String Report_CashBanks();
        [System.ServiceModel.OperationContract]
        String Report_BalanceDBanks(String date, String currency);
        [System.ServiceModel.OperationContract]
        String Report_DebitCreditNotes(String startDate, String endDate);
        /// <summary>
        /// Report_DebitNotesD and Report_CreditNotesD name their first argument startdate in lower
        /// case, which is a different message element name from startDate used elsewhere.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Report_DebitNotesD(String startdate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_CreditNotesD(String startdate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_AcctsReceivable();
        [System.ServiceModel.OperationContract]
        String Report_TotAcctReceivable(String date);
        [System.ServiceModel.OperationContract]
        String Report_TotAcctReceivableD(String date);
        [System.ServiceModel.OperationContract]
        String Report_PurchasesIVA(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_SalesIVA(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_WithholdingIVAReceivableD(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_WithholdingIVASalesD(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_WithholdingIVAPurchasesD(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_WithholdingIVA(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_InventoryFixtures();
        /// <summary>
        /// page comes before pageSize here, as in Header_Suppliers. Report_SalesDetails takes
        /// pageSize before page, so positional callers must check each signature.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Report_InventoryFixturesD(int type, int page, int pageSize);
        [System.ServiceModel.OperationContract]
        String Report_DischargeInventoryD(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_ManagementSummary(String date);
        [System.ServiceModel.OperationContract]
        String Report_SalesProd(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_SalesServ(String startDate, String endDate);
        /// <summary>
        /// Report_SalesProdD and Report_PurchasesProdD take no arguments. Whatever period they
        /// cover is chosen by the implementation.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Report_SalesProdD();
        [System.ServiceModel.OperationContract]
        String Report_PurchasesProdD();
        [System.ServiceModel.OperationContract]
        String Report_TotalSales(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_SalesDiscounts(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_CostsProdServD(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_FeesCosts(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_PurchaseLastMonths();
        [System.ServiceModel.OperationContract]
        String Report_SalesNumber(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_ComsnSellers(String startDate, String endDate);
        [System.ServiceModel.OperationContract]
        String Report_ComsnSellersD(String startDate, String endDate);
        /// <summary>
        /// Report_TotComsnSeller closes the commission group. All three commission reports share
        /// the startDate/endDate signature, so a call routed to the wrong one still compiles.
        /// </summary>
        [System.ServiceModel.OperationContract]
        String Report_TotComsnSeller(String startDate, String endDate);
    }
}
