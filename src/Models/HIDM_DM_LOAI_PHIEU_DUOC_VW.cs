/*
 * A plain data holder shaped like the other _VW classes: a non-nullable decimal id, MA and TEN,
 * then LANG_CODE, DOMAIN_CODE, UNIT_ID and ENABLED_FLAG.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_DM_LOAI_PHIEU_DUOC_VW
    {
        public decimal ID_HIDM_DM_LOAI_PHIEU_DUOC { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public string ENABLED_FLAG { get; set; }
    }
}
