/*
 * Declares a memberless class; its explicit constructor has an empty body.
 */
namespace HIS_v2.BO.Models.HISTORY
{
    public class dsXml3
    {
        public dsXml3()
        {
        }
    }
}
