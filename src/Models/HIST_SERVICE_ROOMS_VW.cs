/*
 * Flattened shape of a service room: the room's IDs and flags together with MA_BP and TEN_BP text
 * carried beside ID_BO_PHAN. It has no navigation references, so every field is a plain value.
 */
using System;

namespace HIS_v2.BO.Models
{
    public class HIST_SERVICE_ROOMS_VW
    {
        public decimal R_ID { get; set; }
        public Nullable<decimal> UNIT_ID { get; set; }
        public string ENABLED_FLAG { get; set; }
        public string ID_LOAI_DV { get; set; }
        public string IS_DEFAULT { get; set; }
        public Nullable<decimal> ID_BO_PHAN { get; set; }
        public string MA_BP { get; set; }
        public string TEN_BP { get; set; }
    }
}
