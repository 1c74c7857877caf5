/*
 * Builds attendance, authorization, note and Excel reports from the planning tables; each public
 * method opens its own context and finishes its query before that context is disposed. Range
 * filters compare calendar dates, so times of day are ignored and both ends of a range count. A
 * null id in the search criteria drops that filter. Dictionary reports are grouped in memory after
 * the query and keyed by id as a string. The Excel reports key by int through ByOwner, and Day
 * reads their string dates in the single yyyy-MM-dd layout.
 */
using System.Globalization;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    /// <summary>
    /// Reports; report dictionaries are keyed by the id of the worker or work that a row is of.
    /// </summary>
    public class ReportDAO : BaseDAO
    {
        public ReportDAO(IConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Per worker, how many days in the range it was planned and present.
        /// </summary>
        public Dictionary<string, WorkersAssistanceReportViewModel> GetWorkersAssitanceReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            // Groups the attendance rows by worker and counts distinct dates, so two works on one
            // day count once: a worker planned on two works on one day and present on only one of
            // them gets PlannedDays 1 and PresentDays 1.
            return GetAttendanceReport(searchCriteria).GroupBy(r => r.WorkerId).ToDictionary(g => g.Key.ToString(), g => new WorkersAssistanceReportViewModel
            {
                WorkerName = g.First().WorkerName,
                PlannedDays = g.Where(r => r.Planned).Select(r => r.Day.Date).Distinct().Count(),
                PresentDays = g.Where(r => r.Present).Select(r => r.Day.Date).Distinct().Count()
            });
        }

        /// <summary>
        /// A row per worker and day on a work in the range.
        /// </summary>
        public List<AttendanceReportViewModel> GetAttendanceReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            using var context = new rPlanControlContext(_configuration);
            var sc = searchCriteria;
            // The inner joins keep only rows whose worker and work both exist; the contractor
            // filter reads the worker's current SubContractorId.
            return (from d in context.DayWorkWorkers
                    join w in context.Workers on d.WorkerId equals w.WorkerId
                    join work in context.Works on d.WorkId equals work.WorkId
                    where d.WorkDay.Date >= sc.StartDate.Date && d.WorkDay.Date <= sc.EndDate.Date && (sc.WorkId == null || d.WorkId == sc.WorkId)
                        && (sc.SubContractorId == null || w.SubContractorId == sc.SubContractorId) && (sc.WorkerId == null || d.WorkerId == sc.WorkerId)
                    orderby d.WorkDay, w.Name
                    select new AttendanceReportViewModel
                    {
                        WorkerId = w.WorkerId,
                        WorkerName = FullName(w),
                        WorkName = work.Name,
                        Day = d.WorkDay,
                        Planned = d.Planned,
                        Present = d.Present
                    }).ToList();
        }

        public Dictionary<string, WorkersAuthorizationReportViewModel> GetWorkersAuthorizationReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            // The list holds each worker at most once, so ToDictionary meets no duplicate key.
            return GetWorkersAuthorizationReportNew(searchCriteria).ToDictionary(r => r.WorkerId.ToString(), r => (WorkersAuthorizationReportViewModel)r);
        }

        /// <summary>
        /// The workers that are not deleted, of the contractor and on the work when given.
        /// </summary>
        public List<AuthoWorkerViewModel> GetWorkersAuthorizationReportNew(WorkersAssistanceSearchCriteria searchCriteria)
        {
            using var context = new rPlanControlContext(_configuration);
            var sc = searchCriteria;
            // With a work given, a worker counts only while it has a link row on that work that is
            // not removed; the nested Any becomes an EXISTS subquery.
            var workers = context.Workers.Where(w => !w.IsDeleted && (sc.SubContractorId == null || w.SubContractorId == sc.SubContractorId)
                && (sc.WorkerId == null || w.WorkerId == sc.WorkerId)
                && (sc.WorkId == null || context.WorkWorkers.Any(ww => ww.WorkerId == w.WorkerId && ww.WorkId == sc.WorkId && !ww.IsRemoved)))
                .OrderBy(w => w.Name).ToList();
            // The projection runs in memory after ToList, still inside the open context, because
            // Requirement.OfWorker queries once per worker. With no work, it checks the active
            // General worker types for the worker's type against copies that have no work. Missing
            // keeps the types without a valid copy, and g.First() gives each type's name once.
            return workers.Select(w => new AuthoWorkerViewModel
            {
                WorkerId = w.WorkerId,
                WorkerName = FullName(w),
                Autorizat = w.Autorizat,
                MissingDocuments = Requirement.Missing(Requirement.OfWorker(context, w, null)).Select(g => g.First().Type.Name).ToList()
            }).ToList();
        }

        /// <summary>
        /// Per work, its notes in the range.
        /// </summary>
        public Dictionary<string, NoteReportModelForList> GetNoteReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            using var context = new rPlanControlContext(_configuration);
            var sc = searchCriteria;
            // Joins on Key alone with no Type filter, so notes of any type whose key equals a work
            // id are taken.
            var notes = (from n in context.Notes
                         join w in context.Works on n.Key equals w.WorkId
                         where n.Date.Value.Date >= sc.StartDate.Date && n.Date.Value.Date <= sc.EndDate.Date && (sc.WorkId == null || w.WorkId == sc.WorkId)
                         orderby n.Date
                         select new { w.WorkId, w.Name, Note = n }).ToList();
            // Grouping in memory keeps the query's date order inside each work's list.
            return notes.GroupBy(x => x.WorkId).ToDictionary(g => g.Key.ToString(),
                g => new NoteReportModelForList { WorkName = g.First().Name, Notes = g.Select(x => x.Note).ToList() });
        }

        /// <summary>
        /// From startDate (yyyy-MM-dd) on: per planned day (yyyy-MM-dd), per worker planned that
        /// day (its name), per work (its name), the texts of that work's notes of the day.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> GenerateDailyNotesReport(string startDate)
        {
            using var context = new rPlanControlContext(_configuration);
            var first = Day(startDate);
            var planned = (from d in context.DayWorkWorkers
                           join w in context.Workers on d.WorkerId equals w.WorkerId
                           join work in context.Works on d.WorkId equals work.WorkId
                           where d.Planned && d.WorkDay.Date >= first
                           orderby d.WorkDay, w.Name, work.Name
                           select new { Day = d.WorkDay.Date, Worker = FullName(w), work.WorkId, Work = work.Name }).ToList();
            // All notes from the first day on are loaded once and matched in memory to each day
            // and work below, rather than one query per cell.
            var notes = context.Notes.Where(n => n.Date.Value.Date >= first).OrderBy(n => n.NoteId).ToList();
            // Nests three groupings over the planned rows: the day string, then the worker name,
            // then the work name. The keys are the name strings, so rows with equal names share
            // one key. A worker planned on two works that day gets two work entries, each with its
            // notes, which can be an empty list.
            return planned.GroupBy(p => p.Day).ToDictionary(day => day.Key.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                day => day.GroupBy(p => p.Worker).ToDictionary(worker => worker.Key,
                    worker => worker.GroupBy(p => p.Work).ToDictionary(work => work.Key,
                        work => notes.Where(n => n.Key == work.First().WorkId && n.Date.Value.Date == day.Key).Select(n => n.Text).ToList())));
        }

        /// <summary>
        /// Per worker, the days from st to end (yyyy-MM-dd) that it was present on work id.
        /// </summary>
        public Dictionary<int, ReportWorkerModel> GetWorkersExcelReport(string st, string end, int id)
        {
            using var context = new rPlanControlContext(_configuration);
            DateTime first = Day(st), last = Day(end);
            // Only rows with Present set count; ByOwner collapses several rows on one day into one
            // date string.
            return ByOwner((from d in context.DayWorkWorkers
                            join w in context.Workers on d.WorkerId equals w.WorkerId
                            where d.WorkId == id && d.Present && d.WorkDay.Date >= first && d.WorkDay.Date <= last
                            orderby d.WorkDay
                            select new OwnerDay(w.WorkerId, FullName(w), d.WorkDay)).ToList());
        }

        /// <summary>
        /// Per contractor, the days from st to end (yyyy-MM-dd) that it was assigned to work id.
        /// </summary>
        public Dictionary<int, ReportWorkerModel> GetContractorsExcelReport(string st, string end, int id)
        {
            using var context = new rPlanControlContext(_configuration);
            DateTime first = Day(st), last = Day(end);
            // Every contractor row of the work in the range counts, since these rows carry no
            // presence flag.
            return ByOwner((from c in context.DayWorkContractors
                            join s in context.SubContractors on c.SubContractorId equals s.SubContractorId
                            where c.WorkId == id && c.WorkDay.Date >= first && c.WorkDay.Date <= last
                            orderby c.WorkDay
                            select new OwnerDay(s.SubContractorId, s.Name, c.WorkDay)).ToList());
        }

        /// <summary>
        /// The AuthPayLog rows of contractors in the range, by contractor, of the contractor and the
        /// work when given.
        /// </summary>
        public List<ContractorAuthPayModel> GetContractorAuthToPayReport(WorkersAssistanceSearchCriteria sc)
        {
            using var context = new rPlanControlContext(_configuration);
            return (from l in context.AuthPayLogs
                    join s in context.SubContractors on l.SubContractorId equals s.SubContractorId
                    where l.Date.Date >= sc.StartDate.Date && l.Date.Date <= sc.EndDate.Date
                        && (sc.SubContractorId == null || l.SubContractorId == sc.SubContractorId) && (sc.WorkId == null || l.WorkId == sc.WorkId)
                    orderby s.Name, l.Date
                    select new ContractorAuthPayModel
                    {
                        ContractorName = s.Name,
                        WorkId = l.WorkId,
                        Date = l.Date,
                        Status = l.Status,
                        General = l.General,
                        Specific = l.Specific,
                        LastChangeBy = l.LastChangeBy
                    }).ToList();
        }

        private record OwnerDay(int Id, string Name, DateTime Day);

        private static Dictionary<int, ReportWorkerModel> ByOwner(List<OwnerDay> days)
        {
            // Example: owner 7 with two rows on one day and one row on a later day gets two
            // strings in Days, in the query's day order, and Name from its first row.
            return days.GroupBy(d => d.Id).ToDictionary(g => g.Key,
                g => new ReportWorkerModel { Name = g.First().Name, Days = g.Select(d => d.Day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)).Distinct().ToList() });
        }

        private static DateTime Day(string date)
        {
            // Any other layout, such as one with a time part, throws FormatException; null throws
            // ArgumentNullException.
            return DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
