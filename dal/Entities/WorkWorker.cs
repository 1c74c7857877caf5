/*
 * Entity assigning a contractor's worker to a work, with optional category, join and end dates;
 * IsRemoved set means no longer assigned.
 */
namespace rPlanControl.dal.Entities
{
    public class WorkWorker
    {
        public int WorkWorkerId { get; set; }
        public int WorkId { get; set; }
        public int WorkerId { get; set; }
        public int SubContractorId { get; set; }
        public int? CategoryId { get; set; }
        public DateTime? JoinDate { get; set; }
        public DateTime? TerminateDate { get; set; }
        public bool IsRemoved { get; set; }
    }
}
