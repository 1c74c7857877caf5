namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// Entity holding a user role id and name.
    /// </summary>
    public class UserRole
    {
        public int UserRoleId { get; set; }
        public string Name { get; set; }
    }
}
