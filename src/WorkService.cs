/*
 * Forwards work, plan, day-plan and contractor operations from callers to one WorkDAO, acting as a
 * thin layer over data access. The constructor builds the DAO from the configuration held by
 * BaseService, and each public method then calls the DAO method of the same name and returns its
 * result unchanged. GetAllWorks, which fixes one argument, and GetAllWeekPlans, which chooses
 * between two DAO overloads, are the only methods that change how the DAO is called. Most methods
 * wrap the call in try/catch and rethrow, so DAO exceptions still reach the caller, while
 * DeleteEmptyWork discards any error.
 */
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.ManagersDAO;
using rPlanControl.dal.enums;

namespace rPlanControl.bll
{
    public class WorkService : BaseService
    {
        /// <summary>
        /// Created once in the constructor and shared by every method; being readonly, it is never
        /// replaced during the service's lifetime.
        /// </summary>
        private readonly WorkDAO workDAO;
        /// <summary>
        /// base(configuration) runs before this body, so the _configuration inherited from
        /// BaseService can be read here to build the DAO.
        /// </summary>
        public WorkService(IConfiguration configuration) : base(configuration)
        {
            this.workDAO = new WorkDAO(this._configuration);
        }

        /// <summary>
        /// pending is passed through as given, so the default null reaches the DAO as null rather
        /// than being turned into true or false.
        /// </summary>
        public List<Work> GetAllWorks(bool? pending = null)
        {
            try
            {
                // The second argument is always false, so callers of this service cannot choose
                // the other value for that DAO parameter.
                return this.workDAO.GetAllWorks(pending, false);
            }
            catch (Exception)
            {

                // A bare throw rethrows the same exception with its original stack trace, so this
                // catch block changes nothing the caller sees.
                throw;
            }
        }

