/*
 * Tests LoginController's sign-in flow, which keeps its results in static members. Login sets
 * userId, isRoleSupper and lstRole, and LoadByUserID then fills userInfor, so tests that switch
 * users log the admin back in afterwards. Stored passwords are made with GenPasswordEncript keyed
 * by the user id string. An account is locked either by enabled_flag 'N' or by UpdateLastLogin
 * with "N".
 */
using System.Linq;
using HIS_v2.BO.HIST;
using Xunit;

namespace HIS_v2.BO.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LogIn()
        {
            // A password with surrounding spaces and different case is accepted. Decrypting "
            // secret " later gives "SECRET", which fits trimming and upper-casing before
            // encryption.
            Assert.Equal("OK", LoginController.Login("admin", " Admin "));
            Assert.Equal(1m, LoginController.userId);
            Assert.True(LoginController.isRoleSupper);
            Assert.Contains("ADMIN", LoginController.lstRole);
            // A wrong password returns "PSW", while an unknown login name gets a message instead.
            Assert.Equal("PSW", LoginController.Login("admin", "wrong"));
            Assert.Equal("Tài khoản không tồn tại", LoginController.Login("nobody", "admin"));
            // The overload taking only a login name returns a dataset of five tables.
            Assert.Equal(5, LoginController.Login("admin").Tables.Count);
        }

        [Fact]
        public void PasswordDecryptInvertsEncrypt()
        {
            Assert.Equal("SECRET", LoginController.GenPasswordDecrypt("7", LoginController.GenPasswordEncript("7", " secret ")));
            // An empty key still round-trips.
            Assert.Equal("SECRET", LoginController.GenPasswordDecrypt("", LoginController.GenPasswordEncript("", "secret")));
        }

        [Fact]
        public void LockedAccountCannotLogIn()
        {
            TestDb.Query("DELETE FROM hist_users WHERE user_id = 501; INSERT INTO hist_users (user_id, login_name, password, unit_id, enabled_flag) VALUES (501, 'locked', '"
                + LoginController.GenPasswordEncript("501", "pw") + "', 1, 'N')");
            Assert.Equal("Tài khoản đã bị khóa", LoginController.Login("locked", "pw"));
        }

        [Fact]
        public void LoadSession()
        {
            Assert.Equal("OK", LoginController.Login("admin", "admin"));
            new LoginController().LoadByUserID();
            Assert.Equal("Quản trị hệ thống", LoginController.userInfor.FULL_NAME);
            Assert.Equal(1m, LoginController.userInfor.UNIT_ID);
            Assert.Equal("Bệnh viện mẫu", LoginController.userInfor.HIST_UNITS.UNIT_NAME);
            Assert.Equal("BV01", LoginController.userInfor.HIST_UNITS.DOMAIN_CODE);
            // An unknown user id gives an empty table rather than an error.
            Assert.Equal(0, LoginController.LoginUsers(999).Rows.Count);

            TestDb.Query("DELETE FROM hist_users WHERE user_id = 508; INSERT INTO hist_users (user_id, login_name, password, dept_id, unit_id, enabled_flag) VALUES (508, 'doctor508', '"
                + LoginController.GenPasswordEncript("508", "pw") + "', 0, 1, 'Y')");
            Assert.Equal("OK", LoginController.Login("doctor508", "pw"));
            new LoginController().LoadByUserID();
            // The user was inserted without updated_by, so UPDATED_BY loads as null.
            Assert.Equal((508m, (decimal?)null), (LoginController.userInfor.USER_ID, LoginController.userInfor.UPDATED_BY));
            // Logs the admin back in so later tests find the admin session in the static fields.
            LoginController.Login("admin", "admin");
            new LoginController().LoadByUserID();
        }

        [Fact]
        public void RecordLoginAndLock()
        {
            TestDb.Query("DELETE FROM hist_users WHERE user_id = 502; INSERT INTO hist_users (user_id, login_name, password, unit_id, enabled_flag) VALUES (502, 'nurse', '"
                + LoginController.GenPasswordEncript("502", "pw") + "', 1, 'Y')");
            // "Y" stamps LAST_SIGNED_IN and leaves the account usable; "N" below locks it.
            LoginController.UpdateLastLogin(502, "Y");
            Assert.NotEqual(System.DBNull.Value, LoginController.LoginUsers(502).Rows[0]["LAST_SIGNED_IN"]);
            Assert.Equal("OK", LoginController.Login("nurse", "pw"));
            LoginController.UpdateLastLogin(502, "N");
            Assert.Equal("Tài khoản đã bị khóa", LoginController.Login("nurse", "pw"));
        }
    }
}
