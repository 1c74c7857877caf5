namespace rPlanControl.dal.Models
{
    public class AuthoWorkerViewModel
    {
    }
}
