/*
 * One parameter value; DtaType selects IntData, StrData or ExtData.
 */
namespace Pelnovex.Web.Roles
{
	public class Reg1PData
	{
		public int DtaType { get; set; }
		public int IntData { get; set; }
		public string StrData { get; set; }
		public decimal ExtData { get; set; }
	}
}
