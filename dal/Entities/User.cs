namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// Entity for an account with credentials, role, optional contractor link, lock flag and token;
    /// GetContractorEmailList ignores rows with IsDeleted set.
    /// </summary>
    public class User
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Codigo { get; set; }
        public string Email { get; set; }
        public int RoleId { get; set; }
        public int? SubContractorId { get; set; }
        public bool IsLocked { get; set; }
        public string Token { get; set; }
        public bool IsDeleted { get; set; }
    }
}
