/*
 * Associates an element id and type with a rule id and a decimal form number, all settable without
 * checks.
 */
namespace HIS_v2.BO.Models {
	public class HIVP_RULE_FRM_ELEMENTS
	{
		public string RULE_ID { get; set; }
		public decimal FRM_NO { get; set; }
		public string ELEMENT_ID { get; set; }
		public string ELEMENT_TYPE { get; set; }
	}
}
