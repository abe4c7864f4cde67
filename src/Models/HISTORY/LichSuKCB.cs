/*
 * A plain holder of six string properties, each null until assigned; its empty constructor sets
 * nothing.
 */
namespace HIS_v2.BO.Models.HISTORY
{
    public class LichSuKCB
    {
        public string maHoSo { get; set; }
        public string tuNgay { get; set; }
        public string denNgay { get; set; }
        public string tenBenh { get; set; }
        public string tinhTrang { get; set; }
        public string kqDieuTri { get; set; }
        public LichSuKCB()
        {
        }
    }
}
