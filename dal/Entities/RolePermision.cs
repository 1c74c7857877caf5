/*
 * Entity linking a role id to a permission id.
 */
namespace rPlanControl.dal.Entities
{
    public class RolePermision
    {
        public int RolePermisionId { get; set; }
        public int RoleId { get; set; }
        public int PermissionId { get; set; }
    }
}
