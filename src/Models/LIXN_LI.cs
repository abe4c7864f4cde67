/*
 * Holds four string properties, each settable and null until assigned.
 */
namespace HIS_v2.BO.Models {
	public class LIXN_LI
	{
		public string O { get; set; }
		public string X { get; set; }
		public string R { get; set; }
		public string V { get; set; }
	}
}
