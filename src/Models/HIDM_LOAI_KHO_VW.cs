/*
 * Holds one row of a read-only lookup shape: a required decimal key, code and name strings,
 * language and domain strings, an optional unit number and an enabled flag string.
 */
using System;

namespace HIS_v2.BO.Models
{
    public partial class HIDM_LOAI_KHO_VW
    {
        public decimal ID_HIDM_LOAI_KHO { get; set; }
        public string MA { get; set; }
        public string TEN { get; set; }
        public string LANG_CODE { get; set; }
        public string DOMAIN_CODE { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public string ENABLED_FLAG { get; set; }
    }
}
