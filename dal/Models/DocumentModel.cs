namespace rPlanControl.dal.Models
{
    /// <summary>
    /// A document required of one contractor or worker (WorkerId set), with its copy, if any.
    /// </summary>
    public class DocumentModel : ContracatorDocumentModel
    {
        public int SubContractorId { get; set; }
        public int? WorkerId { get; set; }
        public string OwnerName { get; set; }
    }
}
