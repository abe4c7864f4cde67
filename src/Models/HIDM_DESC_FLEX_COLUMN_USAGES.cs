/*
 * Describes one flex column: its value set, data type and length, sequence, control name and type,
 * and display settings.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_DESC_FLEX_COLUMN_USAGES
    {
        public string FLEX_VALUE_SET_ID { get; set; }
        public string FLEX_COLUMN_NAME { get; set; }
        public string FLEX_VALUE_SET { get; set; }
        public string FLEX_COL_DATA_TYPE { get; set; }
        /// <summary>
        /// ENABLED_FLAG, REQUIRED_FLAG, DISPLAY_FLAG, SHOW_ON_SEARCHING and SHOW_ON_LIST are
        /// strings. Whatever fills them decides their allowed values, and nothing here checks them.
        /// </summary>
        public string ENABLED_FLAG { get; set; }
        public string REQUIRED_FLAG { get; set; }
        public string END_USER_COLUMN_NAME { get; set; }
        public string DISPLAY_FLAG { get; set; }
        public string DEFAULT_VALUE { get; set; }
        /// <summary>
        /// COLUMN_SEQ_NUM and FLEX_COL_DATA_LENGTH are the only numeric fields, and both are
        /// nullable; FLEX_VALUE_SET_ID is text.
        /// </summary>
        public decimal? COLUMN_SEQ_NUM { get; set; }
        public string DESCRIPTION { get; set; }
        public string CONTROL_NAME { get; set; }
        public string IS_CATEGORY_COLUMN { get; set; }
        public string FLEX_VALUE_CATEGORY { get; set; }
        public decimal? FLEX_COL_DATA_LENGTH { get; set; }
        public string LANG_CODE { get; set; }
        public string CONTROL_TYPE { get; set; }
        public string VIEW_COLUMN_NAME { get; set; }
        public string SHOW_ON_SEARCHING { get; set; }
        public string SHOW_ON_LIST { get; set; }
    }
}
