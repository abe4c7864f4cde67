/*
 * Plain data holder: decimal key, MA, TEN, language, domain and unit fields, plus an optional
 * DISPLAY_ORDER that stays null when unset.
 */
namespace HIS_v2.BO.Models
{
    //Bảng trạng thái hồ sơ
    public class HIDM_TRANG_THAI_HS_VW
    {

        public decimal ID_HIDM_TRANG_THAI_HS { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public decimal? DISPLAY_ORDER { get; set; }

    }
}
