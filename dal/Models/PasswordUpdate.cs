/*
 * Carries a user's id with the old and new password, as plain data.
 */
namespace rPlanControl.dal.Models
{
    public class PasswordUpdate
    {
        public int UserId { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
