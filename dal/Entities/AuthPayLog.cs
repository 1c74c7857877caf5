/*
 * Entity row holding integer Status, General and Specific values with a date, for an optional
 * contractor, worker and work, plus the required LastChangeBy id.
 */
namespace rPlanControl.dal.Entities
{
    public class AuthPayLog
    {
        public int AuthPayLogId { get; set; }
        public int? SubContractorId { get; set; }
        public int? WorkerId { get; set; }
        public int? WorkId { get; set; }
        public int LastChangeBy { get; set; }
        public int Status { get; set; }
        public int General { get; set; }
        public int Specific { get; set; }
        public DateTime Date { get; set; }
    }
}
