/*
 * Names one control on the page given by PAGE_ID, with its order and description.
 */
namespace HIS_v2.BO.Models
{
    public class HIST_PAGE_FUNCTIONS : ActionTitle
    {
        public decimal PAGE_ID { get; set; }
        public decimal ORDER_ID { get; set; }
        public string CONTROL_NAME { get; set; }
        public string CONTROL_DESC { get; set; }
    }
}
