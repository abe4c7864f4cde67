/*
 * Declares plain data classes with empty constructors. TTTheCT and KQPhienLamViec each pair a
 * maKetQua string with a payload, a hoSoKCB or an ApiKey; ApiTokenCT repeats ApiToken's username
 * and password and adds maHoSo, with no shared base class.
 */
using System.Collections.Generic;

namespace HIS_v2.BO.Models.HISTORY
{
    public class TTTheCT
    {
        public string maKetQua { get; set; }
        public hoSoKCB hoSoKCB { get; set; }
        public TTTheCT()
        {
        }
    }

    public class KQPhienLamViec
    {
        public string maKetQua { get; set; }
        public ApiKey APIKey { get; set; }
        public KQPhienLamViec()
        {
        }
    }
    public class hoSoKCB
    {
        public xml1 xml1 { get; set; }
        /// <summary>
        /// None of the four lists is created by the constructor, so each is null, not empty, until
        /// assigned.
        /// </summary>
        public List<dsXml2> dsXml2 { get; set; }
        public List<dsXml3> dsXml3 { get; set; }
        public List<dsXml4> dsXml4 { get; set; }
        public List<dsXml5> dsXml5 { get; set; }

        public hoSoKCB()
        {
        }
    }
    public class ApiTokenCT
    {
        public string username { get; set; }
        public string password { get; set; }
        public string maHoSo { get; set; }
        public ApiTokenCT()
        {
        }
    }

    public class ApiToken
    {
        public string username { get; set; }
        public string password { get; set; }
        public ApiToken()
        {
        }
    }
}
