namespace rPlanControl.dal.Models
{
    /// <summary>
    /// One worker on a work, with its contractor's name and its category there.
    /// </summary>
    public class WorkerFilterVM
    {
        public int WorkWorkerId { get; set; }
        public int WorkerId { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Dninumber { get; set; }
        public string SubContractorName { get; set; }
        public int? CategoryId { get; set; }
    }
}
