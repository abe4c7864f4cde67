/*
 * Holds one record with ids, codes, a description, audit data and optional parent and keeper ids.
 * It links to one HIST_UNITS, one HIDM_KHOA_PHONG and a HIDM_KHO_KY collection, and the
 * constructor starts that collection empty. It does not derive from ActionTitle.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_KHO
    {
        public HIDM_KHO()
        {
            // Starts empty so a new instance has a usable collection.
            this.HIDM_KHO_KY = new HashSet<HIDM_KHO_KY>();
        }

        public decimal ID_KHO { get; set; }
        public string MA_KHO { get; set; }
        public string TEN_KHO { get; set; }
        public Nullable<decimal> LOAI_KHO { get; set; }
        public string MO_TA { get; set; }
        public Nullable<decimal> ID_THU_KHO { get; set; }
        public decimal UNIT_ID { get; set; }
        /// <summary>
        /// UNIT_ID and ID_BO_PHAN are non-nullable, so unassigned values read as 0.
        /// </summary>
        public decimal ID_BO_PHAN { get; set; }
        public string NGOAI_NOI_TRU { get; set; }
        public string LANG_CODE { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        /// <summary>
        /// Nullable, so a record with no parent holds null.
        /// </summary>
        public Nullable<decimal> ID_KHO_CHA { get; set; }

        /// <summary>
        /// These links are independent of UNIT_ID and ID_BO_PHAN; setting one side does not update
        /// the other.
        /// </summary>
        public virtual HIST_UNITS HIST_UNITS { get; set; }
        public virtual HIDM_KHOA_PHONG HIDM_KHOA_PHONG { get; set; }
        public virtual ICollection<HIDM_KHO_KY> HIDM_KHO_KY { get; set; }
    }
}
