/*
 * Holds one record that derives from ActionTitle. It has a numeric parent id, a code and name,
 * audit data, and a read-only ENABLED_NUMBER computed from ENABLED_FLAG.
 */
namespace HIS_v2.BO.Models
{
    public partial class HIDM_ICD10_NHOM: ActionTitle
    {
        public decimal ID_DM { get; set; }
        /// <summary>
        /// Not nullable, so an unassigned value reads as 0.
        /// </summary>
        public decimal ID_CHUONG { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public System.DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string DATA_SOURCE { get; set; }
        /// <summary>
        /// Computed on each read: "Y" gives 1; "N", null or any other string gives 0.
        /// </summary>
        public decimal ENABLED_NUMBER
        {
            get { return ENABLED_FLAG == "Y" ? 1 : 0; }
        }
        public string TEN_ICD_CHUONG { get; set; }
    }
}
