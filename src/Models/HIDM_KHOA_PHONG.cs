/*
 * Holds one record that derives from ActionTitle. It keeps ids, codes and names, an optional
 * parent id, string flags and audit data, and links to four collections and one HIST_UNITS. The
 * constructor starts all four collections empty. Display names and numeric flag copies sit beside
 * the stored values, and nothing here keeps them in step.
 */
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_KHOA_PHONG : ActionTitle
    {
        public HIDM_KHOA_PHONG()
        {
            // All four collections are set here, so none is null on a new instance.
            this.HIDM_BAC_SY_PK = new HashSet<HIDM_BAC_SY_PK>();
            this.HIDM_KHO = new HashSet<HIDM_KHO>();
            this.HIST_SERVICE_ROOMS = new HashSet<HIST_SERVICE_ROOMS>();
            this.HIST_USERS = new HashSet<HIST_USERS>();
        }

        public decimal ID_BO_PHAN { get; set; }
        public string MA_BP { get; set; }
        public string TEN_BP { get; set; }
        /// <summary>
        /// Nullable, so a record without a parent holds null rather than 0.
        /// </summary>
        public decimal? ID_BP_CHA { get; set; }
        public string LOAI_BP { get; set; }
        public string CHUYEN_KHOA { get; set; }
        public string GHI_CHU { get; set; }
        public decimal? ID_TRUONG_KHOA { get; set; }
        public string NHOM { get; set; }
        public string MA_KHOA_TT { get; set; }
        public string MA_KHOA_BHXH { get; set; }
        /// <summary>
        /// Not nullable, so an unassigned value reads as 0.
        /// </summary>
        public decimal UNIT_ID { get; set; }
        public string LANG_CODE { get; set; }
        public string ENABLED_FLAG { get; set; }
        public decimal? UPDATED_BY { get; set; }
        /// <summary>
        /// A string flag; IS_CHILD_NUMBER below is a separate decimal and is not computed from it.
        /// </summary>
        public string IS_CHILD { get; set; }
        public System.DateTime? UPDATE_DATE { get; set; }
        public string STT { get; set; }

        /// <summary>
        /// Virtual navigation members; each collection holds whatever the caller or loader adds.
        /// </summary>
        public virtual ICollection<HIDM_BAC_SY_PK> HIDM_BAC_SY_PK { get; set; }
        public virtual ICollection<HIDM_KHO> HIDM_KHO { get; set; }
        public virtual HIST_UNITS HIST_UNITS { get; set; }
        public virtual ICollection<HIST_SERVICE_ROOMS> HIST_SERVICE_ROOMS { get; set; }
        public virtual ICollection<HIST_USERS> HIST_USERS { get; set; }
        public string TEN_TRUONG_KHOA { get; set; }
        public string TEN_LOAI_BP { get; set; }
        public string TEN_NHOM { get; set; }
        public string TEN_BP_CHA { get; set; }
        /// <summary>
        /// ENABLED_FLAG_NUMBER, IS_CHILD_NUMBER and CHUYEN_KHOA_NUMBER are settable decimals and
        /// are not derived from their string counterparts.
        /// </summary>
        public decimal ENABLED_FLAG_NUMBER { get; set; }
        public decimal IS_CHILD_NUMBER { get; set; }
        public decimal CHUYEN_KHOA_NUMBER { get; set; }
        public string Formula { get; set; }
    }
}
