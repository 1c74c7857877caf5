namespace rPlanControl.dal.Models
{
    public class PasswordUpdate
    {
    }
}
