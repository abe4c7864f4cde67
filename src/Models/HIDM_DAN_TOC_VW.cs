/*
 * A property bag keyed by ID_HIDM_DAN_TOC carrying MA, TEN, TEN_KHONG_DAU, language and domain
 * text, and a nullable UNIT_ID.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_DAN_TOC_VW
    {
        public decimal ID_HIDM_DAN_TOC { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string TEN_KHONG_DAU { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
    }
}
