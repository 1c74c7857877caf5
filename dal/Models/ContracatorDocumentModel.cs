namespace rPlanControl.dal.Models
{
    /// <summary>
    /// A document type required on a work or of a worker, with the copy handed in for it, if any.
    /// </summary>
    public class ContracatorDocumentModel
    {
        public int DocumentTypeId { get; set; }
        public string Name { get; set; }
        public bool IsContractor { get; set; }
        public int? DocumentId { get; set; }
        public int? State { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public string FileName { get; set; }
    }
}
