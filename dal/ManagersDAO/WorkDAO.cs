using System.Globalization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.enums;

namespace rPlanControl.dal.ManagersDAO
{
    public class WorkDAO : BaseDAO
    {
        public WorkDAO(IConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// pending true: the works still pending; false: the others; null: all. onlyHavePlan true
        /// leaves out the works that have no plan.
        /// </summary>
        public List<Work> GetAllWorks(bool? pending, bool onlyHavePlan)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Works
                .Where(w => pending == null || (w.Status == WorkStatus.Pending) == pending)
                .Where(w => !onlyHavePlan || context.Plans.Any(p => p.WorkId == w.WorkId))
                .OrderBy(w => w.Name).ToList();
        }

        public Work GetWorkById(int id)
        {
            return Find<Work>(id);
        }

        public bool SaveWork(Work work)
        {
            return Save(work, work.WorkId);
        }

        public bool SaveWorkPlan(Plan plan)
        {
            return Save(plan, plan.PlanId);
        }

        /// <summary>
        /// Plans plan.WorkId on that date, and stores the text as the note of key WorkId and type
        /// typeid of that date.
        /// </summary>
        public bool SaveWorkPlanDay(Plan plan, string note, int typeid, DateTime date)
        {
            using var context = new rPlanControlContext(_configuration);
            if (!context.DayPlans.Any(p => p.WorkId == plan.WorkId && p.PlanDate.Date == date.Date))
                context.DayPlans.Add(new DayPlan { WorkId = plan.WorkId, PlanDate = date.Date });
            var dayNote = context.Notes.FirstOrDefault(n => n.Key == plan.WorkId && n.Type == typeid && n.Date.Value.Date == date.Date);
            if (dayNote == null)
                context.Notes.Add(dayNote = new Note { Key = plan.WorkId, Type = typeid, Date = date.Date });
            dayNote.Text = note;
            return context.SaveChanges() > 0;
        }

        public bool DeleteWork(int id)
        {
            return Delete<Work>(id) > 0;
        }

        /// <summary>
        /// True when the work has workers.
        /// </summary>
        public bool WorkWorkerExist(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkWorkers.Any(ww => ww.WorkId == id);
        }

        public bool SaveWorkContractor(WorkContractor wc)
        {
            return Save(wc, wc.WorkContractorId);
        }

        /// <summary>
        /// onlyHavePlan true leaves out the plans that have no day planned.
        /// </summary>
        public List<Plan> GetAllPlans(bool onlyHavePlan)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Plans
                .Where(p => !onlyHavePlan || context.DayPlans.Any(d => d.WorkId == p.WorkId && d.PlanDate >= p.StartDate && d.PlanDate <= p.EndDate))
                .OrderBy(p => p.StartDate).ToList();
        }

