/*
 * Smaller user shape with five fields. USER_ID and UNIT_ID are int here, unlike the decimal ones
 * in HIST_USERS.
 */
namespace HIS_v2.BO.Models
{
	public class HIST_USERS_EX
	{
		public int USER_ID { get; set; }
		public string FULL_NAME { get; set; }
		public int UNIT_ID { get; set; }
		public string ENABLED_FLAG { get; set; }
		public string MA_BS { get; set; }
	}
}
