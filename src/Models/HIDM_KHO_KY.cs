/*
 * Holds one record with a required store id, a code, a description, start and end strings, a
 * status string, audit data and an optional YYMM number. It links back to one HIDM_KHO and one
 * HIST_UNITS and has no logic.
 */
using System;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_KHO_KY
    {
        public decimal ID_KY { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public decimal ID_KHO { get; set; }
        public string MA_KY { get; set; }
        public string MO_TA { get; set; }
        /// <summary>
        /// Both dates are strings and nothing here parses or compares them, so their format is set
        /// only by the code that writes and reads them.
        /// </summary>
        public string NGAY_BAT_DAU { get; set; }
        public string NGAY_KET_THUC { get; set; }
        public string TRANG_THAI { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        /// <summary>
        /// Nullable decimal; nothing in this class checks it against the date strings.
        /// </summary>
        public Nullable<decimal> YYMM { get; set; }

        public virtual HIDM_KHO HIDM_KHO { get; set; }
        public virtual HIST_UNITS HIST_UNITS { get; set; }
    }
}
