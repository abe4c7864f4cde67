/*
 * Declares an empty class with only the implicit default constructor.
 */
namespace HIS_v2.BO.Models
{
    public class HIVP_EXPR
    {
    }
}
