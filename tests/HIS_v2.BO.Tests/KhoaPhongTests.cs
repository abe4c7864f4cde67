/*
 * Tests saving, importing and listing departments through KhoaPhongController on the shared test
 * database. GetListKP(0) lists every department and a real id returns just that one. The two
 * import methods are checked for how they treat rows that already exist: ImportToDB updates them,
 * and ImportToDBKPhong leaves them alone unless it is given 1.
 */
using System.Collections.Generic;
using System.Linq;
using HIS_v2.BO.HIDM;
using HIS_v2.BO.Models;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class KhoaPhongTests
    {
        [Fact]
        public void AddUpdateAndListDepartments()
        {
            TestDb.Query("DELETE FROM hidm_khoa_phong WHERE ma_bp = 'KN'");
            HIDM_KHOA_PHONG khoa = new HIDM_KHOA_PHONG { MA_BP = "KN", TEN_BP = "Khoa Nội", UNIT_ID = 1, ENABLED_FLAG = "Y", UPDATED_BY = 1, IS_CHILD = "N" };
            // UpdateKhoaPhong inserts a department whose code is new.
            Assert.Equal("OK", KhoaPhongController.UpdateKhoaPhong(khoa));
            HIDM_KHOA_PHONG saved = KhoaPhongController.GetListKP(0).Single(x => x.MA_BP == "KN");
            // ENABLED_FLAG "Y" is read back as 1 in ENABLED_FLAG_NUMBER.
            Assert.Equal(1m, saved.ENABLED_FLAG_NUMBER);

            saved.TEN_BP = "Khoa Nội tổng hợp";
            Assert.Equal("OK", KhoaPhongController.UpdateKhoaPhong(saved));
            saved.IS_CHILD = "Y";
            // IS_CHILD is saved through its own method; the read below expects both the new name
            // and IS_CHILD "Y", shown as 1.
            Assert.Equal("OK", KhoaPhongController.UpdateKhoaPhong_ISCHILD(saved));
            HIDM_KHOA_PHONG read = KhoaPhongController.GetListKP(saved.ID_BO_PHAN).Single();
            Assert.Equal("Khoa Nội tổng hợp", read.TEN_BP);
            Assert.Equal("Y", read.IS_CHILD);
            Assert.Equal(1m, read.IS_CHILD_NUMBER);
        }

        [Fact]
        public void ImportDepartmentsAsArrays()
        {
            TestDb.Query("DELETE FROM hidm_khoa_phong WHERE ma_bp LIKE 'IA%'");
            List<HIDM_KHOA_PHONG> rows = new List<HIDM_KHOA_PHONG>
            {
                new HIDM_KHOA_PHONG { MA_BP = "IA1", TEN_BP = "Khoa A", UNIT_ID = 1, ENABLED_FLAG = "Y", UPDATED_BY = 1 },
                new HIDM_KHOA_PHONG { MA_BP = "IA2", TEN_BP = "Khoa B", UNIT_ID = 1, ENABLED_FLAG = "N", UPDATED_BY = 1 },
            };
            Assert.Equal("OK", KhoaPhongController.ImportToDB(rows));
            HIDM_KHOA_PHONG khoaB = KhoaPhongController.GetListKP(0).Single(x => x.MA_BP == "IA2");
            Assert.Equal("Khoa B", khoaB.TEN_BP);

            khoaB.LOAI_BP = "LS";
            khoaB.IS_CHILD = "Y";
            // LOAI_BP and IS_CHILD are set here, outside the import rows, which leave them null.
            Assert.Equal("OK", KhoaPhongController.UpdateKhoaPhong(khoaB));
            // A child department under B, so the parent name can be checked after B is renamed.
            Assert.Equal("OK", KhoaPhongController.UpdateKhoaPhong(new HIDM_KHOA_PHONG { MA_BP = "IA2.1", TEN_BP = "Phòng B1", ID_BP_CHA = khoaB.ID_BO_PHAN, UNIT_ID = 1, ENABLED_FLAG = "Y", UPDATED_BY = 1 }));
            rows[1].TEN_BP = "Khoa B mới";
            // Re-importing with a new name is expected to update it while keeping the LOAI_BP "LS"
            // and IS_CHILD "Y" set above.
            Assert.Equal("OK", KhoaPhongController.ImportToDB(rows));
            HIDM_KHOA_PHONG read = KhoaPhongController.GetListKP(khoaB.ID_BO_PHAN).Single();
            Assert.Equal(("Khoa B mới", "LS", "Y"), (read.TEN_BP, read.LOAI_BP, read.IS_CHILD));
            // The child's TEN_BP_CHA is expected to follow the parent's new name.
            Assert.Equal("Khoa B mới", KhoaPhongController.GetListKP(0).Single(x => x.MA_BP == "IA2.1").TEN_BP_CHA);
            rows[1].UPDATED_BY = null;
            // A null UPDATED_BY makes the import report failure through its return value rather
            // than an exception.
            Assert.NotEqual("OK", KhoaPhongController.ImportToDB(rows));
        }

        [Fact]
        public void ImportDepartmentsRowByRow()
        {
            TestDb.Query("DELETE FROM hidm_khoa_phong WHERE ma_bp = 'IR1'");
            List<HIDM_KHOA_PHONG> rows = new List<HIDM_KHOA_PHONG>
            {
                new HIDM_KHOA_PHONG { MA_BP = "IR1", TEN_BP = "Khoa cũ", UNIT_ID = 1, ENABLED_FLAG = "Y" },
            };
            Assert.Equal("OK", KhoaPhongController.ImportToDBKPhong(rows));
            rows[0].TEN_BP = "Khoa mới";
            // Without a second argument, an existing department keeps its old name; passing 1
            // overwrites it.
            Assert.Equal("OK", KhoaPhongController.ImportToDBKPhong(rows));
            Assert.Equal("Khoa cũ", KhoaPhongController.GetListKP(0).Single(x => x.MA_BP == "IR1").TEN_BP);
            Assert.Equal("OK", KhoaPhongController.ImportToDBKPhong(rows, 1));
            Assert.Equal("Khoa mới", KhoaPhongController.GetListKP(0).Single(x => x.MA_BP == "IR1").TEN_BP);
        }
    }
}
