namespace HIS_v2.BO.Models.HIKH
{
    /// <summary>
    /// Vital signs for one visit, keyed by ID_LUOT_KHAM. Each measurement is nullable, so null
    /// means not recorded, as distinct from 0.
    /// </summary>
    public class HIKB_CS_SINHTON
    {
        /// <summary>
        /// ID lượt khám, mỗi lượt khám đăng ký mới được gọi là sinh ra 1 lượt khám
        /// </summary>
        public string ID_LUOT_KHAM { get; set; }
        /// <summary>
        /// Nhịp thở
        /// </summary>
        public double? NHIP_THO { get; set; }
        /// <summary>
        /// NHIET_DO
        /// </summary>
        public double? NHIET_DO { get; set; }
        /// <summary>
        /// MACH
        /// </summary>
        public double? MACH { get; set; }
        /// <summary>
        /// Nhóm máu
        /// </summary>
        public string NHOM_MAU { get; set; }
        /// <summary>
        /// Chiều cao (cm)
        /// </summary>
        public double? CHIEU_CAO { get; set; }
        /// <summary>
        /// Cân nặng (kg)
        /// </summary>
        public double? CAN_NANG { get; set; }
        /// <summary>
        /// HUYET_AP_MAX (mmHg)
        /// </summary>
        public double? HUYET_AP_MAX { get; set; }
        /// <summary>
        /// HUYET_AP_MIN (mmHg)
        /// </summary>
        public double? HUYET_AP_MIN { get; set; }

    }
}
