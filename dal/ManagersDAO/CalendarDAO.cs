/*
 * Reads and writes calendars, each call on its own context built from the shared configuration;
 * writes go through BaseDAO.Save and Delete. GetCalenderWithParent walks the ParentId chain so a
 * caller gets a calendar together with the calendars it inherits holidays from.
 */
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    public class CalendarDAO : BaseDAO
    {
        public CalendarDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<Calendar> GetAll()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Calendars.OrderBy(c => c.Name).ToList();
        }

        public Calendar GetCalendar(int id)
        {
            return Find<Calendar>(id);
        }

        /// <summary>
        /// The calendar, then its parents up the ParentId chain; empty when it does not exist.
        /// </summary>
        public List<Calendar> GetCalenderWithParent(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            var calendars = new List<Calendar>();
            // Starting from id itself puts the requested calendar first, ahead of its parents.
            int? next = id;
            while (next != null)
            {
                var calendar = context.Calendars.Find(next);
                // A ParentId naming a missing row ends the walk, keeping what was found so far.
                if (calendar == null)
                    break;
                calendars.Add(calendar);
                next = calendar.ParentId;
            }
            return calendars;
        }

        public void saveCalender(Calendar calendar)
        {
            // Same as editCalender but drops the result; a CalendarId of 0 inserts.
            Save(calendar, calendar.CalendarId);
        }

        public int editCalender(Calendar calendar)
        {
            // Save reports whether any row was written; that becomes 1 or 0.
            return Save(calendar, calendar.CalendarId) ? 1 : 0;
        }

        public int deleteCalender(Calendar calendar)
        {
            // Returns 0 when no calendar has that id, else the rows SaveChanges deleted.
            return Delete<Calendar>(calendar.CalendarId);
        }
    }
}
