using System;

namespace Pelnovex.Web.Admin
{
     /// <summary>
     /// Cliente (SACLIE) que reciben AddCustomer y SaveCustomer. Como Supplier, el constructor no
     /// asigna nada: los textos empiezan en null y la fecha en DateTime.MinValue.
     /// </summary>
     sealed class Customer
     {
         #region Methods

         public Customer()
         {}

         #endregion

         #region Properties

         public string CodClie { get; set; }
         public string Descrip { get; set; }
         public string ID3 { get; set; }
         public string Clase { get; set; }
         public string CodConv { get; set; }
         public string Represent { get; set; }
         public string Direc1 { get; set; }
         public string Direc2 { get; set; }

         public int Pais { get; set; }
         public int Estado { get; set; }
         public int Ciudad { get; set; }
         public int Municipio { get; set; }
         public string ZipCode { get; set; }
         public string Telef { get; set; }
         public string Movil { get; set; }
         public string Fax { get; set; }
         public string Email { get; set; }

         public DateTime FechaE { get; set; }
         public string Observa { get; set; }
         public int TipoCli { get; set; }
         public int Activo { get; set; }
         #endregion
     }
}
