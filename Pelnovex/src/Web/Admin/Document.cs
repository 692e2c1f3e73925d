/*
 * Models a document as a tree of plain mutable objects: the root Document carries header codes,
 * dates and totals, and points to sale/purchase, inventory and reference sub-objects plus lists of
 * comments, extra info, extra fields and items. Every constructor in this file sets its string
 * properties to empty strings and creates its nested objects and lists, so a freshly built tree
 * can be read or appended to without null checks. None of the types compute or validate anything;
 * totals and their parts are separate fields that callers must keep in agreement.
 */
using System;
using System.Collections.Generic;

namespace Pelnovex.Web.Admin
{
    public class Document
    {
         public string DefaultBranch { get; set; }
         public Char DocType { get; set; }
         public int DocMode { get; set; }
         public string DocNumber { get; set; }
         public int DocLoaded { get; set; }
         public DateTime EmissionDate { get; set; }
         public DateTime ExpirationDate { get; set; }
         public DateTime PostingDate { get; set; }

         public string DefaultUbication { get; set; }
         public string TargetUbication { get; set; }
         public int KeepOriginal { get; set; }
         public string OperationCode { get; set; }
         public string UserCode { get; set; }
         public string StationCode { get; set; }

         public string FirstSql { get; set; }
         public string LastSql { get; set; }


         /// <summary>
         /// Amount, ProductAmount and ServiceAmount are independent fields; nothing here derives
         /// Amount from the other two, so a caller that changes one must update the others itself.
         /// </summary>
         public Decimal Amount { get; set; }
         public Decimal ProductAmount { get; set; }
         public Decimal ServiceAmount { get; set; }


         public SalePurchaseDetails SalesPurchaseDetail { get; set; }
         public InventoryDetails InventoryDetail { get; set; }
         public Documents Documents { get; set; }


         /// <summary>
         /// The four lists start empty rather than null, so Add can be called on a new Document at
         /// once; callers append entries in whatever order they choose.
         /// </summary>
         public List<string> Comments { get; set; }
         public List<AdditionalInfos> AdditionalInfo { get; set; }
         public List<AdditionalFields> AdditionalField { get; set; }

         public List<Item> Items { get; set; }

         /// <summary>
         /// Value-type members keep their defaults: DocType is '\0', DocMode, DocLoaded and
         /// KeepOriginal are 0, the three dates are DateTime.MinValue and the three amounts are 0,
         /// so an unset date or amount looks the same as one deliberately set to that value.
         /// </summary>
         public Document()
         {
             DefaultBranch = "";
             DocNumber = "";
             DefaultUbication = "";
             TargetUbication = "";
             OperationCode = "";
             UserCode = "";
             StationCode = "";
             FirstSql = "";
             LastSql = "";
             SalesPurchaseDetail = new SalePurchaseDetails();
             InventoryDetail = new InventoryDetails();
             // The property and its type share the name Documents; the left side is the property
             // and the right side constructs the type.
             this.Documents = new Documents();
             Comments = new List<string>();
             AdditionalField = new List<AdditionalFields>();
             AdditionalInfo = new List<AdditionalInfos>();
             Items = new List<Item>();
         }
    }
	
    /// <summary>
    /// Inventory Details Class
    /// </summary>
    public class InventoryDetails
    {
        public string UbicationCode { get; set; }
        public string Authorized { get; set; }
        public string Responsible { get; set; }
        public string Use { get; set; }
        public string Internal { get; set; }



        /// <summary>
        /// All five strings start empty, so a fresh instance can be concatenated or compared
        /// without null checks.
        /// </summary>
        public InventoryDetails()
	    {
                UbicationCode = "";
                Authorized = "";
                Responsible = "";
                Use = "";
                Internal = "";
	    }
    }
	
    /// <summary>
    /// Documents Details Class
    /// </summary>
    public class Documents
    {
        public string PurchaseOrder { get; set; }
        public string ControlNumber { get; set; }
        public string Importation { get; set; }



