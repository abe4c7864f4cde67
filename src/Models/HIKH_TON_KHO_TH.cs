/*
 * Flat balance row with the same keys as HIKH_TON_KHO_CT, but with no lot, expiry, date or source
 * split and no money fields; it keeps only the four quantity fields and YYMM.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_TON_KHO_TH
    {
        public decimal ID_TON_KHO { get; set; }
        public decimal ID_KHO { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal ID_MAT_HANG { get; set; }
        public decimal ID_KY { get; set; }
        /// <summary>
        /// All quantities are decimal?, so on a new object they read null, not 0.
        /// </summary>
        public Nullable<decimal> SO_LUONG_DK { get; set; }
        public Nullable<decimal> SO_LUONG_NHAP { get; set; }
        public Nullable<decimal> SO_LUONG_XUAT { get; set; }
        public Nullable<decimal> SO_LUONG_CK { get; set; }
        public Nullable<decimal> YYMM { get; set; }
    }
}
