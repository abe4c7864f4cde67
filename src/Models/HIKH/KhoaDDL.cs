/*
 * Three-property row: a decimal ID_BO_PHAN with string MA_BP and TEN_BP.
 */
namespace HIS_v2.BO.Models.HIKH
{
    public class KhoaDDL
    {
        public decimal ID_BO_PHAN { get; set; }
        public string MA_BP { get; set; }
        public string TEN_BP { get; set; }
    }
}
