/*
 * Manages users, their passwords and role permissions, each method on its own context. One shared
 * ASP.NET Core Identity PasswordHasher hashes passwords in SaveUsuario, ResetPassword and
 * UpdatePassword, and Verifies checks them for CheckUser and UpdatePassword. Deleting only sets
 * IsDeleted. Lock state, tokens and deletion are written with ExecuteUpdate without loading rows.
 * Both permission savers go through SetRolePermissions, which compares the wanted set with what
 * the role holds.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    /// <summary>
    /// Users, their logins and their roles' permissions. Passwords are stored hashed.
    /// </summary>
    public class UsuarioDAO : BaseDAO
    {
        /// <summary>
        /// One instance with default options serves every DAO; HashPassword salts each call, so
        /// equal passwords give different hashes.
        /// </summary>
        private static readonly PasswordHasher<User> _hasher = new PasswordHasher<User>();

        public UsuarioDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<User> GetAll()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Users.Where(u => !u.IsDeleted).OrderBy(u => u.UserName).ToList();
        }

        public User GetUserById(int id)
        {
            return Find<User>(id);
        }

        public bool CheckPermissionForRoleIdAndPermitName(int roleId, string permissionName)
        {
            using var context = new rPlanControlContext(_configuration);
            // Both Any calls become EXISTS subqueries, so the answer comes without loading
            // permission rows.
            return context.RolePermisions.Any(rp => rp.RoleId == roleId
                && context.Permissions.Any(p => p.PermissionId == rp.PermissionId && p.Name == permissionName));
        }

        public List<int> GetPermissionsByRoleId(int roleId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.RolePermisions.Where(rp => rp.RoleId == roleId).Select(rp => rp.PermissionId).ToList();
        }

        public List<RolePermision> GetPermissionsForGroupByRoleId(int roleId, string groupName)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.RolePermisions.Where(rp => rp.RoleId == roleId
                && context.Permissions.Any(p => p.PermissionId == rp.PermissionId && p.GroupName == groupName)).ToList();
        }

        /// <summary>
        /// The user of that name when its account is neither locked nor deleted and the password
        /// verifies; else null.
        /// </summary>
        public User CheckUser(string userName, string password)
        {
            var user = SelectUser(userName);
            // SelectUser already leaves deleted users out; the && chain skips hashing when the
            // user is missing or locked.
            return user != null && !user.IsLocked && Verifies(user, password) ? user : null;
        }

        /// <summary>
        /// The users that are not deleted; a usuario of a contractor narrows them to that
        /// contractor's users.
        /// </summary>
        public List<User> ListAll(User usuario)
        {
            using var context = new rPlanControlContext(_configuration);
            // A usuario whose SubContractorId is null sees every user that is not deleted; one
            // with SubContractorId 5 sees only users of contractor 5.
            return context.Users.Where(u => !u.IsDeleted && (usuario.SubContractorId == null || u.SubContractorId == usuario.SubContractorId))
                .OrderBy(u => u.UserName).ToList();
        }

        public User SelectUser(string userName)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Users.FirstOrDefault(u => u.UserName == userName && !u.IsDeleted);
        }

        public bool LockedAccount(string codigo)
        {
            // Matches on Codigo alone, deleted users included; true when at least one row changed.
            return SetLocked(codigo, true);
        }

        public bool UnLockAccount(string codigo)
        {
            return SetLocked(codigo, false);
        }

        /// <summary>
        /// Stores the reset token on the user with that e-mail; false when there is none.
        /// </summary>
        public bool UpdateToken(string token, string email)
        {
            using var context = new rPlanControlContext(_configuration);
            // Every user that has that e-mail and is not deleted gets the token.
            return context.Users.Where(u => u.Email == email && !u.IsDeleted).ExecuteUpdate(s => s.SetProperty(u => u.Token, token)) > 0;
        }

        /// <summary>
        /// The user holding the token gets the new password and loses the token; returns the rows
        /// changed.
        /// </summary>
        public int ResetPassword(PasswordReset reset)
        {
            using var context = new rPlanControlContext(_configuration);
            // The Token != null test keeps a null reset token from matching users that hold no
            // token, since EF turns a comparison with a null parameter into IS NULL.
            var user = context.Users.FirstOrDefault(u => u.Token == reset.Token && u.Token != null);
            if (user == null)
                return 0;
            user.Password = _hasher.HashPassword(user, reset.Password);
            user.Token = null;
            // The user is tracked, so this one save writes both the hash and the cleared token.
            return context.SaveChanges();
        }

        public List<UserRole> GetUserRoles()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.UserRoles.OrderBy(r => r.Name).ToList();
        }

        public List<UserGroup> GetUserGroups()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.UserGroups.OrderBy(g => g.Name).ToList();
        }

        /// <summary>
        /// Inserts or updates the user; a new or changed password is stored hashed.
        /// </summary>
        public bool SaveUsuario(User usuario)
        {
            using var context = new rPlanControlContext(_configuration);
            // The stored hash is read so that a caller sending it back unchanged does not get it
            // hashed twice. A new user (UserId 0) finds nothing stored, so any non-null password
            // is hashed. A null password stays null.
            var stored = context.Users.Where(u => u.UserId == usuario.UserId).Select(u => u.Password).FirstOrDefault();
            if (usuario.Password != null && usuario.Password != stored)
                usuario.Password = _hasher.HashPassword(usuario, usuario.Password);
            Stage(context, usuario, usuario.UserId);
            return context.SaveChanges() > 0;
        }

        public List<Permission> GetPermissions()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Permissions.OrderBy(p => p.Name).ToList();
        }

        public List<Permission> GetPermissionsForGroup(string groupName)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Permissions.Where(p => p.GroupName == groupName).OrderBy(p => p.Name).ToList();
        }

        public List<string> GetPermissionsNameListForRole(int roleId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Permissions.Where(p => context.RolePermisions.Any(rp => rp.RoleId == roleId && rp.PermissionId == p.PermissionId))
                .Select(p => p.Name).ToList();
        }

        public List<int> GetPermissionsForRole(int roleId)
        {
            return GetPermissionsByRoleId(roleId);
        }

        /// <summary>
        /// The role's permissions become exactly those ids.
        /// </summary>
        public bool SaveRolePermissions(int roleId, List<int> permissions)
        {
            // The scope is every permission, so ids absent from Permissions are dropped: a role
            // holding {1, 2} given [2, 3] loses 1 and gains 3.
            return SetRolePermissions(roleId, p => true, p => permissions.Contains(p.PermissionId));
        }

        /// <summary>
        /// Within the group, the role's permissions become exactly those names; other groups stay.
        /// </summary>
        public bool SaveGroupRolePermissions(int roleId, List<string> permissions, string groupName)
        {
            // Names are matched only inside the group, and rows of other groups are outside the
            // scope and left alone.
            return SetRolePermissions(roleId, p => p.GroupName == groupName, p => permissions.Contains(p.Name));
        }

        /// <summary>
        /// The user's new password, when its old one verifies.
        /// </summary>
        public bool UpdatePassword(PasswordUpdate update)
        {
            using var context = new rPlanControlContext(_configuration);
            // Find does not look at IsDeleted; a failed old-password check returns false without
            // writing.
            var user = context.Users.Find(update.UserId);
            if (user == null || !Verifies(user, update.OldPassword))
                return false;
            user.Password = _hasher.HashPassword(user, update.NewPassword);
            return context.SaveChanges() > 0;
        }

        public bool DeleteUsuario(int usuarioId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Users.Where(u => u.UserId == usuarioId).ExecuteUpdate(s => s.SetProperty(u => u.IsDeleted, true)) > 0;
        }

        /// <summary>
        /// True when the user exists and is not deleted.
        /// </summary>
        public bool CheckCurrentUser(int usuarioId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Users.Any(u => u.UserId == usuarioId && !u.IsDeleted);
        }

        public List<string> GetEmailListByUserRole(int userRole)
        {
            using var context = new rPlanControlContext(_configuration);
            // Users without an e-mail are skipped, so the list holds no nulls.
            return context.Users.Where(u => u.RoleId == userRole && !u.IsDeleted && u.Email != null).Select(u => u.Email).ToList();
        }

        private static bool Verifies(User user, string password)
        {
            // Nulls are ruled out before VerifyHashedPassword, which throws on null arguments;
            // SuccessRehashNeeded counts as a match.
            return user.Password != null && password != null
                && _hasher.VerifyHashedPassword(user, user.Password, password) != PasswordVerificationResult.Failed;
        }

        private bool SetLocked(string codigo, bool locked)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Users.Where(u => u.Codigo == codigo).ExecuteUpdate(s => s.SetProperty(u => u.IsLocked, locked)) > 0;
        }

        /// <summary>
        /// Within the permissions of scope, the role keeps or gets the wanted ones and loses the
        /// others.
        /// </summary>
        private bool SetRolePermissions(int roleId, Expression<Func<Permission, bool>> scope, Expression<Func<Permission, bool>> wanted)
        {
            using var context = new rPlanControlContext(_configuration);
            var inScope = context.Permissions.Where(scope);
            // The wanted ids are loaded into a list, so the delete and the inserts below work from
            // one fixed set.
            var wantedIds = inScope.Where(wanted).Select(p => p.PermissionId).ToList();
            // ExecuteDelete runs at once, apart from the SaveChanges below, so the removals are
            // stored even if the later save fails.
            context.RolePermisions.Where(rp => rp.RoleId == roleId && !wantedIds.Contains(rp.PermissionId)
                && inScope.Any(p => p.PermissionId == rp.PermissionId)).ExecuteDelete();
            // Read after the delete, so it holds only the kept permissions; Except then adds just
            // the missing ones without duplicating rows.
            var held = context.RolePermisions.Where(rp => rp.RoleId == roleId).Select(rp => rp.PermissionId).ToList();
            context.RolePermisions.AddRange(wantedIds.Except(held).Select(id => new RolePermision { RoleId = roleId, PermissionId = id }));
            context.SaveChanges();
            // Returns true whether or not anything changed.
            return true;
        }
    }
}
