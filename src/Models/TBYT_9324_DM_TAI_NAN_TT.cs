/*
 * Catalogue entry of three strings, MA, TEN and GHI_CHU, each null until set.
 */
namespace HIS_v2.BO.Models
{
    public class TBYT_9324_DM_TAI_NAN_TT
    {
        public string MA { get; set; }
        public string TEN { get; set; }
        public string GHI_CHU { get; set; }
    }
}
