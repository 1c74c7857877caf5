namespace rPlanControl.dal.Models
{
    /// <summary>
    /// A worker or contractor and the days it worked, as yyyy-MM-dd.
    /// </summary>
    public class ReportWorkerModel
    {
        public string Name { get; set; }
        public List<string> Days { get; set; }
    }
}
