/*
 * A plain data holder that owns a collection of HIDM_DON_THUOC_MAU_CT rows and refers to one
 * HIDM_ICD10. The constructor starts the collection as an empty HashSet, so callers can add rows
 * without a null check.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public class HIDM_DON_THUOC_MAU
    {
        public HIDM_DON_THUOC_MAU()
        {
            // The HashSet uses HIDM_DON_THUOC_MAU_CT's default equality, which is reference
            // equality since that class does not override it. Adding the same instance twice
            // therefore keeps it once.
            this.HIDM_DON_THUOC_MAU_CT = new HashSet<HIDM_DON_THUOC_MAU_CT>();
        }
    
        public decimal ID_DON_THUOC { get; set; }
        public string TEN_DON { get; set; }
        public string LOAI_DON { get; set; }
        /// <summary>
        /// ID_ICD10 and MA_ICD10 sit alongside the HIDM_ICD10 reference, and nothing here keeps
        /// them in step.
        /// </summary>
        public Nullable<decimal> ID_ICD10 { get; set; }
        public string MA_ICD10 { get; set; }
        public string TEN_ICD10 { get; set; }
        public Nullable<decimal> ID_NGUOI_TAO { get; set; }
        public string GHI_CHU { get; set; }
        public string LANG_CODE { get; set; }
        public string ENABLED_FLAG { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public string DOMAIN_CODE { get; set; }
    
        /// <summary>
        /// The setter can replace the set with null or another collection; only the initial value
        /// is guaranteed non-null.
        /// </summary>
        public virtual ICollection<HIDM_DON_THUOC_MAU_CT> HIDM_DON_THUOC_MAU_CT { get; set; }
        public virtual HIDM_ICD10 HIDM_ICD10 { get; set; }
    }
}
