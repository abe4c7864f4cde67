/*
 * Plain data holder keyed by ID_HIDM_QH_NGUOI_THAN, with MA, TEN, language, domain and optional
 * unit values.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_QH_NGUOI_THAN_VW
    {

        public decimal ID_HIDM_QH_NGUOI_THAN { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }

    }
}
