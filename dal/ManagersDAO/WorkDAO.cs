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
            throw new NotImplementedException();
        }

        public bool SaveWorkPlanDay(Plan plan, string note, int typeid, DateTime date)
        {
            throw new NotImplementedException();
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

        public List<Plan> GetAllPlans(bool onlyHavePlan)
        {
            throw new NotImplementedException();
        }

        public List<DayPlan> GetAllDayPlans(bool onlyHavePlan)
        {
            throw new NotImplementedException();
        }

        public bool CheckDatePlan(int workId, DateTime start, DateTime end)
        {
            throw new NotImplementedException();
        }

        public bool PlanDelete(int id)
        {
            throw new NotImplementedException();
        }

        public List<Plan> GetAllDayPlans(DateTime date)
        {
            throw new NotImplementedException();
        }

        public List<DayWorkContractor> GetAllDayPlansContractors()
        {
            throw new NotImplementedException();
        }

        public int SaveDayWorkWorker(DayWorkWorker dww)
        {
            throw new NotImplementedException();
        }

        public int AddDayWorkWorker(DayWorkWorker dww)
        {
            throw new NotImplementedException();
        }

        public List<int> GetContractorsForWorkDay(int workId, DateTime workDay)
        {
            throw new NotImplementedException();
        }

        public bool SaveDayWorkContractor(DayWorkContractor dwc)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Drops the works that were created and left without a name.
        /// </summary>
        public void DeleteEmptyWork()
        {
            using var context = new rPlanControlContext(_configuration);
            context.Works.Where(w => w.Name == null || w.Name == "").ExecuteDelete();
        }

        public int DeleteDayWorkContractors(DayWorkContractor dwc)
        {
            throw new NotImplementedException();
        }

        public List<Work> GetAllWeekPlans(DateTime d)
        {
            throw new NotImplementedException();
        }

        public List<Work> GetAllWeekPlans(DateTime d, int a)
        {
            throw new NotImplementedException();
        }

        public int DeleteDayWorkContractor(DayWorkContractor dwc)
        {
            throw new NotImplementedException();
        }

        public bool CheckValidity(DateTime start, DateTime end, int workId)
        {
            throw new NotImplementedException();
        }

        public bool IsDayPlannedForWork(DateTime d, int workId)
        {
            throw new NotImplementedException();
        }

        public bool SaveDayPlan(DayPlan dayPlan, bool addContractors)
        {
            throw new NotImplementedException();
        }

        public List<SubContractor> GetAssignedContractorsForWorkDay(int workId, DateTime workDay)
        {
            throw new NotImplementedException();
        }

        public bool SaveDayPlanWorkWorker(int dwpid, bool planned)
        {
            throw new NotImplementedException();
        }

        public bool SaveDayPlanWorkWorkerFix(int dwpid, bool planned, int workid, int workworkerid, string plandate, int worker)
        {
            throw new NotImplementedException();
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

        public bool DeleteDayPlan(int workId, DateTime planDate)
        {
            throw new NotImplementedException();
        }

        public bool HasPlan(Work w, DateTime d)
        {
            throw new NotImplementedException();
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
            throw new NotImplementedException();
        }

        private static int? ContractorId(rPlanControlContext context, int contractorId, bool isUserContractor)
        {
            return isUserContractor ? context.Users.Where(u => u.UserId == contractorId).Select(u => u.SubContractorId).FirstOrDefault() : contractorId;
        }
    }
}
