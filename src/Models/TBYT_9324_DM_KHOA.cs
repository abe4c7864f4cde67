/*
 * Catalogue entry with a decimal TT that reads 0 when unset, plus MA and TEN strings.
 */
namespace HIS_v2.BO.Models
{
    public class TBYT_9324_DM_KHOA
    {
        public decimal TT { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
    }
}
