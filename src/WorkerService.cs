/*
 * Manages workers, their links to works and subcontractors, photos, categories and NIF checks,
 * mostly by passing each call to a WorkerDAO. Two methods combine steps. WorkerReAssign marks
 * every worker sharing the given Dninumber as deleted, saves the given worker, then reads back the
 * active one for that number. WorkerDelete removes a worker's documents through a DocumentDAO only
 * after the worker delete returns a value above zero. Both DAOs are created in the constructor and
 * shared by all calls on the instance, and every method lets DAO exceptions reach the caller.
 */
using rPlanControl.dal.ManagersDAO;
using rPlanControl.dal.Models;
using rPlanControl.dal.enums;
using Microsoft.AspNetCore.Http;
using rPlanControl.dal.Entities;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace rPlanControl.bll
{
    public class WorkerService : BaseService
    {
        private readonly WorkerDAO workerDAO;
        /// <summary>
        /// Used only by WorkerDelete, to remove the documents of a worker that was deleted.
        /// </summary>
        private readonly DocumentDAO documentDAO;

        public WorkerService(IConfiguration configuration) : base(configuration)
        {
            workerDAO = new WorkerDAO(_configuration);
            documentDAO = new DocumentDAO(_configuration);
        }

        /// <summary>
        /// Any exception is passed on, so a failed lookup does not read as "no workers available".
        /// </summary>
        public bool IsWorkersAvailableForSubContractor(int subContractorId)
        {
            try
            {
                return workerDAO.IsWorkersAvailableForSubContractor(subContractorId);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public List<Worker> GetWorkersBySubContractorId(int Id, bool withDeleted = true)
        {
            try
            {
                // withDeleted is true when omitted, and both arguments reach the DAO unchanged.
                return workerDAO.GetWorkersBySubContractorId(Id,withDeleted);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<Worker> GetWorkersBySubContractorWorkerId(int subContrId, int workerId, bool withDeleted = true)
        {
            try
            {
                return workerDAO.GetWorkersBySubContractorWorkerId(subContrId, workerId, withDeleted);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool WorkerEdit(Worker worker)
        {
            try
            {
                // Edits go through the DAO's SaveWorker, the same call WorkerReAssign uses for
                // both the old and the new records.
                return workerDAO.SaveWorker(worker);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public Worker WorkerReAssign(Worker worker)
        {
            // Fetches every worker that shares the Dninumber; a null list skips straight to saving
            // the given worker, and an empty list does the same through the empty loop.
            List<Worker> list = workerDAO.getWorkersByNif(worker.Dninumber);
            if (list != null)
            {
                foreach (Worker w in list)
                {
                    // Each match is flagged as deleted and saved one at a time with the SaveWorker
                    // results ignored, so an exception partway through leaves the earlier matches
                    // already saved as deleted.
                    w.IsDeleted = true;
                    workerDAO.SaveWorker(w);
                }
            }
            // The new record is saved after the loop, so the older records are already marked
            // deleted when it is written.
            workerDAO.SaveWorker(worker);

            // Reads the worker back from the DAO instead of returning the argument, so the caller
            // gets the stored record for that Dninumber.
            return workerDAO.getActiveWorkerByNif(worker.Dninumber);
        }
        public void WorkerDelete(int Id)
        {
            try
            {
                // Documents are removed only when WorkerDelete returns a value above zero, so an
                // id that yields 0 leaves its documents untouched.
                if (workerDAO.WorkerDelete(Id) > 0) 
                {
                    //Removes all worker documents when the worker is removed.
                    documentDAO.RemoveWorkerDocuments(Id);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Worker GetWorkerById(int Id)
        {
            try
            {
                return workerDAO.GetWorkerById(Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<WorkerFilterVM> GetAllByFilterId(int WorkId, int Sub)
        {
            try
            {
                return workerDAO.GetAllByFilterId(WorkId, Sub);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public void ChangeAutorizats(int Id, int Status)
        {
            try
            {
                // Status goes through as an int, and since nothing is returned, only an exception
                // signals a failure.
                workerDAO.ChangeAutorizats(Id, Status);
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
                return workerDAO.WorkWorkerExist(Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool SaveWorkWorker(WorkWorker w)
        {
            try
            {
                return workerDAO.SaveWorkWorker(w);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int JoinTerminateWorker(int workerId, int workId, int change)
        {
            try
            {
                // All three ints go through unchanged, and the DAO's int result is returned as is.
                return workerDAO.JoinTerminateWorker(workerId, workId, change);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<WorkWorker> GetWorkersBySubContractorAndWorkId(int c, int w, bool NotRemovedOnly = false)
        {
            try
            {
                // NotRemovedOnly is false when omitted, and all three arguments pass through
                // unchanged.
                return workerDAO.GetWorkersBySubContractorAndWorkId(c, w, NotRemovedOnly);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<Worker> GetFreeWorkersBySubContractorId(int c, int w)
        {
            try
            {
                // Passes to the DAO's GetFreeWorkersBySubContractorAndWorkId, so the second
                // argument takes part in the lookup even though this method's name mentions only
                // the subcontractor.
                return workerDAO.GetFreeWorkersBySubContractorAndWorkId(c, w);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        public bool DeleteWorkWorker(int WorkerId, int WorkId)
        {
            try
            {
                // Deletes the WorkWorker entry for the pair of worker id and work id, while
                // WorkerDelete above deals with the worker itself.
                return workerDAO.DeleteWorkWorker(WorkerId, WorkId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool SaveWorkWorkerCatergory(WorkWorker w)
        {
            try
            {
                return workerDAO.SaveWorkWorkerCatergory(w);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool WorkerFotoSave(Worker worker)
        {
            try
            {
                return workerDAO.WorkerFotoSave(worker);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool WorkerPhotoDelete(int Id, string type)
        {
            try
            {
                // The type string is passed through, and the DAO decides which photo it selects.
                return workerDAO.WorkerPhotoDelete(Id, type);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<DayWorkWorker> GetDayWorkWorker(int wid, DateTime date)
        {
            try
            {
                return workerDAO.GetDayWorkWorker(wid, date);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool CheckAvailable(int WorkerId, int WorkId, DateTime date) 
        {
            // Has no try/catch, which makes no difference to callers because the other methods
            // rethrow anyway.
            return workerDAO.CheckAvailable(WorkerId, WorkId, date);
        }

        public bool WorkerCategory(int WorkId, int WorkerId, string CategoryId) 
        {
            try
            {
                // The category id is passed as a string, while the work and worker ids are ints.
                return workerDAO.WorkerCategory(WorkId, WorkerId, CategoryId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<WorkWorker> GetWorkersBySubContractorAndWorkIdForPlan(int c, int w)
        {
            try
            {
                return workerDAO.GetWorkersBySubContractorAndWorkIdForPlan(c, w);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool CheckNifExist(string Dni)
        {
            try
            {
                // Returns only a bool, while CheckNifExistSubc below returns the matching
                // SubContractor for the same kind of input.
                return workerDAO.CheckNifExist(Dni);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public SubContractor CheckNifExistSubc(string Dni)
        {
            try
            {
                return workerDAO.CheckNifExistSubc(Dni);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<Worker> GetAllWorkers()
        {
            try
            {
                return workerDAO.GetAllWorkers();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int GetSubcontractorIdOfWorker(int workerId)
        {
            try
            {
                // The bare throw here keeps the DAO's original stack trace.
                return workerDAO.GetSubcontractorIdOfWorker(workerId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region "GESTION WORKER DAY ASSINMENTS"

        /// <summary>
        /// Any exception is passed on, so callers never go on with an id of 0 from a failure.
        /// </summary>
        public int GetWorkerIdByWorkWorker(int workWorkerId)
        {
            try
            {
                return workerDAO.GetWorkerIdByWorkWorker(workWorkerId);
            }
            catch(Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
