namespace rPlanControl.dal.Models
{
    public class EmailFilterVM
    {
    }
}
