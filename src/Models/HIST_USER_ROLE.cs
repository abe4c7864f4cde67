/*
 * Pairs a USER_ID with a ROLE_ID. UPDATED_BY and UPDATE_DATE stay null until they are assigned.
 */
using System;






namespace HIS_v2.BO.Models
{
	public class HIST_USER_ROLE
	{
		public decimal USER_ID { get; set; }
		public decimal ROLE_ID { get; set; }
		public Nullable<decimal> UPDATED_BY { get; set; }
		public Nullable<System.DateTime> UPDATE_DATE { get; set; }
	}
}
