namespace rPlanControl.dal.Models
{
    public class WorkersAssistanceSearchCriteria
    {
    }
}
