namespace rPlanControl.dal.Models
{
    public class DocumentModel
    {
    }
}
