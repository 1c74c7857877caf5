namespace rPlanControl.dal.Models
{
    public class WorkerFilterVM
    {
    }
}
