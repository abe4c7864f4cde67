/*
 * Plain data holder with a decimal key, MA and TEN strings, and language, domain and unit fields;
 * it has no behaviour.
 */
namespace HIS_v2.BO.Models
{
    //nhóm đối tượng khám
    public class HIDM_NHOM_DT_KHAM_VW
    {

        public decimal ID_HIDM_NHOM_DT_KHAM { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }

    }
}
