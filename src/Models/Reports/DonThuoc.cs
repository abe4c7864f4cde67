/*
 * One prescription row: text for name, route, unit and usage, and nullable decimals for the
 * quantity and the three dose amounts, which stay null when not given.
 */
namespace HIS_v2.BO.Models.Reports
{
	public class DonThuoc
	{
		public string TEN_THUOC { get; set; }
		public string DUONG_DUNG { get; set; }

		public string DON_VI_TINH { get; set; }

		public decimal? SO_LUONG { get; set; }
		public decimal? LUONG_DUNG_SANG { get; set; }
		public decimal? LUONG_DUNG_CHIEU { get; set; }
		public decimal? LUONG_DUNG_TOI { get; set; }
		public string CACH_DUNG { get; set; }
	}
}