        public Documents()
	    {
                PurchaseOrder = "";
                ControlNumber = "";
                Importation = "";
	    }
    }
	
    /// <summary>
    /// AdditionalInfos Class
    /// </summary>
    public class AdditionalInfos
    {
        public int Id { get; set; }
        public string Field { get; set; }
        public string Info { get; set; }



        /// <summary>
        /// Id is not assigned and stays 0 until a caller sets it, so two new entries share the same
        /// Id.
        /// </summary>
        public AdditionalInfos()
	    {
                Field = "";
                Info = "";
	    }
    }
	
    /// <summary>
    /// Sale Purchase Details
    /// </summary>
    public class SalePurchaseDetails
    {
        public Persons Person { get; set; }
        public string SalesMen { get; set; }
        public string Agreement { get; set; }


        /// <summary>
        /// TotalAmount sits beside the discount, freight, other-charge, taxable and exempt figures,
        /// but no code here combines them; any total must be worked out and stored by the caller.
        /// </summary>
        public Decimal TotalAmount { get; set; }
        public Currencys Currency { get; set; }

        public Decimal PartialDiscount { get; set; }
        public Decimal FirstDiscount { get; set; }
        public Decimal SecondDiscount { get; set; }
        public Decimal Freight { get; set; }
        public Decimal OtherCharge { get; set; }
        public Decimal Taxable { get; set; }
        public Decimal Exempt { get; set; }
        public SalesTaxes Taxes { get; set; }



        public WithHoldingTaxs WithHoldingTax { get; set; }
        public Payments Payment { get; set; }
        public int CreditAmount { get; set; }
        public Financings Financing { get; set; }
        public WithHoldings WithHolding { get; set; }
        public ReturnInvoices ReturnInvoice { get; set; }
        public FiscalNumbers FiscalNumber { get; set; }
        
        
        /// <summary>
        /// Builds all nine nested objects up front, so chains such as Taxes.Taxs.Add or
        /// Person.Email work immediately; the decimal members start at 0.
        /// </summary>
        public SalePurchaseDetails()
        {
            Person = new Persons();
            SalesMen = "";
            Agreement = "";
            Currency = new Currencys();
            Taxes = new SalesTaxes();
            WithHoldingTax = new WithHoldingTaxs();
            Payment = new Payments();
            Financing = new Financings();
            WithHolding = new WithHoldings();
            ReturnInvoice = new ReturnInvoices();
            FiscalNumber = new FiscalNumbers();
        }
    }

    /// <summary>
    /// Persons Class
    /// </summary>
    public class Persons
    {
        public string Id { get; set; }
        public string FiscalId { get; set; }
        public string Description { get; set; }
        public string Addres1 { get; set; }
        public string Addres2 { get; set; }
        public string Phones { get; set; }
        public string Email { get; set; }



        public Persons()
	    {
                Id = "";
                FiscalId = "";
                Description = "";
                Addres1 = "";
                Addres2 = "";
                Phones = "";
                Email = "";
        }
    }
    /// <summary>
    /// Currencys Class
    /// </summary>
    public class Currencys
    {
        /// <summary>
        /// The constructor is empty, so both Factor and Currency start at 0 until set.
        /// </summary>
        public Decimal Factor { get; set; }
        public Decimal Currency { get; set; }

        public Currencys() 
        {

        }
    }
    /// <summary>
    /// SalesTaxes Class
    /// </summary>
    public class SalesTaxes
    {
        public Decimal Amount { get; set; }
        /// <summary>
        /// Amount is stored apart from the Taxs list and is not summed from it; with two Tax
        /// entries whose amounts are 16 and 8, Amount stays 0 until a caller writes 24.
        /// </summary>
        public List<Tax> Taxs { get; set; }

        public SalesTaxes() 
        {
            Taxs = new List<Tax>();
        }


    }
	
