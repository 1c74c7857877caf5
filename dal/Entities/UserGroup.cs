namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// Entity holding a user group id and name.
    /// </summary>
    public class UserGroup
    {
        public int UserGroupId { get; set; }
        public string Name { get; set; }
    }
}
