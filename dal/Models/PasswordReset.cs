namespace rPlanControl.dal.Models
{
    /// <summary>
    /// A new password for the user that holds the reset token.
    /// </summary>
    public class PasswordReset
    {
        public string Token { get; set; }
        public string Password { get; set; }
    }
}
