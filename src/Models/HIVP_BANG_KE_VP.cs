/*
 * Holds one billing line as settable properties, with a reference back to the HIVP_HDBL that lists
 * it in its HIVP_BANG_KE_VP collection. Quantities, prices and payment shares are nullable
 * decimals, and nothing here computes one from another, so THANH_TIEN must be set by the caller.
 * Dates such as NGAY_PS and NGAY_TT are plain strings with no format check.
 */
using System;



namespace HIS_v2.BO.Models
{
	public class HIVP_BANG_KE_VP
	{
		/// <summary>
		/// ID_VIEN_PHI and UNIT_ID cannot be null and read 0 when unset. ID_LUOT_KHAM and
		/// ID_BENH_NHAN are strings.
		/// </summary>
		public decimal ID_VIEN_PHI { get; set; }
		public string ID_LUOT_KHAM { get; set; }
		public string SO_VAO_VIEN { get; set; }
		public string SO_HO_SO { get; set; }
		public string LOAI_KCB { get; set; }
		public string ID_BENH_NHAN { get; set; }
		public decimal UNIT_ID { get; set; }
		public string KHOA_CD { get; set; }
		/// <summary>
		/// CO_BHYT, TRONG_DMBH, DA_THANH_TOAN and DA_THUC_HIEN are strings rather than bools, so
		/// any text is accepted.
		/// </summary>
		public string CO_BHYT { get; set; }
		public string NGAY_PS { get; set; }
		public Nullable<decimal> ID_DICH_VU { get; set; }
		public string MA_DICH_VU { get; set; }
		public string TEN_DICH_VU { get; set; }
		public string TRONG_DMBH { get; set; }
		public Nullable<decimal> TY_LE_BH_TRA { get; set; }
		public Nullable<decimal> ID_DV_TINH { get; set; }
		public string TEN_DV_TINH { get; set; }
		public Nullable<decimal> DON_GIA_BH { get; set; }
		public Nullable<decimal> DON_GIA_BV { get; set; }
		public Nullable<decimal> DON_GIA_KHAC { get; set; }
		public Nullable<decimal> SO_LUONG { get; set; }
		public Nullable<decimal> THANH_TIEN { get; set; }
		public Nullable<decimal> BHXH_CC_CHI_TRA { get; set; }
		public Nullable<decimal> BHXH_TRA { get; set; }
		public Nullable<decimal> NGUON_KHAC_TRA { get; set; }
		public string MA_NHOM_CLS { get; set; }
		public string SO_PHIEU_CD { get; set; }
		public string NHOM_VP { get; set; }
		public string LOAI_DICH_VU { get; set; }
		public string DA_THANH_TOAN { get; set; }
		public Nullable<decimal> DOT_THANH_TOAN { get; set; }
		public string NGAY_TT { get; set; }
		public string KHOA_TH { get; set; }
		public string DA_THUC_HIEN { get; set; }
		public Nullable<decimal> MUC_HUONG_VV { get; set; }
		public Nullable<decimal> MUC_HUONG_RV { get; set; }
		public Nullable<decimal> ID_KHOA_CD { get; set; }
		public Nullable<decimal> ID_KHOA_TH { get; set; }
		public Nullable<decimal> ID_BIEN_LAI { get; set; }
		public Nullable<decimal> ID_CHI_DINH { get; set; }
		public string SO_BHYT { get; set; }

		/// <summary>
		/// Points to the owning HIVP_HDBL and starts as null on a new instance.
		/// </summary>
		public virtual HIVP_HDBL HIVP_HDBL { get; set; }
	}
}
