/*
 * Holds one HIDM_NHOM_CD_CLS record together with its HIDM_DICH_VU_KCB items; apart from creating
 * that collection it only carries data.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public class HIDM_NHOM_CD_CLS
    {
        /// <summary>
        /// An empty HashSet makes the collection usable on a fresh instance.
        /// </summary>
        public HIDM_NHOM_CD_CLS()
        {
            HIDM_DICH_VU_KCB = new HashSet<HIDM_DICH_VU_KCB>();
        }

        public Decimal ID_NHOM { get; set; }
        public string MA_NHOM { get; set; }
        public string TEN_NHOM { get; set; }
        /// <summary>
        /// Has the same numeric type as ID_NHOM but is nullable, so it can hold another row's
        /// ID_NHOM or stay null.
        /// </summary>
        public decimal? ID_NHOM_CHA { get; set; }
        public string LOAI { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public decimal? UNIT_ID { get; set; }
        public DateTime? LAST_UPDATE_DATE { get; set; }
        public decimal? LAST_UPDATED_BY { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string DATA_SOURCE { get; set; }
        public string MA_ANH_XA { get; set; }
        /// <summary>
        /// STT is a nullable decimal here, while HIDM_NHA_CC keeps STT as a string.
        /// </summary>
        public decimal? STT { get; set; }
        public virtual ICollection<HIDM_DICH_VU_KCB> HIDM_DICH_VU_KCB { get; set; }

    }
}
