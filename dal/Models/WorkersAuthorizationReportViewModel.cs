namespace rPlanControl.dal.Models
{
    /// <summary>
    /// A worker's Autorizat status and the names of the generic documents it lacks.
    /// </summary>
    public class WorkersAuthorizationReportViewModel
    {
        public int WorkerId { get; set; }
        public string WorkerName { get; set; }
        public int Autorizat { get; set; }
        public List<string> MissingDocuments { get; set; }
    }
}
