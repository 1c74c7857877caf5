using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    public class UsuarioDAO : BaseDAO
    {
        public UsuarioDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<User> GetAll()
        {
            throw new NotImplementedException();
        }

        public User GetUserById(int id)
        {
            throw new NotImplementedException();
        }

        public bool CheckPermissionForRoleIdAndPermitName(int roleId, string permissionName)
        {
            throw new NotImplementedException();
        }

        public List<int> GetPermissionsByRoleId(int roleId)
        {
            throw new NotImplementedException();
        }

        public List<RolePermision> GetPermissionsForGroupByRoleId(int roleId, string groupName)
        {
            throw new NotImplementedException();
        }

        public User CheckUser(string userName, string password)
        {
            throw new NotImplementedException();
        }

        public List<User> ListAll(User usuario)
        {
            throw new NotImplementedException();
        }

        public User SelectUser(string userName)
        {
            throw new NotImplementedException();
        }

        public bool LockedAccount(string codigo)
        {
            throw new NotImplementedException();
        }

        public bool UnLockAccount(string codigo)
        {
            throw new NotImplementedException();
        }

        public bool UpdateToken(string token, string email)
        {
            throw new NotImplementedException();
        }

        public int ResetPassword(PasswordReset reset)
        {
            throw new NotImplementedException();
        }

        public List<UserRole> GetUserRoles()
        {
            throw new NotImplementedException();
        }

        public List<UserGroup> GetUserGroups()
        {
            throw new NotImplementedException();
        }

        public bool SaveUsuario(User usuario)
        {
            throw new NotImplementedException();
        }

        public List<Permission> GetPermissions()
        {
            throw new NotImplementedException();
        }

        public List<Permission> GetPermissionsForGroup(string groupName)
        {
            throw new NotImplementedException();
        }

        public List<string> GetPermissionsNameListForRole(int roleId)
        {
            throw new NotImplementedException();
        }

        public List<int> GetPermissionsForRole(int roleId)
        {
            throw new NotImplementedException();
        }

        public bool SaveRolePermissions(int roleId, List<int> permissions)
        {
            throw new NotImplementedException();
        }

        public bool SaveGroupRolePermissions(int roleId, List<string> permissions, string groupName)
        {
            throw new NotImplementedException();
        }

        public bool UpdatePassword(PasswordUpdate update)
        {
            throw new NotImplementedException();
        }

        public bool DeleteUsuario(int usuarioId)
        {
            throw new NotImplementedException();
        }

        public bool CheckCurrentUser(int usuarioId)
        {
            throw new NotImplementedException();
        }

        public List<string> GetEmailListByUserRole(int userRole)
        {
            throw new NotImplementedException();
        }
    }
}
