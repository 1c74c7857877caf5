/*
 * Entity for one dated holiday of a calendar, with a description and its Calendar navigation.
 */
namespace rPlanControl.dal.Entities
{
    public class CalendarHoliday
    {
        public int CalendarHolidayId { get; set; }
        public int CalendarId { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
        public Calendar Calendar { get; set; }
    }
}
