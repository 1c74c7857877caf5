namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// A document that contractors (IsContractor) or workers of one WorkerType (any when null) hand
    /// in: General on every work, Specific per work, AuthPay before they are paid.
    /// </summary>
    public class DocumentType
    {
        public int DocumentTypeId { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public bool IsContractor { get; set; }
        public int? WorkerType { get; set; }
        public bool General { get; set; }
        public bool Specific { get; set; }
        public bool AuthPay { get; set; }
        public int? ValidityMonths { get; set; }
        public string Attachments { get; set; }
    }
}
