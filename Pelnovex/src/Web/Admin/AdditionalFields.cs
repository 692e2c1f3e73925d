namespace Pelnovex.Web.Admin
{
    /// <summary>
    /// AdditionalFields Class: un campo adicional de la operación (tabla, tipo, campo y valor),
    /// como lo define VW_ADM_FLDSADDVTA (TBLNAME, TIPOCPO, NOMBCPO).
    /// </summary>
    public class AdditionalFields
    {
        public string Table { get; set; }
        /// <summary>
        /// _fldMemo, _fldStr, _fldInt, _fldBool, _fldReal o _fldDate.
        /// </summary>
        public string Type { get; set; }
        public string Field { get; set; }
        public object Value { get; set; }

        public AdditionalFields()
        {
            Table = "";
            Type = "";
            Field = "";
            Value = "";
        }
    }
}
