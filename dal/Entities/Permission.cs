/*
 * Entity naming one permission within a named group.
 */
namespace rPlanControl.dal.Entities
{
    public class Permission
    {
        public int PermissionId { get; set; }
        public string Name { get; set; }
        public string GroupName { get; set; }
    }
}
