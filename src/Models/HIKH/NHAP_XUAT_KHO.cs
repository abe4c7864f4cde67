/*
 * Declares NHAP_XUAT_KHO as an internal class with no members.
 */
namespace HIS_v2.BO.Models.HIKH
{
    class NHAP_XUAT_KHO
    {
    }
}