    /// <summary>
    /// Tax Class
    /// </summary>
    public class Tax
    {
        /// <summary>
        /// Percentage, Base and Amount are stored as given; no code here checks that Amount matches
        /// Base and Percentage.
        /// </summary>
        public Decimal Percentage { get; set; }
        public Decimal Base { get; set; }
        public Decimal Amount { get; set; }
        public string CodTax { get; set; }
	
        public Tax()
        {
            this.CodTax = "";
        }
    }
    /// <summary>
    /// Payments Class
    /// </summary>
    public class Payments
    {
        public Decimal Amount { get; set; }
        /// <summary>
        /// As with taxes, Amount is not totalled from Pays; the list starts empty and Amount at 0.
        /// </summary>
        public List<Pay> Pays { get; set; }



        public Payments()
        {
            Pays = new List<Pay>();
        }



    }
    /// <summary>
    /// Pay Class
    /// </summary>
    public class Pay
    {

        public int Type { get; set; }
        public Decimal Amount { get; set; }
        public string Description { get; set; }

        public Pay()
        {
            Description = "";
        }
    }
    /// <summary>
    /// WithHoldingTaxs Class
    /// </summary>
    public class WithHoldingTaxs
    {
        public Decimal Amount { get; set; }
        /// <summary>
        /// Emission is not set by the constructor and holds DateTime.MinValue until assigned.
        /// </summary>
        public DateTime Emission { get; set; }
        public string Code { get; set; }

        public WithHoldingTaxs()
        {
            Code = "";
        }
    }
    /// <summary>
    /// Financings Class
    /// </summary>
    public class Financings
    {
        public Decimal Amount { get; set; }
        /// <summary>
        /// Months starts at 0 and Interest as an empty list; no code here relates Amount, Months
        /// and the interest entries.
        /// </summary>
        public int Months { get; set; }
        public List<Interests> Interest { get; set; }

        public Financings()
        {
            Interest = new List<Interests>();
        }

    }
    /// <summary>
    /// Interests Class
    /// </summary>
    public class Interests
    {
        public Decimal Percentage { get; set; }
        public Decimal Amount { get; set; }

        public Interests() 
        {
        }
    }
    /// <summary>
    /// WithHoldings Class
    /// </summary>
    public class WithHoldings
    {
        public Decimal Amount { get; set; }
        /// <summary>
        /// Holds a single WithHoldingsItems object, not a list, created by the constructor so its
        /// fields can be set directly.
        /// </summary>
        public WithHoldingsItems WithHoldingsItem { get; set; }
        public WithHoldings()
        {
            WithHoldingsItem = new WithHoldingsItems();
        }
    }
	
    /// <summary>
    /// WithHoldingsItems Class
    /// </summary>
    public class WithHoldingsItems
    {
        public string Id { get; set; }
        public string OperationCode { get; set; }
        /// <summary>
        /// Base and Amount start at 0; only the two string fields are initialised.
        /// </summary>
        public Decimal Base { get; set; }

        public Decimal Amount { get; set; }
		
        public WithHoldingsItems()
        {
            Id = "";
            OperationCode = "";
        }
    }
    /// <summary>
    /// ReturnInvoices Class
    /// </summary>
    public class ReturnInvoices
    {
        /// <summary>
        /// Emission stays DateTime.MinValue until a caller sets it; the three strings start empty.
        /// </summary>
        public DateTime Emission { get; set; }
        public string Printer { get; set; }
        public string Voucher { get; set; }
        public string CodInvoice { get; set; }
		
		
        public ReturnInvoices()
        {
            Printer = "";
            Voucher = "";
            CodInvoice = "";
        }
    }
    /// <summary>
    /// FiscalNumbers Class
    /// </summary>
    public class FiscalNumbers
    {
        public string Printer { get; set; }
        public string Voucher { get; set; }
        public string FNumber { get; set; }

        /// <summary>
        /// All three strings start empty, in line with the other constructors in this file.
        /// </summary>
        public FiscalNumbers()
        {
            Printer = "";
            Voucher = "";
            FNumber = "";
        }

    }
}
