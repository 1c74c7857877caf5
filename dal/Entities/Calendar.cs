namespace rPlanControl.dal.Entities
{
    /// <summary>
    /// ParentId is the calendar whose holidays this one inherits.
    /// </summary>
    public class Calendar
    {
        public int CalendarId { get; set; }
        public string Name { get; set; }
        public int? ParentId { get; set; }
    }
}
