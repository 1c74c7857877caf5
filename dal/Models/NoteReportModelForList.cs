namespace rPlanControl.dal.Models
{
    public class NoteReportModelForList
    {
    }
}
