/*
 * Holds a header record, derived from ActionTitle, for one ID_BD_KHO entry: store, type codes,
 * slip and document numbers with text dates, supplier, account fields, tax rate and totals, status
 * and audit fields. It owns HIKH_NHAP_XUAT_CT lines and HIKH_NX_KIEM_NHAP_CT rows through
 * collections, plus at most one HIKH_NX_KIEM_NHAP through a single reference. All three child
 * types hold ID_BD_KHO and a back reference to this class.
 */
using System;
using System.Collections.Generic;
namespace HIS_v2.BO.Models
{
    public class HIKH_NHAP_XUAT : ActionTitle
    {
        public HIKH_NHAP_XUAT()
        {
            // Both collections start as empty HashSets, but the single HIKH_NX_KIEM_NHAP reference
            // stays null until something assigns it.
            this.HIKH_NX_KIEM_NHAP_CT = new HashSet<HIKH_NX_KIEM_NHAP_CT>();
            this.HIKH_NHAP_XUAT_CT = new HashSet<HIKH_NHAP_XUAT_CT>();
        }
    
        public decimal ID_BD_KHO { get; set; }
        /// <summary>
        /// UNIT_ID and ID_KY are nullable here, unlike on HIKH_DIEU_CHUYEN and HIKH_PHIEU_LINH,
        /// where they are plain decimal and read 0 when unset.
        /// </summary>
        public Nullable<decimal> UNIT_ID { get; set; }
        public Nullable<decimal> ID_KY { get; set; }
        public decimal ID_KHO { get; set; }
        public decimal LOAI_NX { get; set; }
        public decimal LOAI_THUOC { get; set; }
        public Nullable<decimal> LOAI_XUAT { get; set; }
        public string TEN_LOAI_XUAT { get; set; }
        public string SO_PHIEU { get; set; }
        public string NGAY_LAM_VIEC { get; set; }
        public string SO_CHUNG_TU { get; set; }
        public string NGAY_CHUNG_TU { get; set; }
        public Nullable<decimal> ID_NGUON { get; set; }
        public string NGUOI_GIAO { get; set; }
        public string NGUOI_NHAN { get; set; }
        public Nullable<decimal> ID_NHA_CC { get; set; }
        public string TEN_NHA_CC { get; set; }
        public string TK_NO { get; set; }
        public string TK_CO { get; set; }
        public string SO_BB_KN { get; set; }
        public string NGAY_BB_KN { get; set; }
        public Nullable<decimal> THUE_SUAT_VAT { get; set; }
        /// <summary>
        /// THUE_SUAT_VAT, TONG_TIEN_KO_VAT and TONG_TIEN_CO_VAT are stored side by side, and the
        /// class does not derive any one from the others or from the lines, so each holds only what
        /// was set.
        /// </summary>
        public Nullable<decimal> TONG_TIEN_KO_VAT { get; set; }
        public Nullable<decimal> TONG_TIEN_CO_VAT { get; set; }
        public string MO_TA { get; set; }
        public string TRANG_THAI { get; set; }
        public Nullable<decimal> UPDATED_BY { get; set; }
        public Nullable<System.DateTime> UPDATE_DATE { get; set; }
        public Nullable<decimal> CREATED_BY { get; set; }
        public Nullable<System.DateTime> CREATION_DATE { get; set; }
        public Nullable<decimal> AUTH_BY { get; set; }
        public Nullable<System.DateTime> AUTH_DATE { get; set; }
        public string DATA_SOURCE { get; set; }
    
        public virtual HIKH_NX_KIEM_NHAP HIKH_NX_KIEM_NHAP { get; set; }
        public virtual ICollection<HIKH_NX_KIEM_NHAP_CT> HIKH_NX_KIEM_NHAP_CT { get; set; }
        public virtual ICollection<HIKH_NHAP_XUAT_CT> HIKH_NHAP_XUAT_CT { get; set; }
    }
}
