/*
 * Plain data holder for a HIDM_QUOC_GIA row. Besides MA and TEN it stores TEN_KHONG_DAU and
 * TEN_QUOC_TE as separate strings, and none of them is derived from another.
 */
namespace HIS_v2.BO.Models
{
    //Danh sách quốc gia
    public class HIDM_QUOC_GIA_VW
    {

        public decimal ID_HIDM_QUOC_GIA { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string TEN_KHONG_DAU { get; set; }
        public string TEN_QUOC_TE { get; set; }
        public string LANG_CODE { get; set; }
        public string SCOPE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public string ENABLED_FLAG { get; set; }
    }
}
