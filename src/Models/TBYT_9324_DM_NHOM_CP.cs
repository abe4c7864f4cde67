/*
 * Catalogue entry of three strings, MA, TEN_NHOM and GHI_CHU, with no checks.
 */
namespace HIS_v2.BO.Models
{
    public class TBYT_9324_DM_NHOM_CP
    {
        public string MA { get; set; }
        public string TEN_NHOM { get; set; }
        public string GHI_CHU { get; set; }
    }
}
