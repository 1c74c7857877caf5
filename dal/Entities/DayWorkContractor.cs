/*
 * Entity recording one contractor on one work for one day.
 */
namespace rPlanControl.dal.Entities
{
    public class DayWorkContractor
    {
        public int DayWorkContractorId { get; set; }
        public int WorkId { get; set; }
        public int SubContractorId { get; set; }
        public DateTime WorkDay { get; set; }
    }
}
