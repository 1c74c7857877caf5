namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// Entity for an e-mail subject and body, keyed by an event type number, with a Status flag.
    /// </summary>
    public class EmailTemplate
    {
        public int EmailTemplateId { get; set; }
        public int EventType { get; set; }
        public string Name { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool Status { get; set; }
    }
}
