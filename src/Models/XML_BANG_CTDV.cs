/*
 * One service or supply detail line, with coded identifiers, quantity, price and payment shares,
 * followed by extension fields. All amounts can be null and are stored as given, and nothing here
 * computes THANH_TIEN or the T_ shares.
 */
using System;

namespace HIS_v2.BO.Models {
	public class XML_BANG_CTDV
	{
		public string MA_LK { get; set; }
		public string MA_DICH_VU { get; set; }
		public string MA_VAT_TU { get; set; }
		public Nullable<decimal> MA_NHOM { get; set; }
		public string GOI_VTYT { get; set; }
		public string TEN_VAT_TU { get; set; }
		public string TEN_DICH_VU { get; set; }
		public string DON_VI_TINH { get; set; }
		public Nullable<bool> PHAM_VI { get; set; }
		public Nullable<decimal> SO_LUONG { get; set; }
		public Nullable<decimal> DON_GIA { get; set; }
		public string TT_THAU { get; set; }
		public Nullable<decimal> TYLE_TT { get; set; }
		public Nullable<decimal> THANH_TIEN { get; set; }
		/// <summary>
		/// T_TRANTT is a nullable long while the other T_ amounts are nullable decimals. Assigning
		/// a decimal to it needs an explicit cast, which drops the fraction, so 12.7 becomes 12.
		/// </summary>
		public Nullable<long> T_TRANTT { get; set; }
		public Nullable<decimal> MUC_HUONG { get; set; }
		public Nullable<decimal> T_NGUONKHAC { get; set; }
		public Nullable<decimal> T_BNTT { get; set; }
		public Nullable<decimal> T_BHTT { get; set; }
		public Nullable<decimal> T_BNCCT { get; set; }
		public Nullable<decimal> T_NGOALDS { get; set; }
		//Dữ liệu phần mở rộng
		public string MA_KHOA { get; set; }
		public string MA_GIUONG { get; set; }
		public string MA_BAC_SI { get; set; }
		public string MA_BENH { get; set; }
		public string NGAY_YL { get; set; }
		public string NGAY_KQ { get; set; }
		/// <summary>
		/// PHAM_VI and MA_PTTT are nullable bools, so a missing value reads as null rather than
		/// false.
		/// </summary>
		public Nullable<bool> MA_PTTT { get; set; }
	}
}
