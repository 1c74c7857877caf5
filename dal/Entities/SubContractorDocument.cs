namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// A contractor's copy of a document type: generic when WorkId is null. State is a
    /// DocumentState.
    /// </summary>
    public class SubContractorDocument
    {
        public int SubContractorDocumentId { get; set; }
        public int SubContractorId { get; set; }
        public int? WorkId { get; set; }
        public int DocumentTypeId { get; set; }
        public int State { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string FileName { get; set; }
        public bool Approved { get; set; }
        public string ApprovalText { get; set; }
        public int? LastChangeBy { get; set; }
    }
}
