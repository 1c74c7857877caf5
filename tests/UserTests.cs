/*
 * Exercises UsuarioService for accounts, login, password changes and role permissions. The User
 * helper saves a user with password "secret" and role 8, whose user name, code and email all
 * derive from one name, so tests can log in and look users up by those values. Within a test the
 * calls form a chain: locking comes before a login attempt, and a token is set before a reset.
 */
using rPlanControl.bll;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;
using Xunit;

namespace rPlanControl.tests
{
    public class UserTests : DatabaseTest
    {
        private readonly UsuarioService _users;

        public UserTests(DatabaseFixture fixture) : base(fixture)
        {
            _users = new UsuarioService(_configuration);
        }

        private User User(string name, int? contractorId = null)
        {
            var user = new User { UserName = name, Password = "secret", Codigo = name, Email = name + "@example.com", RoleId = 8, SubContractorId = contractorId };
            _users.SaveUsuario(user);
            return user;
        }

        [Fact]
        public void UsersAreStoredWithHashedPasswordsListedByContractorAndDeleted()
        {
            var user = User("anna", 931);
            user.Email = "anna@obres.cat";
            _users.SaveUsuario(user);
            // The stored password differs from the plain text, yet CheckUser still accepts
            // "secret" even after the second save. The password is therefore stored hashed and
            // checked against that hash.
            Assert.NotEqual("secret", _users.GetUserById(user.UserId).Password);
            Assert.NotNull(_users.CheckUser("anna", "secret"));
            Assert.Equal(user.UserId, Assert.Single(_users.ListAll(new User { SubContractorId = 931 })).UserId);
            Assert.Contains("anna@obres.cat", _users.GetEmailListByUserRole(8));

            Assert.True(_users.DeleteUsuario(user.UserId));
            // After deletion the user is no longer current, cannot be selected by name and is not
            // listed.
            Assert.False(_users.CheckCurrentUser(user.UserId));
            Assert.Null(_users.SelectUser("anna"));
            Assert.DoesNotContain(_users.GetAllUsuario(), u => u.UserId == user.UserId);
        }

        [Fact]
        public void LoginRefusesAWrongPasswordAndALockedAccountAndPasswordsAreResetOrChanged()
        {
            var user = User("bernat");
            Assert.Null(_users.CheckUser("bernat", "wrong"));
            _users.LockedAccount("bernat");
            // A locked account refuses even the right password. It is unlocked before the token
            // steps.
            Assert.Null(_users.CheckUser("bernat", "secret"));
            _users.UnLockAccount("bernat");

            // UpdateToken finds the user by email and returns false for an unknown address.
            Assert.False(_users.UpdateToken("t-1", "nobody@example.com"));
            Assert.True(_users.UpdateToken("t-1", "bernat@example.com"));
            Assert.Equal(1, _users.ResetPassword(new PasswordReset { Token = "t-1", Password = "reset" }));
            // The token works only once: a second reset with it changes nothing and returns 0.
            Assert.Equal(0, _users.ResetPassword(new PasswordReset { Token = "t-1", Password = "again" }));
            // OldPassword must be the current password, which after the reset is "reset".
            Assert.False(_users.UpdatePassword(new PasswordUpdate { UserId = user.UserId, OldPassword = "secret", NewPassword = "new" }));
            Assert.True(_users.UpdatePassword(new PasswordUpdate { UserId = user.UserId, OldPassword = "reset", NewPassword = "new" }));
            Assert.Equal(user.UserId, _users.CheckUser("bernat", "new").UserId);
        }

        [Fact]
        public void RolePermissionsAreSetAsAWholeOrWithinOneGroup()
        {
            var view = new Permission { Name = "ViewWorks", GroupName = "Works" };
            var edit = new Permission { Name = "EditWorks", GroupName = "Works" };
            var users = new Permission { Name = "EditUsers", GroupName = "Users" };
            Add(view, edit, users);
            _users.SaveRolePermissions(40, new List<int> { view.PermissionId, users.PermissionId });
            // SaveRolePermissions replaces the role's whole set. SaveGroupRolePermissions replaces
            // only the Works group, by permission name, so ViewWorks gives way to EditWorks and
            // EditUsers in the Users group stays.
            _users.SaveGroupRolePermissions(40, new List<string> { "EditWorks" }, "Works");

            // Order() sorts the ids, so the comparison does not depend on the order the rows are
            // stored in.
            Assert.Equal(new[] { edit.PermissionId, users.PermissionId }, _users.GetPermissionsForRole(40).Order());
            Assert.Equal(edit.PermissionId, _users.GetPermissionsForGroupByRoleId(40, "Works").Single().PermissionId);
            Assert.True(_users.CheckPermissionForRoleIdAndPermitName(40, "EditUsers"));
            Assert.False(_users.CheckPermissionForRoleIdAndPermitName(40, "ViewWorks"));
        }
    }
}
