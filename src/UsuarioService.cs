/*
 * Gathers user, role, permission, account lock, token and password operations behind one service.
 * Each method passes its arguments to a UsuarioDAO built in the constructor and returns the DAO's
 * result unchanged. Permissions appear as int ids, read with GetPermissionsByRoleId or
 * GetPermissionsForRole and saved with SaveRolePermissions, and as string names, read with
 * GetPermissionsNameListForRole. Group-scoped reads use GetPermissionsForGroup or
 * GetPermissionsForGroupByRoleId, and SaveGroupRolePermissions saves names together with a group
 * name. Every catch block rethrows, so DAO failures always reach the caller.
 */
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.ManagersDAO;
using rPlanControl.dal.Models;
using System;
using System.Collections.Generic;

namespace rPlanControl.bll
{
    public class UsuarioService : BaseService
    {
        /// <summary>
        /// The only state, created once per service instance and shared by every method.
        /// </summary>
        private readonly UsuarioDAO usuarioDAO;

        public UsuarioService(IConfiguration configuration) : base(configuration)
        {
            usuarioDAO = new UsuarioDAO(_configuration);
        }
        public List<User> GetAllUsuario()
        {
            try
            {
                // Passes to the DAO's GetAll with no arguments; ListAll below instead takes a User
                // that reaches the DAO as given.
                return usuarioDAO.GetAll();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public User GetUserById(int id)
        {
            try
            {
                return usuarioDAO.GetUserById(id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool CheckPermissionForRoleIdAndPermitName(int roleid, string permissionName)
        {
            try
            {
                // Matches the permission by its name, not by an id, for the given role id, and
                // returns the DAO's answer.
                return usuarioDAO.CheckPermissionForRoleIdAndPermitName(roleid, permissionName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<int> GetPermissionsByRoleId(int roleid)
        {
            try
            {
                return usuarioDAO.GetPermissionsByRoleId(roleid);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<RolePermision> GetPermissionsForGroupByRoleId(int roleid, string groupName)
        {
            try
            {
                // Returns RolePermision rows for one role within the named group, while
                // GetPermissionsForGroup below takes only the group name and returns Permission
                // entities.
                return usuarioDAO.GetPermissionsForGroupByRoleId(roleid, groupName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public User CheckUser(string userName, string password)
        {
            try
            {
                // The user name and password are handed to the DAO exactly as received with no
                // processing here, so what comes back when they do not match is decided by the
                // DAO.
                return usuarioDAO.CheckUser(userName, password);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<User> ListAll(User usuario)
        {
            try
            {
                return usuarioDAO.ListAll(usuario);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public User SelectUser(string userName)
        {
            try
            {
                // Looks the user up by user name alone, with no password involved.
                return usuarioDAO.SelectUser(userName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool LockedAccount(string codigo)
        {
            try
            {
                // LockedAccount and UnLockAccount take the same kind of string argument, and each
                // returns the DAO's boolean.
                return usuarioDAO.LockedAccount(codigo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool UnLockAccount(string codigo)
        {
            try
            {
                return usuarioDAO.UnLockAccount(codigo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool UpdateToken(string Token, string Email)
        {
            try
            {
                // The token comes first and the email second, in the DAO's parameter order;
                // because both are strings, swapping them would still compile.
                return usuarioDAO.UpdateToken(Token, Email);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public int ResetPassword(PasswordReset reset)
        {
            try
            {
                // Returns an int from the DAO rather than a bool, unlike UpdatePassword below, and
                // the DAO defines what the number means.
                return usuarioDAO.ResetPassword(reset);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<UserRole> GetUserRoles()
        {
            try
            {
                return usuarioDAO.GetUserRoles();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<UserGroup> GetUserGroups() 
        {
            try
            {
                return usuarioDAO.GetUserGroups();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool SaveUsuario(User usuario)
        {
            try
            {
                // The whole User object goes to the DAO, which returns the boolean passed back
                // here.
                return usuarioDAO.SaveUsuario(usuario);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<dal.Entities.Permission> GetPermissions()
        {
            try
            {
                return usuarioDAO.GetPermissions();
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<dal.Entities.Permission> GetPermissionsForGroup(string groupName)
        {
            try
            {
                return usuarioDAO.GetPermissionsForGroup(groupName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<string> GetPermissionsNameListForRole(int roleId) 
        {
            try
            {
                // Returns the role's permissions as name strings, while GetPermissionsForRole
                // below returns their int ids for the same role id.
                return usuarioDAO.GetPermissionsNameListForRole(roleId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<int> GetPermissionsForRole(int roleId)
        {
            try
            {
                return usuarioDAO.GetPermissionsForRole(roleId);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public bool SaveRolePermissions(int roleId, List<int> permissions)
        {
            try
            {
                // Takes the role's permission ids as a list of ints, and what happens to ids left
                // out of the list is up to the DAO.
                return usuarioDAO.SaveRolePermissions( roleId,  permissions);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool SaveGroupRolePermissions(int roleId, List<string> permissions, string groupName)
        {
            try
            {
                // Takes permission names rather than ids, scoped by groupName, which matches the
                // group-based reads above.
                return usuarioDAO.SaveGroupRolePermissions(roleId, permissions, groupName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool UpdatePassword(PasswordUpdate update)
        {
            try
            {
                // The PasswordUpdate goes to the DAO whole, while ResetPassword above takes a
                // PasswordReset and returns an int.
                return usuarioDAO.UpdatePassword(update);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DeleteUsuario(int usuarioId)
        {
            try
            {
                return usuarioDAO.DeleteUsuario(usuarioId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool CheckCurrentUser(int usuarioId)
        {
            try
            {
                return usuarioDAO.CheckCurrentUser(usuarioId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<String> GetEmailListByUserRole(int userRole)
        {
            try
            {
                // The role is given as an int, and the result is a list of plain email strings
                // rather than User objects.
                return usuarioDAO.GetEmailListByUserRole(userRole);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
