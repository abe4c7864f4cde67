/*
 * Holds seven properties. D and T cannot be null, so unset values read 0 and DateTime.MinValue,
 * while S and U can be null.
 */
using System;

namespace HIS_v2.BO.Models {

	public class LIXN_LO
	{
		public string I { get; set; }
		public decimal D { get; set; }
		public string C { get; set; }
		public DateTime T { get; set; }
		public Nullable<bool> S { get; set; }
		public string E { get; set; }
		public Nullable<DateTime> U { get; set; }
	}
}
