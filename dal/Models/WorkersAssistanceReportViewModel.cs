namespace rPlanControl.dal.Models
{
    public class WorkersAssistanceReportViewModel
    {
    }
}
