/*
 * Stores one record of a held card, with the patient's details, the card's validity bounds and
 * return details, as settable properties.
 */
using System;

namespace HIS_v2.BO.Models
{
	public class HIVP_GIU_THE_BHYT
	{
		/// <summary>
		/// R_ID is the only number that cannot be null and reads 0 when unset. UNIT_ID and
		/// LAST_UPDATED_BY can be null.
		/// </summary>
		public decimal R_ID { get; set; }
		public Nullable<decimal> UNIT_ID { get; set; }
		public string SO_HO_SO { get; set; }
		public string ID_TIEP_NHAN { get; set; }
		public string NGUOI_TIEP_NHAN { get; set; }
		public string NGAY_TIEP_NHAN { get; set; }
		public string ID_BENH_NHAN { get; set; }
		public string HO_TEN { get; set; }
		public string NGAY_SINH { get; set; }
		public string GIOI_TINH { get; set; }
		public string DIA_CHI { get; set; }
		public string DIA_CHI_HC { get; set; }
		public string SO_BHYT { get; set; }
		/// <summary>
		/// HAN_BHYT_TU and HAN_BHYT_DEN are strings, like every date here except LAST_UPDATE_DATE,
		/// so expiry or ordering checks must parse them first.
		/// </summary>
		public string HAN_BHYT_TU { get; set; }
		public string HAN_BHYT_DEN { get; set; }
		public string MA_NOI_DKKBD { get; set; }
		/// <summary>
		/// LOAI, TRANG_THAI and ENABLED_FLAG are free strings, and no set of allowed values is
		/// enforced.
		/// </summary>
		public string LOAI { get; set; }
		public string TRANG_THAI { get; set; }
		public string ID_NGUOI_TRA { get; set; }
		public string TEN_NGUOI_TRA { get; set; }
		public string NGAY_TRA { get; set; }
		public Nullable<DateTime> LAST_UPDATE_DATE { get; set; }
		public Nullable<decimal> LAST_UPDATED_BY { get; set; }
		public string ENABLED_FLAG { get; set; }
	}
}
