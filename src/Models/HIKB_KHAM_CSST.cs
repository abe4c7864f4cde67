/*
 * Holds one row of nullable decimal values plus the string NHOM_MAU, keyed only by the string
 * ID_LUOT_KHAM. Because every number is nullable, a missing value stays null and does not read as
 * 0.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIKB_KHAM_CSST
    {
        public string ID_LUOT_KHAM { get; set; }
        public Nullable<decimal> NHIP_THO { get; set; }
        public Nullable<decimal> NHIET_DO { get; set; }
        public Nullable<decimal> MACH { get; set; }
        public string NHOM_MAU { get; set; }
        public Nullable<decimal> CHIEU_CAO { get; set; }
        public Nullable<decimal> CAN_NANG { get; set; }
        public Nullable<decimal> HUYET_AP_MAX { get; set; }
        public Nullable<decimal> HUYET_AP_MIN { get; set; }
    }
}
