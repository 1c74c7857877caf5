/*
 * Serves calendars and their holidays through two data-access objects built from the shared
 * configuration. Most methods pass straight through. The related-holiday methods walk every
 * calendar returned for an id and tag each holiday with its calendar. GetWorkingDays uses that
 * list to drop holidays from a day-by-day range. SaveHoliday acts as a toggle: it deletes an
 * existing holiday on the same calendar and date instead of adding a second one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.ManagersDAO;
using rPlanControl.dal.Models;

namespace rPlanControl.bll
{
    public class CalendarService : BaseService
    {
        private readonly CalendarDAO calendarDAO;
        private readonly CalendarHolidayDAO calendarHolidayDAO;

        public CalendarService(IConfiguration configuration) : base(configuration)
        {
            calendarDAO = new CalendarDAO(_configuration);
            calendarHolidayDAO = new CalendarHolidayDAO(_configuration);
        }

        public List<dal.Entities.Calendar> GetAllCalendars()
        {
            try
            {
                return calendarDAO.GetAll();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public List<CalendarHoliday> GetAllHolidays()
        {
            try
            {
                return calendarHolidayDAO.GetAll();
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// id defaults to 1, and the same GetCalenderWithParent lookup decides which calendars
        /// GetRelatedCalendarHolidays reads holidays from.
        /// </summary>
        public List<dal.Entities.Calendar> GetRelatedCalendars(int id = 1)
        {
            try
            {
                return calendarDAO.GetCalenderWithParent(id);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        public List<CalendarHoliday> GetCalendarHolidays(int id = 1)
        {
            try
            {
                return calendarHolidayDAO.GetCalenderHolidays(id);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Same lookup as the overload above, with the data-access object limiting it to the given
        /// date range.
        /// </summary>
        public List<CalendarHoliday> GetCalendarHolidays(DateTime startDate, DateTime endDate, int id = 1)
        {
            try
            {

                return calendarHolidayDAO.GetCalenderHolidays(startDate, endDate, id);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns each day from start to end, both included, minus weekends when skipWeekend is
        /// true and minus holidays of calendarId and its related calendars. For example, with
        /// skipWeekend true, a Friday start and the following Monday end give Friday and Monday; if
        /// that Monday is a holiday on a related calendar, only Friday is left. A start later than
        /// end gives an empty list.
        /// </summary>
        public List<DateTime> GetWorkingDays(DateTime start, DateTime end, int calendarId, bool skipWeekend = true)
        {
            try
            {
                var tmpDates = new List<DateTime>();
                // Comparing date parts includes the end day whatever its time; every value keeps
                // the time of day of start, since it is start plus whole days.
                for (DateTime tmp = start; tmp.Date <= end.Date; tmp = tmp.AddDays(1))
                {
                   if (skipWeekend && (tmp.DayOfWeek == DayOfWeek.Saturday || tmp.DayOfWeek == DayOfWeek.Sunday))
                        continue; // Skip weekends

                    tmpDates.Add(tmp);
                }

                // Reads holidays of every related calendar, not only calendarId, and with no date
                // range, so all stored holidays are checked.
                var holidays = GetRelatedCalendarHolidays(calendarId);

                var list = new List<DateTime>();
                // Get all dates in range except holidays
                foreach (var workday in tmpDates)
                {
                    // Only the date parts are compared, so a holiday stored with a time of day
                    // still removes the matching working day.
                    var isHoliday = holidays.Any(d => d.Date.Date == workday.Date);
                    if (!isHoliday)
                        list.Add(workday);
                }

                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<CalendarHoliday> GetRelatedCalendarHolidays(int id = 1)
        {

            var holidayList = new List<CalendarHoliday>();
            var calendars = calendarDAO.GetCalenderWithParent(id);
            try
            {
                foreach (var cal in calendars)
                {
                    foreach (var holiday in calendarHolidayDAO.GetCalenderHolidays(cal.CalendarId))
                    {
                        // Sets the calendar on each holiday so callers can tell which related
                        // calendar it came from.
                        holiday.Calendar = cal;
                        holidayList.Add(holiday);
                    }
                }

                return holidayList;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same as the overload above, but the data-access object limits each calendar's holidays
        /// to the date range.
        /// </summary>
        public List<CalendarHoliday> GetRelatedCalendarHolidays(DateTime startDate, DateTime endDate, int id = 1)
        {

            var holidayList = new List<CalendarHoliday>();
            var calendars = calendarDAO.GetCalenderWithParent(id);
            try
            {
                foreach (var cal in calendars)
                {
                    foreach (var holiday in calendarHolidayDAO.GetCalenderHolidays(startDate, endDate, cal.CalendarId))
                    {
                        holiday.Calendar = cal;
                        holidayList.Add(holiday);
                    }
                }

                return holidayList;
            }
            catch (Exception ex)
            {
                throw;
            }
        }



        
        public dal.Entities.Calendar GetCalendarById(int id)
        {
            try
            {
                return calendarDAO.GetCalendar(id);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public CalendarHoliday GetHolidayById(int id)
        {
            try
            {
                return calendarHolidayDAO.GetHoliday(id);
            }
            catch (Exception ex)
            {
                throw;
            }
        }



        public int SaveCalendar(dal.Entities.Calendar Calendar)
        {
            // The result is 1 once the save returns; the catch rethrows, so 0 is never returned.
            int response = 0;
            try
            {
                calendarDAO.saveCalender(Calendar);
                response = 1;
            }
            catch (Exception ex)
            {
                throw;
            }
            return response;
        }

        public int EditCalendar(dal.Entities.Calendar Calendar)
        {
            return calendarDAO.editCalender(Calendar);
        }

        public int DeleteCalendar(dal.Entities.Calendar Calendar)
        {
            return calendarDAO.deleteCalender(Calendar);
        }
        public int SaveHoliday(CalendarHoliday Holiday)
        {
            // Looks up an existing holiday by the incoming holiday's calendar id and date.
            CalendarHoliday holiday = calendarHolidayDAO.GetHoliday(Holiday.CalendarId, Holiday.Date);

            // Check use
            if(holiday != null)
            {
                // An existing holiday on that date is removed and nothing is saved, so two calls
                // with the same date first add it and then remove it.
                return calendarHolidayDAO.deleteHoliday(holiday);
            }

            return calendarHolidayDAO.saveHoliday(Holiday);
        }

        public int EditHoliday(CalendarHoliday Holiday)
        {
            return calendarHolidayDAO.editHoliday(Holiday);
        }

        public int DeleteHoliday(CalendarHoliday Holiday)
        {
            return calendarHolidayDAO.deleteHoliday(Holiday);
        }
        public int DeleteAllHolidayByCalendar(int calendarId)
        {
            return calendarHolidayDAO.deleteAllHolidaysByCalendar(calendarId);
        }
    }



}
