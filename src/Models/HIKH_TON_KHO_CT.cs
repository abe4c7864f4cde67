/*
 * Flat balance row with no navigation properties, keyed by ID_TON_KHO and tied to a store, unit,
 * item and ID_KY, and split further by lot, expiry text, entry date and source. It holds paired
 * quantity and money fields for DK, NHAP, XUAT and CK.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_TON_KHO_CT
    {
        public decimal ID_TON_KHO { get; set; }
        public decimal ID_KHO { get; set; }
        public decimal UNIT_ID { get; set; }
        public decimal ID_MAT_HANG { get; set; }
        public decimal ID_KY { get; set; }
        public string SO_LO { get; set; }
        public string HAN_SU_DUNG { get; set; }
        public Nullable<decimal> SO_LUONG_DK { get; set; }
        public Nullable<decimal> SO_TIEN_DK { get; set; }
        public Nullable<decimal> SO_LUONG_NHAP { get; set; }
        public Nullable<decimal> SO_TIEN_NHAP { get; set; }
        public Nullable<decimal> SO_LUONG_XUAT { get; set; }
        public Nullable<decimal> SO_TIEN_XUAT { get; set; }
        public Nullable<decimal> SO_LUONG_CK { get; set; }
        public Nullable<decimal> SO_TIEN_CK { get; set; }
        public string NGAY_NHAP { get; set; }
        public Nullable<decimal> ID_NGUON { get; set; }
        /// <summary>
        /// YYMM is decimal? and kept apart from ID_KY, and the class does not derive either one
        /// from the other.
        /// </summary>
        public Nullable<decimal> YYMM { get; set; }
    }
}
