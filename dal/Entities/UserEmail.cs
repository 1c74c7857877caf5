namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// Entity for one address in the e-mail list, with an assigned flag.
    /// </summary>
    public class UserEmail
    {
        public int UserEmailId { get; set; }
        public string Email { get; set; }
        public bool Assigned { get; set; }
    }
}
