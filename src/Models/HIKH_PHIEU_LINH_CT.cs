/*
 * Holds one line under a HIKH_PHIEU_LINH slip, linked by ID_BD_KHO and the virtual back reference,
 * with item, lot, int? quantity, unit, three unit prices, a line amount, three further amount
 * fields and a print flag stored as text.
 */
using System;
namespace HIS_v2.BO.Models
{
    public class HIKH_PHIEU_LINH_CT
    {
        public decimal ID_DB_KHO_CT { get; set; }
        public decimal ID_BD_KHO { get; set; }
        public string TRANG_THAI { get; set; }
        public decimal ID_HANG_HOA { get; set; }
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string SO_LO { get; set; }
        public string HAN_DUNG { get; set; }
        /// <summary>
        /// SO_LUONG is int? and the prices decimal?, so SO_LUONG 2 times DON_GIA_BV 15.5 gives 31.0
        /// as decimal?, but THANH_TIEN is a stored field and is not computed here.
        /// </summary>
        public Nullable<int> SO_LUONG { get; set; }
        public string TRONG_DMBH { get; set; }
        public Nullable<decimal> TY_LE_BH_TRA { get; set; }
        public Nullable<decimal> ID_DV_TINH { get; set; }
        public string DON_VI_TINH { get; set; }
        public string GHI_CHU { get; set; }
        public Nullable<decimal> DON_GIA_BH { get; set; }
        public Nullable<decimal> DON_GIA_BV { get; set; }
        public Nullable<decimal> DON_GIA_KHAC { get; set; }
        public Nullable<decimal> THANH_TIEN { get; set; }
        public Nullable<decimal> BHXH_CC_CHI_TRA { get; set; }
        public Nullable<decimal> BHXH_TRA { get; set; }
        public Nullable<decimal> NGUON_KHAC_TRA { get; set; }
        public string DA_IN_PHIEU_CD { get; set; }
        /// <summary>
        /// ID_KHO is nullable and set per line, apart from the header's ID_KHO_XUAT, and nothing
        /// here forces the two to be equal.
        /// </summary>
        public Nullable<decimal> ID_KHO { get; set; }
    
        public virtual HIKH_PHIEU_LINH HIKH_PHIEU_LINH { get; set; }
    }
}
