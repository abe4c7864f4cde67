/*
 * Holds six string properties, a decimal O that reads 0 when unset, and a nullable bool E, with no
 * logic.
 */
using System;

namespace HIS_v2.BO.Models {

	public class LIXN_LX
	{
		public string I { get; set; }
		public string P { get; set; }
		public string C { get; set; }
		public decimal O { get; set; }
		public Nullable<bool> E { get; set; }
		public string S { get; set; }
		public string N { get; set; }
		public string D { get; set; }
	}
}
