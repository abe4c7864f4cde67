/*
 * Declares an empty class whose only member is a constructor doing nothing.
 */
namespace HIS_v2.BO.Models.HISTORY
{
    public class dsXml2
    {
        public dsXml2()
        {
        }
    }
}
