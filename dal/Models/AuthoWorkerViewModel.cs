namespace rPlanControl.dal.Models
{
    /// <summary>
    /// The same row, in the flat list of GetWorkersAuthorizationReportNew.
    /// </summary>
    public class AuthoWorkerViewModel : WorkersAuthorizationReportViewModel
    {
    }
}
