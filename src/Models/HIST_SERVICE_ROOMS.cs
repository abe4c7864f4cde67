/*
 * Describes one service room record tied to a unit and an HIDM_KHOA_PHONG entry, with default,
 * language and enabled flags stored as strings. The two virtual references point to those
 * HIDM_KHOA_PHONG and HIST_UNITS objects, and HIST_UNITS in turn holds a collection of these
 * rooms.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIST_SERVICE_ROOMS
    {
        public decimal R_ID { get; set; }
        public string ID_LOAI_DV { get; set; }
        public Nullable<decimal> ID_BO_PHAN { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public string IS_DEFAULT { get; set; }
        public string LANG_CODE { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string GHI_CHU { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }

        public virtual HIDM_KHOA_PHONG HIDM_KHOA_PHONG { get; set; }
        public virtual HIST_UNITS HIST_UNITS { get; set; }
    }
}
