/*
 * Holds eight mutable static strings, all starting empty; because they are static, a value
 * assigned anywhere is seen by every later reader in the application until it is reassigned.
 */
using System;

namespace Pelnovex.Web.Admin
{
    public static class DefaultsTypes
    {
        public static string trType = String.Empty;
        public static string trPersonFld = String.Empty;
        public static string trMainTable = String.Empty;
        public static string trDetailTable = String.Empty;
        public static string trMainTaxTable = String.Empty;
        public static string trDetailTaxTable = String.Empty;
        public static string trItemsPersonTable = String.Empty;
        public static string trSerialTable = String.Empty;
    }
}
