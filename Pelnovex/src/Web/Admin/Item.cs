/*
 * Plain data holders describe a document line, with no logic of their own. An Item carries a
 * quantity, money amounts, a Lot, a link to an OriginalDocs record, and lists of descriptions,
 * taxes, serials, parts and additional fields. Parts repeats Item's line fields for the components
 * held in Item.Part, but without taxes, an original document or nested parts. The constructors
 * give each string an empty value and each list or nested object a fresh instance, so callers can
 * add to lists or read strings without a null check. Totals and tax amounts are stored as
 * assigned; nothing here computes them.
 */
using System;
using System.Collections.Generic;

namespace Pelnovex.Web.Admin
{
    /// <summary>
    /// Item Class
    /// </summary>
    public class Item
    {
        public string Id { get; set; }
        public int Type { get; set; }
        public int Sign { get; set; }
        public string SalesMan { get; set; }
        public string ServerMan { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Quantity is a double while money fields are Decimal, so values mixing the two need an
        /// explicit conversion.
        /// </summary>
        public double Quantity { get; set; }
        public Decimal Price { get; set; }
        public Decimal Discount { get; set; }
        public Decimal Total { get; set; }
        public Decimal Cost { get; set; }
        public int IsUnit { get; set; }
        public int Free { get; set; }
        public int Exempt { get; set; }
        public string Ubication { get; set; }
        public int Composed { get; set; }
        public string Reference { get; set; }
        /// <summary>
        /// Always created here with Id -1.
        /// </summary>
        public Lot Lote { get; set; }
        public OriginalDocs OriginalDoc { get; set; }

        public List<string> Description { get; set; }
        public List<ItemsTaxes> Tax { get; set; }
        public List<string> Serial { get; set; }
        public List<Parts> Part { get; set; }
        public List<AdditionalFields> AdditionalField { get; set; }

        #region Methods



        /// <summary>
        /// Each new Item gets its own empty lists and its own Lot and OriginalDocs, so two items
        /// never share a list or nested object; numeric fields such as Quantity, Price, Total and
        /// Cost stay at zero.
        /// </summary>
        public Item()
        {
            Id = "";
            SalesMan = "";
            ServerMan = "";
            Unit = "";
            Ubication = "";
            Reference = "";
            Lote = new Lot();
            OriginalDoc = new OriginalDocs();
            this.Description = new List<string>();
            // Tax starts empty; each ItemsTaxes entry carries its own Percentage, Base and Amount,
            // and nothing here adds them into Total.
            this.Tax = new List<ItemsTaxes>();
            this.Serial = new List<string>();
            this.Part = new List<Parts>();
            this.AdditionalField = new List<AdditionalFields>();
        }

        #endregion
    }

    /// <summary>
    /// ItemsTaxes Class
    /// </summary>
    public class ItemsTaxes
    {
        public string Id { get; set; }
        public Decimal Percentage { get; set; }
        public Decimal Base { get; set; }
        public Decimal Amount { get; set; }

        /// <summary>
        /// Only Id and Amount are set; Percentage and Base keep the decimal default of zero, the
        /// same value Amount is given.
        /// </summary>
        public ItemsTaxes()
        {
            Id = "";
           Amount = 0;
        }
    }
	
    /// <summary>
    /// Parts Class
    /// </summary>
    public class Parts
    {
        public string Id { get; set; }
        public int Type { get; set; }
        public int Sign { get; set; }
        public string SalesMan { get; set; }
        public string ServerMan { get; set; }
        public string Unit { get; set; }
        public double Quantity { get; set; }
        public Decimal Price { get; set; }
        public Decimal Discount { get; set; }
        public Decimal Total { get; set; }
        public Decimal Cost { get; set; }
        public int IsUnit { get; set; }
        public int Free { get; set; }
        public int Exempt { get; set; }
        public string Ubication { get; set; }
        public int Composed { get; set; }
        public string Reference { get; set; }
        public Lot Lote { get; set; }


        public List<string> Description { get; set; }
        public List<string> Serial { get; set; }

        /// <summary>
        /// Unlike Item, a Parts has no Tax, OriginalDoc, Part or AdditionalField member, so a part
        /// cannot hold further parts.
        /// </summary>
        public Parts()
        {
            Id = "";
            SalesMan = "";
            ServerMan = "";
            Unit = "";
            Ubication = "";
            Reference = "";
            Lote = new Lot();
            Description = new List<string>();
            Serial = new List<string>();
        }
    }
	
    /// <summary>
    /// OriginalDocs Object
    /// </summary>
    public class OriginalDocs
    {
        public string Branch { get; set; }
        public string Vendor { get; set; }
        public char Type { get; set; }
        public int Line { get; set; }
        public int LineC { get; set; }
        public Double Quantity { get; set; }
        public string Ubication { get; set; }
        public string Doc { get; set; }
	
        /// <summary>
        /// Only the strings are set; Type is a char left at '\0', and Line, LineC and Quantity
        /// start at zero.
        /// </summary>
        public OriginalDocs()
        {
            Branch = "";
            Vendor = "";
            Ubication = "";
            Doc = "";
        }
    }
}
