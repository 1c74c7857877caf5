namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// Entity for a queued e-mail: CommonDAO stores it with Sent false, selects unsent rows by
    /// SendDate, and deletes the row after sending.
    /// </summary>
    public class EmailInfo
    {
        public int EmailInfoId { get; set; }
        public int UserId { get; set; }
        public int? WorkId { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Attachments { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime? SendDate { get; set; }
        public bool Sent { get; set; }
    }
}
