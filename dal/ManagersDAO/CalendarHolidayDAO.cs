/*
 * Reads and writes a calendar's holidays, each method on a fresh context. Lookups by day compare
 * only the Date part, so a holiday stored with a time of day still matches. Single-row writes go
 * through BaseDAO.Save and Delete, while deleteAllHolidaysByCalendar removes rows in one set-based
 * statement.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    public class CalendarHolidayDAO : BaseDAO
    {
        public CalendarHolidayDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<CalendarHoliday> GetAll()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.CalendarHolidays.OrderBy(h => h.Date).ToList();
        }

        public List<CalendarHoliday> GetCalenderHolidays(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            // Only rows of this calendar id; holidays of parent calendars are not included.
            return context.CalendarHolidays.Where(h => h.CalendarId == id).OrderBy(h => h.Date).ToList();
        }

        /// <summary>
        /// The calendar's holidays from startDate to endDate, both days included.
        /// </summary>
        public List<CalendarHoliday> GetCalenderHolidays(DateTime startDate, DateTime endDate, int id)
        {
            using var context = new rPlanControlContext(_configuration);
            // Example: a start at 18:00 on day 3 and an end at 08:00 on day 5 still cover holidays
            // on days 3, 4 and 5, since times are dropped on both sides.
            return context.CalendarHolidays
                .Where(h => h.CalendarId == id && h.Date.Date >= startDate.Date && h.Date.Date <= endDate.Date)
                .OrderBy(h => h.Date).ToList();
        }

        public CalendarHoliday GetHoliday(int id)
        {
            return Find<CalendarHoliday>(id);
        }

        /// <summary>
        /// The calendar's holiday on that day, or null.
        /// </summary>
        public CalendarHoliday GetHoliday(int calendarId, DateTime date)
        {
            using var context = new rPlanControlContext(_configuration);
            // If several holidays share that day, whichever the database returns first is given,
            // as no order is set.
            return context.CalendarHolidays
                .FirstOrDefault(h => h.CalendarId == calendarId && h.Date.Date == date.Date);
        }

        public int saveHoliday(CalendarHoliday holiday)
        {
            // With a nonzero CalendarHolidayId this updates, just like editHoliday.
            return Save(holiday, holiday.CalendarHolidayId) ? 1 : 0;
        }

        public int editHoliday(CalendarHoliday holiday)
        {
            return Save(holiday, holiday.CalendarHolidayId) ? 1 : 0;
        }

        public int deleteHoliday(CalendarHoliday holiday)
        {
            // Returns 0 when the id is unknown.
            return Delete<CalendarHoliday>(holiday.CalendarHolidayId);
        }

        public int deleteAllHolidaysByCalendar(int calendarId)
        {
            using var context = new rPlanControlContext(_configuration);
            // ExecuteDelete runs in the database without loading rows and returns how many it
            // deleted; 0 when the calendar has none.
            return context.CalendarHolidays.Where(h => h.CalendarId == calendarId).ExecuteDelete();
        }
    }
}
