/*
 * Holds one flat record made only of strings, so ID_DICH_VU and NGAY_Y_LENH get no numeric or date
 * checks from their types.
 */
namespace HIS_v2.BO.Models
{
    public class HIKB_KHAM_CLS_KQ
    {
        public string MA_CS { get; set; }
        public string KET_QUA { get; set; }
        public string ID_LUOT_KHAM { get; set; }
        public string IS_DICH_VU { get; set; }
        public string ID_DICH_VU { get; set; }
        public string NGAY_Y_LENH { get; set; }
    }
}
