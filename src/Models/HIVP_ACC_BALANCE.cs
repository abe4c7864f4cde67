/*
 * Carries one account transaction row, with its amounts and its maker and authentication details,
 * as settable properties. There is no logic here, so no amount is derived or checked against
 * another.
 */
using System;

namespace HIS_v2.BO.Models
{

	public class HIVP_ACC_BALANCE
	{
		/// <summary>
		/// UNIT_ID and PATIENT_ID are strings here, while other models use a decimal UNIT_ID, so
		/// comparing them needs a conversion.
		/// </summary>
		public string TRN_REF_NO { get; set; }
		public string UNIT_ID { get; set; }
		public string ACC_NO { get; set; }
		public string ACC_CCY { get; set; }
		public string PATIENT_ID { get; set; }
		/// <summary>
		/// TRN_DATE cannot be null, so an unset instance reads DateTime.MinValue. VALUE_DATE is
		/// kept as a string.
		/// </summary>
		public DateTime TRN_DATE { get; set; }
		/// <summary>
		/// Each amount can be null. No rule, such as AVAILABLE_AMOUNT following from the others, is
		/// enforced.
		/// </summary>
		public Nullable<decimal> INIT_AMOUNT { get; set; }
		public Nullable<decimal> DEPOSIT_AMOUNT { get; set; }
		public Nullable<decimal> WITHDRAW_AMOUNT { get; set; }
		public Nullable<decimal> BLOCKED_AMOUNT { get; set; }
		public Nullable<decimal> AVAILABLE_AMOUNT { get; set; }
		public string RECORD_STAT { get; set; }
		public Nullable<decimal> MAKER_ID { get; set; }
		public string VALUE_DATE { get; set; }
		public string TRN_DESC { get; set; }
		public Nullable<decimal> TRN_TYPE { get; set; }
		public string REF_ID { get; set; }
		public string VOUCHER_TYPE { get; set; }
		public string MAKER_NAME { get; set; }
		public Nullable<DateTime> CREATION_DATE { get; set; }
		public string AUTHEN_STAT { get; set; }
		public Nullable<decimal> AUTHEN_ID { get; set; }
		public string AUTHEN_NAME { get; set; }
		public Nullable<DateTime> AUTHEN_DATE { get; set; }
		public string RECEIPTS_TYPE { get; set; }
		public Nullable<decimal> RECEIPT_BOOK_ID { get; set; }
		public string RECEIPTS_NO { get; set; }
	}
}
