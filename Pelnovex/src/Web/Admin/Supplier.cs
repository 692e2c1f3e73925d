/*
 * Defines a sealed supplier record made only of auto-properties: strings, integer codes, decimal
 * amounts and dates, with no logic or validation. Callers fill it property by property, and
 * nothing here checks that the values agree with each other.
 */
using System;

namespace Pelnovex.Web.Admin
{
     /// <summary>
     /// With no access modifier the class is internal to its assembly, and being sealed, no type
     /// can derive from it.
     /// </summary>
     sealed class Supplier
     {
         #region Methods

         /// <summary>
         /// The constructor sets nothing, so unlike the Document types every string property here
         /// starts null rather than empty; callers must set or null-check them before use.
         /// </summary>
         public Supplier()
         {}

         #endregion

         #region Properties

         public string CodProv { get; set; }
         public string Descrip { get; set; }
         public string CodSucu { get; set; }
         public int TipoPrv { get; set; }

         public string ID3 { get; set; }
         public string Clase { get; set; }
         public int Activo { get; set; }
         public string Represent { get; set; }
         public string Direc1 { get; set; }
         public string Direc2 { get; set; }

         public int Pais { get; set; }
         public int Estado { get; set; }
         public int Ciudad { get; set; }
         public string Telef { get; set; }
         public string Fax { get; set; }
         public string Nit { get; set; }
         public string Email { get; set; }

         /// <summary>
         /// The DateTime properties default to DateTime.MinValue until assigned, and the integer
         /// and decimal ones to 0.
         /// </summary>
         public DateTime FechaE { get; set; }
         public string Observa { get; set; }
         public int EsMoneda { get; set; }
         public int DiasCred { get; set; }
         public Decimal Saldo { get; set; }
         public Decimal MontoMax { get; set; }
         public Decimal PagosA { get; set; }
         public Decimal PromPago { get; set; }
         public Decimal RetenIVA { get; set; }

         public DateTime FechaUC { get; set; }
         public Decimal MontoUC { get; set; }
         public string NumeroUC { get; set; }
         public DateTime FechaUP { get; set; }
         public Decimal MontoUP { get; set; }
         public string NumeroUP { get; set; }
         public string EdoKC { get; set; }
         public string Movil { get; set; }

         public int EsReten { get; set; }
         public int TipoID3 { get; set; }
         
         public string DescOrder { get; set; }

         public int RetenISLR { get; set; }

         public int Municipio { get; set; }
         public string ZipCode { get; set; }

         public int TipoID { get; set; }
         #endregion
     }
}
