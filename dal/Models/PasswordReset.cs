namespace rPlanControl.dal.Models
{
    public class PasswordReset
    {
    }
}
