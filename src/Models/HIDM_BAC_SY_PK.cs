/*
 * Holds one row keyed by ID_DM that ties a USER_ID to an optional ID_PHONG_KHAM, and exposes the
 * related HIDM_KHOA_PHONG and HIST_USERS records as virtual navigation properties.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_BAC_SY_PK
    {

        public decimal ID_DM { get; set; }
        public decimal? UNIT_ID { get; set; }
        public decimal USER_ID { get; set; }
        public decimal? ID_PHONG_KHAM { get; set; }
        public string IS_DEFAULT { get; set; }


        public virtual HIDM_KHOA_PHONG HIDM_KHOA_PHONG { get; set; }
        public virtual HIST_USERS HIST_USERS { get; set; }


    }
}
