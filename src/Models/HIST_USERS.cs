/*
 * Holds one user record as plain properties, plus navigation properties to related entities. The
 * constructor fills both collection properties, so code can add to them without a null check
 * first.
 */
using System;
using System.Collections.Generic;


namespace HIS_v2.BO.Models
{
	public class HIST_USERS
	{
        /// <summary>
        /// Setting both collections to empty HashSet instances means a new user enumerates as empty
        /// instead of throwing on Add. The public setters can still replace them, including with
        /// null.
        /// </summary>
        public HIST_USERS()
        {
            this.HIDM_BAC_SY_PK = new HashSet<HIDM_BAC_SY_PK>();
            this.HIDM_QUYEN_HDBL = new HashSet<HIDM_QUYEN_HDBL>();
        }
    
        public decimal USER_ID { get; set; }
        public string PASSWORD { get; set; }
        public string FULL_NAME { get; set; }
        public decimal DEPT_ID { get; set; }
        /// <summary>
        /// START_DATE and END_DATE are strings, so no date format is checked. LAST_SIGNED_IN and
        /// UPDATE_DATE are nullable DateTime values.
        /// </summary>
        public string START_DATE { get; set; }
        public string END_DATE { get; set; }
        public string USER_GROUP { get; set; }
        public Nullable<System.DateTime> LAST_SIGNED_IN { get; set; }
        public string LOGIN_NAME { get; set; }
        public decimal UNIT_ID { get; set; }
        public string USER_DESC { get; set; }
        public string USER_CLASS { get; set; }
        public Nullable<decimal> FAIL_LOGIN_COUNT { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string TEL_NO { get; set; }
        public string IMG_PATH { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public string SHORT_NAME { get; set; }
        public string MA_BS { get; set; }
    
        /// <summary>
        /// HIDM_KHOA_PHONG and HIST_UNITS start as null, because the constructor sets only the two
        /// collections.
        /// </summary>
        public virtual ICollection<HIDM_BAC_SY_PK> HIDM_BAC_SY_PK { get; set; }
        public virtual HIDM_KHOA_PHONG HIDM_KHOA_PHONG { get; set; }
        public virtual ICollection<HIDM_QUYEN_HDBL> HIDM_QUYEN_HDBL { get; set; }
        public virtual HIST_UNITS HIST_UNITS { get; set; }
    }
}
