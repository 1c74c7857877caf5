namespace rPlanControl.dal.Models
{
    public class ContractorAuthPayModel
    {
    }
}