        public Work GetWorkById(int id)
        {
            try
            {
                return this.workDAO.GetWorkById(id);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// The DAO's boolean result is returned unchanged, and any exception it raises still
        /// propagates to the caller.
        /// </summary>
        public bool SaveWork(Work work)
        {
            try
            {
                return this.workDAO.SaveWork(work);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool SaveWorkPlan(Plan plan)
        {
            try
            {
                return this.workDAO.SaveWorkPlan(plan);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// note, typeid and date are forwarded with plan without any checks, so a default DateTime
        /// or a zero typeid reaches the DAO as is.
        /// </summary>
        public bool SaveWorkPlanDay(Plan plan, string note, int typeid, DateTime date)
        {
            try
            {
                return this.workDAO.SaveWorkPlanDay(plan, note, typeid, date);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DeleteWork(int id)
        {
            try
            {
                return this.workDAO.DeleteWork(id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool WorkWorkerExist(int Id)
        {
            try
            {
                return this.workDAO.WorkWorkerExist(Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool SaveWorkContractor(WorkContractor wc)
        {
            try
            {
                return this.workDAO.SaveWorkContractor(wc);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// onlyHavePlan defaults to false and is forwarded unchanged; any filtering it controls
        /// happens inside WorkDAO.
        /// </summary>
        public List<Plan> GetAllPlans(bool onlyHavePlan = false)
        {
            try
            {
                return this.workDAO.GetAllPlans(onlyHavePlan);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Calling GetAllDayPlans() with no argument binds to this overload, since the DateTime
        /// overload has no default, and yields DayPlan items.
        /// </summary>
        public List<DayPlan> GetAllDayPlans(bool onlyHavePlan = false)
        {
            try
            {
                return this.workDAO.GetAllDayPlans(onlyHavePlan);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// This method and PlanDelete have no try/catch, which makes no difference to callers
        /// because the wrapped methods here only rethrow.
        /// </summary>
        public bool CheckDatePlan(int workId, DateTime start, DateTime end)
        {
            return this.workDAO.CheckDatePlan(workId, start, end);
        }
        public bool PlanDelete(int Id)
        {
            return this.workDAO.PlanDelete(Id);
        }

        /// <summary>
        /// Shares its name with the bool overload but returns Plan items for one date; overload
        /// resolution picks it whenever a DateTime is passed.
        /// </summary>
        public List<Plan> GetAllDayPlans(DateTime date)
        {
            try
            {
                return this.workDAO.GetAllDayPlans(date);
            }
            catch (Exception)
            {

                throw;
            }

        }

        public List<DayWorkContractor> GetAllDayPlansContractors()
        {
            try
            {
                return this.workDAO.GetAllDayPlansContractors();
            }
            catch (Exception)
            {

                throw;
            }
        }

        public int SaveDayWorkWorker(DayWorkWorker dww)
        {
            try
            {
                return this.workDAO.SaveDayWorkWorker(dww);
            }
            catch (Exception)
            {

                throw;
            }


        }
        public int AddDayWorkWorker(DayWorkWorker dww)
        {
            try
            {
                return this.workDAO.AddDayWorkWorker(dww);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public List<int> GetContractorsForWorkDay(int workid, DateTime workday)
        {
            try
            {
                return this.workDAO.GetContractorsForWorkDay(workid, workday);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool SaveDayWorkContractor(DayWorkContractor dww)
        {
            try
            {
                return this.workDAO.SaveDayWorkContractor(dww);
            }
            catch (Exception)
            {

                throw;
            }
        }


        /// <summary>
        /// Any exception from the DAO is caught and discarded, and the method returns nothing, so a
        /// caller cannot tell whether the deletion succeeded.
        /// </summary>
        public void DeleteEmptyWork()
        {
            try
            {
                this.workDAO.DeleteEmptyWork();
            }
            catch (Exception)
            {
            }
        }

        public int DeleteDayWorkContractors(DayWorkContractor dww)
        {
            try
            {
                return this.workDAO.DeleteDayWorkContractors(dww);
            }
            catch (Exception ex)
            {

                throw ex;
            }


        }
        /// <summary>
        /// a selects the DAO overload: a positive value such as 3 calls GetAllWeekPlans(d, 3),
        /// while the default 0 or any negative value calls GetAllWeekPlans(d).
        /// </summary>
        public List<Work> GetAllWeekPlans(DateTime d, int a = 0)
        {
            try
            {
                if (a > 0)
                {
                    return this.workDAO.GetAllWeekPlans(d, a);
                }
                return this.workDAO.GetAllWeekPlans(d);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Calls the singular DAO method, unlike DeleteDayWorkContractors above, which calls the
        /// plural one; both return the DAO's int unchanged.
        /// </summary>
        public int DeleteDayWorkContractor(DayWorkContractor dww)

        {
            try
            {
                return this.workDAO.DeleteDayWorkContractor(dww);
            }
            catch (Exception ex)
            {

                throw ex;
            }




        }

        public bool CheckValidity(DateTime start, DateTime end, int workId)
        {
            try
            {
                return this.workDAO.CheckValidity(start, end, workId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool IsDayPlannedForWork(DateTime d, int workId)
        {
            try
            {
                return this.workDAO.IsDayPlannedForWork(d, workId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// addContractors defaults to true and is forwarded unchanged, so leaving it out is the
        /// same as passing true.
        /// </summary>
        public bool SaveDayPlan(DayPlan dayPlan, bool addContractors = true)  
        {
            try
            {
                return this.workDAO.SaveDayPlan(dayPlan, addContractors);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        public List<SubContractor> GetAssignedContractorsForWorkDay(int workid, DateTime workday)
        {
            try
            {
                return this.workDAO.GetAssignedContractorsForWorkDay(workid, workday);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public bool SaveDayPlanWorkWorker(int dwpid, bool planned)

        {
            try
            {
                return this.workDAO.SaveDayPlanWorkWorker(dwpid, planned);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// plandate stays a string and reaches the DAO unparsed; worker defaults to 0 when omitted
        /// and is forwarded as 0.
        /// </summary>
        public bool SaveDayPlanWorkWorkerFix(int dwpid, bool planned, int workid, int workworkerid, string plandate, int worker = 0)
        {
            try
            {
                return this.workDAO.SaveDayPlanWorkWorkerFix(dwpid, planned, workid, workworkerid, plandate, worker);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// isUserContractor defaults to false here and in GetWorkByContractor, and both methods
        /// forward it unchanged.
        /// </summary>
        public List<Work> ListWorkByContractor(int contractorId, bool isUserContractor = false)
        {
            try
            {
                return this.workDAO.ListWorkByContractor(contractorId, isUserContractor);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public WorkContractor GetWorkByContractor(int contractorId, int workid, bool isUserContractor = false)
        {
            try
            {
                return this.workDAO.GetWorkByContractor(contractorId, workid, isUserContractor);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public string GetContractorsForWork(int workId)
        {
            try
            {
                return this.workDAO.GetContractorsForWork(workId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// exp defaults to null and is forwarded as null, so the DAO decides what a missing date
        /// means.
        /// </summary>
        public bool WorkToExecution(int workid, DateTime? exp = null)
        {
            try
            {
                return this.workDAO.WorkToExecution(workid, exp);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// status defaults to Pending when the caller gives none.
        /// </summary>
        public bool WorkToStatus(int workid, int status = (int)WorkStatus.Pending)
        {
            try
            {
                return this.workDAO.WorkToStatus(workid, status);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// eliminate defaults to true, so a call that gives only the two ids forwards true.
        /// </summary>
        public bool DeleteWorkContractor(int workId, int contractorId, bool eliminate = true)
        {
            try
            {
                return this.workDAO.DeleteWorkContractor(workId, contractorId, eliminate);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool DeleteDayPlan(int workId, DateTime planDate)
        {
            try
            {
                return this.workDAO.DeleteDayPlan(workId, planDate);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// The whole Work object is forwarded rather than its id, and a null w reaches the DAO
        /// unchanged.
        /// </summary>
        public bool HasPlan(Work w, DateTime d)
        {
            try
            {
                return this.workDAO.HasPlan(w, d);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool IsInitialWokAssignment(int workId, int contractorId)
        {
            try
            {
                return this.workDAO.IsInitialWokAssignment(workId, contractorId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// planId is not checked here; zero or negative ids go straight to the DAO.
        /// </summary>
        public Plan GetPlanById(int planId)
        {
            try
            {
                return this.workDAO.GetPlanById(planId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
