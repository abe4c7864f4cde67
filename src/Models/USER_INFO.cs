/*
 * User listing row that inherits two read-only label properties from ActionTitle, so every row
 * exposes the same edit and delete captions alongside its data.
 */
namespace HIS_v2.BO.Models
{
	public class USER_INFO : ActionTitle
	{
		public decimal USER_ID { get; set; }
		public decimal? UNIT_ID { get; set; }
		/// <summary>
		/// ENABLED_FLAG, ENB_FLAG and ENB_FLAG_NUM are set separately, and none is derived from
		/// another here.
		/// </summary>
		public decimal? ENB_FLAG_NUM { get; set; }
		public string UNIT_NAME { get; set; }
		public string LOGIN_NAME { get; set; }
		public string USER_CLASS { get; set; }
		public string US_CLASS { get; set; }
		public string FULL_NAME { get; set; }
		public string USER_GROUP { get; set; }
		public string US_GROUP { get; set; }
		public string TEL_NO { get; set; }
		public string START_DATE { get; set; }
		public string ENABLED_FLAG { get; set; }
		public string ENB_FLAG { get; set; }
		public string SHORT_NAME { get; set; }
		public string MA_BS { get; set; }
		public string STT { get; set; }
	}

	/// <summary>
	/// EDIT and DELETE have only getters that return constant text, so the labels cannot be changed
	/// per instance.
	/// </summary>
	public class ActionTitle
	{
		public string EDIT
		{
			get { return "✍ Sửa"; }
		}
		public string DELETE
		{
			get { return "⌫ Xóa"; }
		}
	}
}
