/*
 * Answer of one parameter lookup: permission flags and its typed values.
 */
using System.Collections.Generic;

namespace Pelnovex.Web.Roles
{
    public class Reg2PData
    {
        public int Modulo { get; set; }
        public int NoParam { get; set; }
        public int Active { get; set; }
        public int Editable { get; set; }
        public int PwdRequired { get; set; }
        public bool Flags { get; set; }
        /// <summary>
        /// Stays null when a stored parameter has no value rows, or when the user is not found.
        /// </summary>
        public List<Reg1PData> RegParamDta;
    }
}
