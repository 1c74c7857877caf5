using rPlanControl.bll;
using rPlanControl.dal.Entities;
using Xunit;

namespace rPlanControl.tests
{
    public class CalendarServiceTests : DatabaseTest
    {
        private readonly CalendarService _service;

        public CalendarServiceTests(DatabaseFixture fixture) : base(fixture)
        {
            _service = new CalendarService(_configuration);
        }

        private (Calendar parent, Calendar child) SaveParentAndChild()
        {
            var parent = new Calendar { Name = "Catalunya" };
            _service.SaveCalendar(parent);
            var child = new Calendar { Name = "Girona", ParentId = parent.CalendarId };
            _service.SaveCalendar(child);
            return (parent, child);
        }

        [Fact]
        public void CalendarsAreEditedAndDeletedAndTheirHolidaysToggledAndReadThroughTheParents()
        {
            var (parent, child) = SaveParentAndChild();
            child.Name = "Girona ciutat";
            Assert.Equal(1, _service.EditCalendar(child));
            Assert.Equal("Girona ciutat", _service.GetCalendarById(child.CalendarId).Name);
            var santJordi = new CalendarHoliday { CalendarId = child.CalendarId, Date = new DateTime(2026, 4, 23) };
            _service.SaveHoliday(santJordi);
            _service.SaveHoliday(new CalendarHoliday { CalendarId = child.CalendarId, Date = santJordi.Date });
            Assert.Empty(_service.GetCalendarHolidays(child.CalendarId));

            _service.SaveHoliday(santJordi = new CalendarHoliday { CalendarId = child.CalendarId, Date = santJordi.Date });
            _service.SaveHoliday(new CalendarHoliday { CalendarId = parent.CalendarId, Date = new DateTime(2026, 9, 11) });
            santJordi.Description = "Sant Jordi";
            Assert.Equal(1, _service.EditHoliday(santJordi));
            Assert.Equal("Sant Jordi", _service.GetHolidayById(santJordi.CalendarHolidayId).Description);

            var related = _service.GetRelatedCalendarHolidays(child.CalendarId);
            Assert.Equal(new[] { child.CalendarId, parent.CalendarId }, related.Select(h => h.Calendar.CalendarId));
            var april = _service.GetRelatedCalendarHolidays(new DateTime(2026, 4, 1), new DateTime(2026, 4, 23), child.CalendarId);
            Assert.Equal(santJordi.CalendarHolidayId, Assert.Single(april).CalendarHolidayId);

            Assert.Equal(1, _service.DeleteHoliday(santJordi));
            Assert.Equal(1, _service.DeleteAllHolidayByCalendar(parent.CalendarId));
            Assert.Equal(1, _service.DeleteCalendar(child));
        }

        [Fact]
        public void GetWorkingDaysRemovesWeekendsAndTheHolidaysOfTheCalendarAndItsParents()
        {
            var (parent, child) = SaveParentAndChild();
            _service.SaveHoliday(new CalendarHoliday { CalendarId = parent.CalendarId, Date = new DateTime(2026, 12, 8) });
            _service.SaveHoliday(new CalendarHoliday { CalendarId = child.CalendarId, Date = new DateTime(2026, 12, 19) });
            var monday = new DateTime(2026, 12, 7, 10, 30, 0);

            var days = _service.GetWorkingDays(monday, monday.AddDays(13), child.CalendarId);
            Assert.Equal(9, days.Count);
            Assert.DoesNotContain(days, d => d.Date == new DateTime(2026, 12, 8));
            Assert.Equal(12, _service.GetWorkingDays(monday, monday.AddDays(13), child.CalendarId, false).Count);
        }
    }
}
