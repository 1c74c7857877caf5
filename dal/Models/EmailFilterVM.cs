namespace rPlanControl.dal.Models
{
    /// <summary>
    /// What FilterEmails filters on; a member left null does not filter. The dates bound
    /// EmailInfo.CreatedDate, both days included; Subject is text within the subject.
    /// </summary>
    public class EmailFilterVM
    {
        public int? UserId { get; set; }
        public int? WorkId { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string Subject { get; set; }
    }
}
