/*
 * Plain data holder: decimal key, MA, TEN, language, domain and unit fields, plus an optional
 * DISPLAY_ORDER that stays null when unset.
 */
namespace HIS_v2.BO.Models
{
    //Bảng thuế suất VAT
    public class HIDM_THUE_SUAT_VAT_VW
    {

        public decimal ID_HIDM_THUE_SUAT_VAT { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public decimal? DISPLAY_ORDER { get; set; }
    }
}
