/*
 * Plain mutable holder of one user's identity, role and list of numeric permission ids, with no
 * behavior.
 */
namespace rPlanControl.bll.Authorization
{
    public class CurrentUserContext
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Codigo { get; set; }
        public int RoleId { get; set; }
        public string Email { get; set; }
        public List<int> Permissions { get; set; }
    }
}
