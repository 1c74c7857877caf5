namespace rPlanControl.dal.Models
{
    /// <summary>
    /// What the reports filter on: the days from StartDate to EndDate, and a work, a contractor
    /// or a worker when given.
    /// </summary>
    public class WorkersAssistanceSearchCriteria
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int? WorkId { get; set; }
        public int? SubContractorId { get; set; }
        public int? WorkerId { get; set; }
    }
}
