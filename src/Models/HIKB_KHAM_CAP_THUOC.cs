/*
 * Holds one record as plain settable properties keyed by a non-nullable decimal ID_CAP_THUOC. It
 * is tied to an HIKB_KHAM_HS both by the string ID_LUOT_KHAM and by a virtual back-reference.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIKB_KHAM_CAP_THUOC
    {
        public decimal ID_CAP_THUOC { get; set; }
        public string ID_LUOT_KHAM { get; set; }
        public string SO_PHIEU_CD { get; set; }
        public Nullable<decimal> ID_KHO_CAP { get; set; }
        public string LOAI_PHIEU { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public Nullable<System.DateTime> LAST_UPDATE_DATE { get; set; }
        public Nullable<decimal> LAST_UPDATED_BY { get; set; }
        public Nullable<decimal> ID_NGUOI_CAP { get; set; }
        public string TEN_NGUOI_CAP { get; set; }
        /// <summary>
        /// A string, unlike the DateTime LAST_UPDATE_DATE, so no date format is enforced.
        /// </summary>
        public string NGAY_CAP { get; set; }
        public string TRANG_THAI { get; set; }
    
        public virtual HIKB_KHAM_HS HIKB_KHAM_HS { get; set; }
    }
}
