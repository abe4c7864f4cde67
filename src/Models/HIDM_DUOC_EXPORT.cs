/*
 * A plain data holder whose properties are all strings, so numeric and flag values taken from
 * HIDM_DUOC must be formatted first. It holds names such as TEN_HC, TEN_HANG_SX and TEN_NHA_CC
 * rather than ids.
 */
namespace HIS_v2.BO.Models
{
    public class HIDM_DUOC_EXPORT
    {
        public string MA_HANG { get; set; }
        public string TEN_HANG { get; set; }
        public string TEN_NHOM_DUOC { get; set; }
        public string MA_DVT { get; set; }
        public string TEN_DV_TINH { get; set; }
        public string MA_HC { get; set; }
        public string TEN_HC { get; set; }
        public string HAM_LUONG { get; set; }
        public string MA_DUONG_DUNG { get; set; }
        public string DUONG_DUNG { get; set; }
        public string QUY_CACH { get; set; }
        public string LOAI_DUOC { get; set; }
        public string TEN_HANG_SX { get; set; }
        public string TEN_NHA_CC { get; set; }
        public string TRONG_DM_BHYT { get; set; }
        /// <summary>
        /// A string here, though it is a nullable decimal on HIDM_DUOC.
        /// </summary>
        public string TY_LE_BHYT { get; set; }
        public string SO_DANG_KY { get; set; }
        /// <summary>
        /// Spelled ENB_FLAG rather than the ENABLED_FLAG used by the other classes, so mapping by
        /// name will not fill it.
        /// </summary>
        public string ENB_FLAG { get; set; }
    }
}
