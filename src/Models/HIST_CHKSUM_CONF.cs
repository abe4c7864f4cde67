/*
 * Pairs a table name with a column-list string; both are plain settable text.
 */
namespace HIS_v2.BO.Models
{
    public class HIST_CHKSUM_CONF
    {
        public string T_NAME { get; set; }
        public string COLS_CHK { get; set; }
    }
}
