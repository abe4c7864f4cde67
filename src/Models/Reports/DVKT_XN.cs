/*
 * Flat report row that groups department, patient, request and result data into string properties.
 * Every value, including counts and measures such as SO_LUONG, CAN_NANG and CHIEU_CAO, is stored
 * as text and is not parsed or checked here. NGAY_SINH and NAM_SINH are separate fields, so either
 * one can be filled on its own.
 */
namespace HIS_v2.BO.Models.Reports
{
	public class DVKT_XN
	{
		//Khoa
		public string KHOA { get; set; }
		public string TEN_XET_NGHIEM { get; set; }
		public string PHONG { get; set; }
		public string MA_LY_DO_VV { get; set; }
		//Thông tin bệnh nhân
		public string HO_TEN { get; set; }
		public string NGAY_SINH { get; set; }
		public string NAM_SINH { get; set; }
		public string GIOI_TINH { get; set; }
		public string DIA_CHI { get; set; }
		public string SO_BHYT { get; set; }
		public string NGAY_HET_HAN { get; set; }
		public string NOI_CONG_TAC { get; set; }
		public string BUONG { get; set; }
		public string GIUONG { get; set; }
		public string CHUAN_DOAN { get; set; }
		public string BENH_KEM_THEO { get; set; }
		public string NGAY_DIEU_TRI { get; set; }
		public string GIO_DIEU_TRI { get; set; }
		public string LAN_THU { get; set; }

		/// <summary>
		/// YEU_CAU_CHUP, CO_PHIM and SO_LUONG are text, so SO_LUONG is not checked to be a number.
		/// </summary>
		public string YEU_CAU_CHUP { get; set; }
		public string CO_PHIM { get; set; }
		public string SO_LUONG { get; set; }

		/// <summary>
		/// KET_QUA_CHUP is a single free-text result, unlike the separate KET_QUA_DT_ readings
		/// below.
		/// </summary>
		public string KET_QUA_CHUP { get; set; }

		/// <summary>
		/// Each KET_QUA_DT_ reading has its own property, so a missing reading is just a null
		/// string.
		/// </summary>
		public string KET_QUA_DT_CHUYEN_DAO_MAU { get; set; }
		public string KET_QUA_DT_NHIP_TAN_SO { get; set; }
		public string KET_QUA_DT_TRUC { get; set; }
		public string KET_QUA_DT_P { get; set; }
		public string KET_QUA_DT_QRS { get; set; }
		public string KET_QUA_DT_ST { get; set; }
		public string KET_QUA_DT_T { get; set; }
		public string KET_QUA_DT_QT { get; set; }
		public string KET_QUA_DT_CHUYEN_DAO_TT { get; set; }
		public string KET_QUA_DT_GOC_A { get; set; }
		public string KET_QUA_DT_TU_THE_TIM { get; set; }
		public string KET_QUA_DT_PQ { get; set; }

		public string CAN_NANG { get; set; }
		public string CHIEU_CAO { get; set; }

	}
}
