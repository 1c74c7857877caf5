/*
 * Entity pairing one work with one planned date.
 */
namespace rPlanControl.dal.Entities
{
    public class DayPlan
    {
        public int DayPlanId { get; set; }
        public int WorkId { get; set; }
        public DateTime PlanDate { get; set; }
    }
}
