/*
 * Report line with code, name, unit and date text, plus nullable quantity, price and amount.
 * THANH_TIEN is stored as given, not computed from SO_LUONG and DON_GIA.
 */
namespace HIS_v2.BO.Models.Reports
{
	public class PhieuCongKhai
	{
		public string MA_THUOC { get; set; }
		public string TEN_THUOC { get; set; }
		public string DON_VI_TINH { get; set; }
		public decimal? SO_LUONG { get; set; }
		public string NGAY_Y_LENH { get; set; }
		public decimal? DON_GIA { get; set; }
		public decimal? THANH_TIEN { get; set; }


	}
}
