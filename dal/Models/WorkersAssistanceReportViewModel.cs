namespace rPlanControl.dal.Models
{
    public class WorkersAssistanceReportViewModel
    {
        public string WorkerName { get; set; }
        public int PlannedDays { get; set; }
        public int PresentDays { get; set; }
    }
}
