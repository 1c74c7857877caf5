/*
 * Entity for one worker on one work on one day, tied to its WorkWorker row, with planned and
 * present flags.
 */
namespace rPlanControl.dal.Entities
{
    public class DayWorkWorker
    {
        public int DayWorkWorkerId { get; set; }
        public int WorkId { get; set; }
        public int WorkerId { get; set; }
        public int WorkWorkerId { get; set; }
        public DateTime WorkDay { get; set; }
        public bool Planned { get; set; }
        public bool Present { get; set; }
    }
}
