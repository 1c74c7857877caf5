namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// One document that a contractor or one of its workers still owes: missing (no expiry) or
    /// expired; not stored.
    /// </summary>
    public class EventBasedDocument
    {
        public int SubContractorId { get; set; }
        public bool IsGeneric { get; set; }
        public bool IsContractor { get; set; }
        public string DocumentName { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string WorkerName { get; set; }
        public string WorkName { get; set; }
    }
}
