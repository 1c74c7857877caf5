/*
 * Entity for a work: name, code, WorkStatus, optional execution date and calendar, and the flag
 * CommonDAO.SetEmailSent raises.
 */
using rPlanControl.dal.enums;

namespace rPlanControl.dal.Entities
{
    public class Work
    {
        public int WorkId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public WorkStatus Status { get; set; }
        public DateTime? ExecutionDate { get; set; }
        public int? CalendarId { get; set; }
        public bool EmailSent { get; set; }
    }
}
