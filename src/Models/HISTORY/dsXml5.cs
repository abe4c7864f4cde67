/*
 * Memberless class, used as the element type of hoSoKCB.dsXml5.
 */
namespace HIS_v2.BO.Models.HISTORY
{
    public class dsXml5
    {
        public dsXml5()
        {
        }
    }
}
