/*
 * Department row whose ma_cskcb and ten_khoa carry StringLength(20). The attribute limits length
 * only where a validator reads the annotations, not when a value is assigned.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace HIS_v2.BO.Models.Reports
{
	public class KHOA_PHONG
	{
		public int id { get; set; }
		public string ma { get; set; }
		[StringLength(20)]
		public string ma_cskcb { get; set; }
		[StringLength(20)]
		public string ten_khoa { get; set; }
		public DateTime ngay_tao { get; set; }
		public DateTime ngay_cap_nhat { get; set; }
		public string trang_thai { get; set; }
	}
}
