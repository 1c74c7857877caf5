namespace rPlanControl.dal.Models
{
    public class ContracatorDocumentModel
    {
    }
}
