namespace rPlanControl.dal.Models
{
    public class AttendanceReportViewModel
    {
    }
}
