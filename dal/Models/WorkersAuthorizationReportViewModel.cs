namespace rPlanControl.dal.Models
{
    public class WorkersAuthorizationReportViewModel
    {
    }
}
