/*
 * Entity for a planned span of one work, from StartDate to EndDate, optionally on a machine.
 */
namespace rPlanControl.dal.Entities
{
    public class Plan
    {
        public int PlanId { get; set; }
        public int WorkId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int? MachineId { get; set; }
    }
}
