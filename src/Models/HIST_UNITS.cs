/*
 * Describes one organisational unit: codes, names, parent and level, contact and address fields,
 * LT and FTP URL and login fields, flags, and collections of the records that belong to it. The
 * constructor gives every collection an empty set. The tail of the class holds extra settable
 * fields, such as display names and combined address strings, that nothing here derives from the
 * other fields.
 */
using System;
using System.Collections.Generic;

namespace HIS_v2.BO.Models
{
    public class HIST_UNITS : ActionTitle
    {
        /// <summary>
        /// Each of the six navigation collections starts as an empty HashSet. A new unit can
        /// therefore have children added at once, and reads never see null unless a caller assigns
        /// it.
        /// </summary>
        public HIST_UNITS()
        {
            this.HIDM_KHO = new HashSet<HIDM_KHO>();
            this.HIDM_KHO_KY = new HashSet<HIDM_KHO_KY>();
            this.HIDM_KHOA_PHONG = new HashSet<HIDM_KHOA_PHONG>();
            this.HIDM_QUYEN_HDBL = new HashSet<HIDM_QUYEN_HDBL>();
            this.HIST_SERVICE_ROOMS = new HashSet<HIST_SERVICE_ROOMS>();
            this.HIST_USERS = new HashSet<HIST_USERS>();
        }

        public decimal UNIT_ID { get; set; }
        public string UNIT_CODE { get; set; }
        public string UNIT_NAME { get; set; }
        public string UNIT_DESC { get; set; }
        /// <summary>
        /// Nullable parent ID lets a unit stand at the top with no parent.
        /// </summary>
        public Nullable<decimal> UNIT_PARENT_ID { get; set; }
        public string OFFICE_TYPE { get; set; }
        public string ADDRESS_1 { get; set; }
        public string ADDRESS_2 { get; set; }
        public string ADDRESS_3 { get; set; }
        public string ADDRESS_4 { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public Nullable<decimal> UNIT_LEVEL { get; set; }
        public string OFFICE_TEL { get; set; }
        public string WEBSITE { get; set; }
        public string EMAIL { get; set; }
        public string DIRECTOR { get; set; }
        public string CHIEF_ACCOUNTANT { get; set; }
        public string MANAGMT_UNIT { get; set; }
        public string DOMAIN_CODE { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string LANG_CODE { get; set; }
        public Nullable<decimal> UNIT_CLASS { get; set; }
        public string IS_BIEU03 { get; set; }
        public string LTURL { get; set; }
        public string LTUSERNAME { get; set; }
        public string LTPASSWORD { get; set; }
        public string FTPURL { get; set; }
        public string FTPUSERNAME { get; set; }
        public string FTPPASSWORD { get; set; }
        public string MA_KHOA { get; set; }
        public string GENERAL_ACCOUNTING { get; set; }

        public virtual ICollection<HIDM_KHO> HIDM_KHO { get; set; }
        public virtual ICollection<HIDM_KHO_KY> HIDM_KHO_KY { get; set; }
        public virtual ICollection<HIDM_KHOA_PHONG> HIDM_KHOA_PHONG { get; set; }
        public virtual ICollection<HIDM_QUYEN_HDBL> HIDM_QUYEN_HDBL { get; set; }
        public virtual ICollection<HIST_SERVICE_ROOMS> HIST_SERVICE_ROOMS { get; set; }
        public virtual ICollection<HIST_USERS> HIST_USERS { get; set; }
        /// <summary>
        /// A plain settable int, not computed from ENABLED_FLAG as in HIST_ROLES and
        /// HIST_PARAMETERS. It holds whatever the caller assigns and stays 0 by default.
        /// </summary>
        public int ENABLED_NUMBER { get; set; }

        public int ID_DVHC { get; set; }
        public string ADDRESS { get; set; }
        public string ADDRESS2 { get; set; }

        public string ADDRESS3 { get; set; }
        public string ADDRESS4 { get; set; }
        public string OFFICE_TYPE_NAME { get; set; }
        public string UNIT_LEVEL_NAME { get; set; }
    }
}
