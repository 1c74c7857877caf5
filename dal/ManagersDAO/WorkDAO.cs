using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    public class WorkDAO : BaseDAO
    {
        public WorkDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<Work> GetAllWorks(bool? pending, bool onlyHavePlan)
        {
            throw new NotImplementedException();
        }

        public Work GetWorkById(int id)
        {
            throw new NotImplementedException();
        }

        public bool SaveWork(Work work)
        {
            throw new NotImplementedException();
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
            throw new NotImplementedException();
        }

        public bool WorkWorkerExist(int id)
        {
            throw new NotImplementedException();
        }

        public bool SaveWorkContractor(WorkContractor wc)
        {
            throw new NotImplementedException();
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

        public void DeleteEmptyWork()
        {
            throw new NotImplementedException();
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

        public List<Work> ListWorkByContractor(int contractorId, bool isUserContractor)
        {
            throw new NotImplementedException();
        }

        public WorkContractor GetWorkByContractor(int contractorId, int workId, bool isUserContractor)
        {
            throw new NotImplementedException();
        }

        public string GetContractorsForWork(int workId)
        {
            throw new NotImplementedException();
        }

        public bool WorkToExecution(int workId, DateTime? exp)
        {
            throw new NotImplementedException();
        }

        public bool WorkToStatus(int workId, int status)
        {
            throw new NotImplementedException();
        }

        public bool DeleteWorkContractor(int workId, int contractorId, bool eliminate)
        {
            throw new NotImplementedException();
        }

        public bool DeleteDayPlan(int workId, DateTime planDate)
        {
            throw new NotImplementedException();
        }

        public bool HasPlan(Work w, DateTime d)
        {
            throw new NotImplementedException();
        }

        public bool IsInitialWokAssignment(int workId, int contractorId)
        {
            throw new NotImplementedException();
        }

        public Plan GetPlanById(int planId)
        {
            throw new NotImplementedException();
        }
    }
}
