/*
 * Carries a lot's id, number text and InfoLots reference; a new lot has Id -1, an empty Number and
 * a null Info.
 */
namespace Pelnovex.Web.Admin
{
    /// <summary>
    /// Lot Class
    /// </summary>
    public class Lot
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public InfoLots Info { get; set; }

        #region Methods

        public Lot()
        {
            Number = "";
            Id = -1;
        }
        #endregion
    }
}
