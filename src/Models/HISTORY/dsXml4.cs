/*
 * Memberless class, used as the element type of hoSoKCB.dsXml4.
 */
namespace HIS_v2.BO.Models.HISTORY
{
    public class dsXml4
    {
        public dsXml4()
        {
        }
    }
}
