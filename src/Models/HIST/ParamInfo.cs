/*
 * Pairs a list of HIST_PARAMETERS with a list of HIST_PARAMETERS_EFF_DATE, without linking them.
 */
using System.Collections.Generic;

namespace HIS_v2.BO.Models.HIST
{
    public class ParamInfo
    {
        public IList<HIST_PARAMETERS> lstParamters { get; set; }
        public IList<HIST_PARAMETERS_EFF_DATE> lstParamDate { get; set; }
    }
}
