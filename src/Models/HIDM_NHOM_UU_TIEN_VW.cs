/*
 * Plain data holder: a decimal key, MA and TEN strings, and LANG_CODE, DOMAIN_CODE and an optional
 * UNIT_ID, with no logic.
 */
namespace HIS_v2.BO.Models
{
    //Bảng danh mục nhóm khám ưu tiên
    public class HIDM_NHOM_UU_TIEN_VW
    {

        public decimal ID_HIDM_NHOM_UU_TIEN { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }

    }
}
