/*
 * Carries three string values as a plain data holder with no behavior.
 */
namespace HIS_v2.BO.Models
{
    public partial class HIDM_DON_VI_CON
    {
        public string TEN_BP { get; set; }
        public string MA_BP { get; set; }
        public string LOAI { get; set; }
    }
}
