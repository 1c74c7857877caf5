namespace rPlanControl.dal.Models
{
    public class ReportWorkerModel
    {
    }
}