        /// <summary>
        /// onlyHavePlan true leaves out the days that no plan of their work covers.
        /// </summary>
        public List<DayPlan> GetAllDayPlans(bool onlyHavePlan)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DayPlans
                .Where(d => !onlyHavePlan || context.Plans.Any(p => p.WorkId == d.WorkId && d.PlanDate >= p.StartDate && d.PlanDate <= p.EndDate))
                .OrderBy(d => d.PlanDate).ToList();
        }

        /// <summary>
        /// True when the work already has days planned from start to end.
        /// </summary>
        public bool CheckDatePlan(int workId, DateTime start, DateTime end)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DayPlans.Any(d => d.WorkId == workId && d.PlanDate.Date >= start.Date && d.PlanDate.Date <= end.Date);
        }

        public bool PlanDelete(int id)
        {
            return Delete<Plan>(id) > 0;
        }

        /// <summary>
        /// The plans that cover that day.
        /// </summary>
        public List<Plan> GetAllDayPlans(DateTime date)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Plans.Where(p => p.StartDate.Date <= date.Date && p.EndDate.Date >= date.Date).ToList();
        }

        public List<DayWorkContractor> GetAllDayPlansContractors()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DayWorkContractors.OrderBy(c => c.WorkDay).ToList();
        }

        /// <summary>
        /// Returns the row's id.
        /// </summary>
        public int SaveDayWorkWorker(DayWorkWorker dww)
        {
            Save(dww, dww.DayWorkWorkerId);
            return dww.DayWorkWorkerId;
        }

        /// <summary>
        /// Adds the worker to the work on that day unless it is there already; returns the row's
        /// id.
        /// </summary>
        public int AddDayWorkWorker(DayWorkWorker dww)
        {
            using var context = new rPlanControlContext(_configuration);
            var id = context.DayWorkWorkers
                .Where(d => d.WorkerId == dww.WorkerId && d.WorkId == dww.WorkId && d.WorkDay.Date == dww.WorkDay.Date)
                .Select(d => d.DayWorkWorkerId).FirstOrDefault();
            return id != 0 ? id : SaveDayWorkWorker(dww);
        }

        /// <summary>
        /// The ids of the contractors assigned to the work on that day.
        /// </summary>
        public List<int> GetContractorsForWorkDay(int workId, DateTime workDay)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DayWorkContractors.Where(c => c.WorkId == workId && c.WorkDay.Date == workDay.Date)
                .Select(c => c.SubContractorId).ToList();
        }

        public bool SaveDayWorkContractor(DayWorkContractor dwc)
        {
            return Save(dwc, dwc.DayWorkContractorId);
        }

        /// <summary>
        /// Drops the works that were created and left without a name.
        /// </summary>
        public void DeleteEmptyWork()
        {
            using var context = new rPlanControlContext(_configuration);
            context.Works.Where(w => w.Name == null || w.Name == "").ExecuteDelete();
        }

        /// <summary>
        /// Removes the contractor's row and its workers' rows on that day and work; returns the
        /// rows deleted.
        /// </summary>
        public int DeleteDayWorkContractors(DayWorkContractor dwc)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DayWorkWorkers
                    .Where(d => d.WorkId == dwc.WorkId && d.WorkDay.Date == dwc.WorkDay.Date
                        && context.Workers.Any(w => w.WorkerId == d.WorkerId && w.SubContractorId == dwc.SubContractorId))
                    .ExecuteDelete()
                + context.DayWorkContractors
                    .Where(c => c.WorkId == dwc.WorkId && c.SubContractorId == dwc.SubContractorId && c.WorkDay.Date == dwc.WorkDay.Date)
                    .ExecuteDelete();
        }

        /// <summary>
        /// The works with a day planned in the week, Monday to Sunday, of d.
        /// </summary>
        public List<Work> GetAllWeekPlans(DateTime d)
        {
            return GetAllWeekPlans(d, 0);
        }

        /// <summary>
        /// The works with a day planned in the week of d on which contractor contractorId, when
        /// above 0, is planned that week.
        /// </summary>
        public List<Work> GetAllWeekPlans(DateTime d, int contractorId)
        {
            using var context = new rPlanControlContext(_configuration);
            var monday = d.Date.AddDays(-(((int)d.DayOfWeek + 6) % 7));
            var nextMonday = monday.AddDays(7);
            return context.Works
                .Where(w => context.DayPlans.Any(p => p.WorkId == w.WorkId && p.PlanDate >= monday && p.PlanDate < nextMonday))
                .Where(w => contractorId <= 0 || context.DayWorkContractors.Any(c => c.WorkId == w.WorkId && c.SubContractorId == contractorId && c.WorkDay >= monday && c.WorkDay < nextMonday))
                .OrderBy(w => w.Name).ToList();
        }

        public int DeleteDayWorkContractor(DayWorkContractor dwc)
        {
            return Delete<DayWorkContractor>(dwc.DayWorkContractorId);
        }

        /// <summary>
        /// True when the range may be planned: start is not after end and no plan of the work
        /// overlaps it.
        /// </summary>
        public bool CheckValidity(DateTime start, DateTime end, int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return start.Date <= end.Date
                && !context.Plans.Any(p => p.WorkId == workId && p.StartDate.Date <= end.Date && p.EndDate.Date >= start.Date);
        }

        public bool IsDayPlannedForWork(DateTime d, int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DayPlans.Any(p => p.WorkId == workId && p.PlanDate.Date == d.Date);
        }

        /// <summary>
        /// Saves the day plan; addContractors also assigns every active contractor of the work to
        /// that day, those already assigned aside.
        /// </summary>
        public bool SaveDayPlan(DayPlan dayPlan, bool addContractors)
        {
            using var context = new rPlanControlContext(_configuration);
            Stage(context, dayPlan, dayPlan.DayPlanId);
            if (addContractors)
            {
                var contractorIds = context.WorkContractors
                    .Where(wc => wc.WorkId == dayPlan.WorkId && wc.IsActive && !context.DayWorkContractors.Any(c =>
                        c.WorkId == dayPlan.WorkId && c.SubContractorId == wc.SubContractorId && c.WorkDay.Date == dayPlan.PlanDate.Date))
                    .Select(wc => wc.SubContractorId).ToList();
                foreach (var contractorId in contractorIds)
                    context.Add(new DayWorkContractor { WorkId = dayPlan.WorkId, SubContractorId = contractorId, WorkDay = dayPlan.PlanDate });
            }
            return context.SaveChanges() > 0;
        }

        public List<SubContractor> GetAssignedContractorsForWorkDay(int workId, DateTime workDay)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.Where(s => context.DayWorkContractors
                .Any(c => c.SubContractorId == s.SubContractorId && c.WorkId == workId && c.WorkDay.Date == workDay.Date)).ToList();
        }

        /// <summary>
        /// Sets Planned on the DayWorkWorker row of that id.
        /// </summary>
        public bool SaveDayPlanWorkWorker(int dwpid, bool planned)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DayWorkWorkers.Where(d => d.DayWorkWorkerId == dwpid)
                .ExecuteUpdate(s => s.SetProperty(d => d.Planned, planned)) > 0;
        }

        /// <summary>
        /// dwpid 0 creates the row of the work-worker on plandate (yyyy-MM-dd), of the worker given
        /// or else of the work-worker's; any other dwpid sets Planned on that row.
        /// </summary>
        public bool SaveDayPlanWorkWorkerFix(int dwpid, bool planned, int workid, int workworkerid, string plandate, int worker)
        {
            if (dwpid != 0)
                return SaveDayPlanWorkWorker(dwpid, planned);
            using var context = new rPlanControlContext(_configuration);
            context.DayWorkWorkers.Add(new DayWorkWorker
            {
                WorkId = workid,
                WorkWorkerId = workworkerid,
                WorkerId = worker != 0 ? worker : context.WorkWorkers.Where(w => w.WorkWorkerId == workworkerid).Select(w => w.WorkerId).First(),
                WorkDay = DateTime.ParseExact(plandate, "yyyy-MM-dd", CultureInfo.InvariantCulture),
                Planned = planned
            });
            return context.SaveChanges() > 0;
        }

        /// <summary>
        /// The works of the contractor; with isUserContractor, contractorId is a user's id and the
        /// contractor is that user's.
        /// </summary>
        public List<Work> ListWorkByContractor(int contractorId, bool isUserContractor)
        {
            using var context = new rPlanControlContext(_configuration);
            var id = ContractorId(context, contractorId, isUserContractor);
            return context.Works.Where(w => context.WorkContractors.Any(wc => wc.WorkId == w.WorkId && wc.SubContractorId == id))
                .OrderBy(w => w.Name).ToList();
        }

        /// <summary>
        /// The contractor's link on that work, or null; contractorId as in ListWorkByContractor.
        /// </summary>
        public WorkContractor GetWorkByContractor(int contractorId, int workId, bool isUserContractor)
        {
            using var context = new rPlanControlContext(_configuration);
            var id = ContractorId(context, contractorId, isUserContractor);
            return context.WorkContractors.FirstOrDefault(wc => wc.WorkId == workId && wc.SubContractorId == id);
        }

        /// <summary>
        /// The names of the work's active contractors, comma-separated.
        /// </summary>
        public string GetContractorsForWork(int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            var names = from wc in context.WorkContractors
                        join s in context.SubContractors on wc.SubContractorId equals s.SubContractorId
                        where wc.WorkId == workId && wc.IsActive
                        orderby s.Name
                        select s.Name;
            return string.Join(", ", names);
        }

        /// <summary>
        /// Puts the work into execution from exp, or from today when exp is null.
        /// </summary>
        public bool WorkToExecution(int workId, DateTime? exp)
        {
            using var context = new rPlanControlContext(_configuration);
            var date = exp ?? DateTime.Today;
            return context.Works.Where(w => w.WorkId == workId)
                .ExecuteUpdate(s => s.SetProperty(w => w.Status, WorkStatus.Execution).SetProperty(w => w.ExecutionDate, date)) > 0;
        }

        /// <summary>
        /// Sets the work's status to the WorkStatus of that code.
        /// </summary>
        public bool WorkToStatus(int workId, int status)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Works.Where(w => w.WorkId == workId)
                .ExecuteUpdate(s => s.SetProperty(w => w.Status, (WorkStatus)status)) > 0;
        }

        /// <summary>
        /// eliminate true deletes the contractor's link on the work; false makes it inactive.
        /// </summary>
        public bool DeleteWorkContractor(int workId, int contractorId, bool eliminate)
        {
            using var context = new rPlanControlContext(_configuration);
            var links = context.WorkContractors.Where(wc => wc.WorkId == workId && wc.SubContractorId == contractorId);
            return (eliminate ? links.ExecuteDelete() : links.ExecuteUpdate(s => s.SetProperty(wc => wc.IsActive, false))) > 0;
        }

        /// <summary>
        /// Removes the work's day plan on that date with that day's contractor and worker rows of
        /// the work.
        /// </summary>
        public bool DeleteDayPlan(int workId, DateTime planDate)
        {
            using var context = new rPlanControlContext(_configuration);
            context.DayWorkWorkers.Where(d => d.WorkId == workId && d.WorkDay.Date == planDate.Date).ExecuteDelete();
            context.DayWorkContractors.Where(c => c.WorkId == workId && c.WorkDay.Date == planDate.Date).ExecuteDelete();
            return context.DayPlans.Where(p => p.WorkId == workId && p.PlanDate.Date == planDate.Date).ExecuteDelete() > 0;
        }

        /// <summary>
        /// True when a plan of the work covers that day.
        /// </summary>
        public bool HasPlan(Work w, DateTime d)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Plans.Any(p => p.WorkId == w.WorkId && p.StartDate.Date <= d.Date && p.EndDate.Date >= d.Date);
        }

        /// <summary>
        /// True when the contractor's link on that work is at the top of the work's hierarchy.
        /// </summary>
        public bool IsInitialWokAssignment(int workId, int contractorId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkContractors.Any(wc => wc.WorkId == workId && wc.SubContractorId == contractorId && wc.ParentId == null);
        }

        public Plan GetPlanById(int planId)
        {
            return Find<Plan>(planId);
        }

        private static int? ContractorId(rPlanControlContext context, int contractorId, bool isUserContractor)
        {
            return isUserContractor ? context.Users.Where(u => u.UserId == contractorId).Select(u => u.SubContractorId).FirstOrDefault() : contractorId;
        }
    }
}
