/*
 * Links a user to a page through the USER_ID and PAGE_ID pair, with a control string, an active
 * flag that may be null, and an update counter.
 */
using System;






namespace HIS_v2.BO.Models
{
	public class HIST_USER_PAGE
	{
		public decimal USER_ID { get; set; }
		public decimal PAGE_ID { get; set; }
		public string CONTROL_STRING { get; set; }
		public Nullable<bool> IS_ACTIVE { get; set; }
		public Nullable<decimal> TIMES_UPDATED { get; set; }
	}
}
