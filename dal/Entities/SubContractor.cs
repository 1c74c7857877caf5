namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// ParentId is the contractor above this one; the company itself has none.
    /// </summary>
    public class SubContractor
    {
        public int SubContractorId { get; set; }
        public string Name { get; set; }
        public string Nif { get; set; }
        public string Email { get; set; }
        public int? ParentId { get; set; }
        public bool IsFreelancer { get; set; }
        public bool IsDeleted { get; set; }
    }
}
