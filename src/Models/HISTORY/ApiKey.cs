/*
 * Holds token strings and a username with expires_in, which is typed DateTime and so stores a
 * point in time rather than a count.
 */
using System;
using System.Runtime.Serialization;

namespace HIS_v2.BO.Models.HISTORY
{
    public class ApiKey
    {
        [DataMember] public string access_token { get; set; }
        [DataMember] public string id_token { get; set; }
        [DataMember] public string token_type { get; set; }
        [DataMember] public string username { get; set; }
        [DataMember] public DateTime expires_in { get; set; }
    }
}
