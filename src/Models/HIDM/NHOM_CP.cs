/*
 * Plain pair of an integer MA and a string TEN, with no logic.
 */
namespace HIS_v2.BO.Models.HIDM
{
    public class NHOM_CP
    {
        public int MA { get; set; }
        public string TEN { get; set; }
    }
}
