/*
 * Flat row pairing a role and a page by ID, each with its description text.
 */
namespace HIS_v2.BO.Models
{
    public class HIST_ROLE_PAGE_VW
    {
        public decimal ROLE_ID { get; set; }
        public decimal PAGE_ID { get; set; }
        public string ROLE_DESC { get; set; }
        public string PAGE_DESC { get; set; }
    }
}
