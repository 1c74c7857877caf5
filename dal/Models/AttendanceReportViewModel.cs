/*
 * One attendance report row: a worker on a work and day, whether planned there and whether
 * present.
 */
namespace rPlanControl.dal.Models
{
    public class AttendanceReportViewModel
    {
        public int WorkerId { get; set; }
        public string WorkerName { get; set; }
        public string WorkName { get; set; }
        public DateTime Day { get; set; }
        public bool Planned { get; set; }
        public bool Present { get; set; }
    }
}
