/*
 * Declares an empty class; its only member is a do-nothing constructor.
 */
namespace HIS_v2.BO.Models.HISTORY
{
    public class xml1
    {
        public xml1()
        {
        }
    }
}
