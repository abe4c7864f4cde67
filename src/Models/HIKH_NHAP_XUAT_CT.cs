/*
 * Holds one line under a HIKH_NHAP_XUAT header, derived from ActionTitle and joined to it by
 * ID_BD_KHO and the virtual back reference. It carries item identity and description, lot, maker
 * and country, counts, per-unit and line money fields in two forms, and registration numbers.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_NHAP_XUAT_CT : ActionTitle
    {
        public decimal ID_DB_KHO_CT { get; set; }
        public decimal ID_BD_KHO { get; set; }
        public string TRANG_THAI { get; set; }
        public decimal ID_HANG_HOA { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string HAM_LUONG { get; set; }
        public string HOAT_CHAT { get; set; }
        public string QUY_CACH { get; set; }
        public string DVT { get; set; }
        public string SO_LO { get; set; }
        public string HAN_DUNG { get; set; }
        public Nullable<decimal> ID_HANG_SX { get; set; }
        public string TEN_HANG_SX { get; set; }
        public Nullable<decimal> ID_NUOC_SX { get; set; }
        public string TEN_NUOC_SX { get; set; }
        /// <summary>
        /// SO_LUONG_TT and SO_LUONG_SS are int? while the money fields are decimal?; for example, 3
        /// times a price of 12.50 gives 37.50 as decimal?, and a null count gives null.
        /// </summary>
        public Nullable<int> SO_LUONG_TT { get; set; }
        public Nullable<decimal> DON_GIA_KO_VAT { get; set; }
        public Nullable<decimal> THANH_TIEN_KO_VAT { get; set; }
        public Nullable<decimal> DON_GIA_CO_VAT { get; set; }
        public Nullable<decimal> THANH_TIEN_CO_VAT { get; set; }
        public string SO_DANG_KY { get; set; }
        public string SO_QD_BV { get; set; }
        public Nullable<int> SO_LUONG_SS { get; set; }
        public Nullable<decimal> VAT { get; set; }

        /// <summary>
        /// HAN_DUNG_VIEW is a DateTime? next to the text HAN_DUNG, and the class does not convert
        /// between them, so each has to be set on its own.
        /// </summary>
        public DateTime? HAN_DUNG_VIEW { get; set; }

        public virtual HIKH_NHAP_XUAT HIKH_NHAP_XUAT { get; set; }

        public decimal ID_BD_KHO_CT { get; set; }
    }
}
