/*
 * Pairs an ID_QUYEN_BL that cannot be null with a nullable SO_HDBL, the same two fields HIVP_HDBL
 * carries.
 */
using System;

namespace HIS_v2.BO.Models {
	public class SO_BIEN_LAI_VW
	{
		public decimal ID_QUYEN_BL { get; set; }
		public Nullable<decimal> SO_HDBL { get; set; }
	}
}
