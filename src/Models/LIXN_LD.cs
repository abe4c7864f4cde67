/*
 * Data holder of twelve single-letter properties: two decimals that cannot be null, two nullable
 * DateTimes, three nullable bools and five strings. It has no behaviour.
 */
using System;

namespace HIS_v2.BO.Models {
	public class LIXN_LD
	{
		public decimal I { get; set; }
		public decimal L { get; set; }
		public Nullable<DateTime> T { get; set; }
		public Nullable<bool> E { get; set; }
		public string P { get; set; }
		public string C { get; set; }
		public string N { get; set; }
		public Nullable<DateTime> G { get; set; }
		public Nullable<bool> S { get; set; }
		public string M { get; set; }
		public Nullable<bool> A { get; set; }
		public string W { get; set; }
	}
}
