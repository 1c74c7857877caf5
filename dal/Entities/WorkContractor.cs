/*
 * Entity placing a contractor on a work; ParentId is the contractor above it there.
 */
namespace rPlanControl.dal.Entities
{
    public class WorkContractor
    {
        public int WorkContractorId { get; set; }
        public int WorkId { get; set; }
        public int SubContractorId { get; set; }
        public int? ParentId { get; set; }
        public bool IsActive { get; set; }
    }
}
