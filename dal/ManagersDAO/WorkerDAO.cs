using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    public class WorkerDAO : BaseDAO
    {
        public WorkerDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public bool IsWorkersAvailableForSubContractor(int subContractorId)
        {
            throw new NotImplementedException();
        }

        public List<Worker> GetWorkersBySubContractorId(int id, bool withDeleted)
        {
            throw new NotImplementedException();
        }

        public List<Worker> GetWorkersBySubContractorWorkerId(int subContrId, int workerId, bool withDeleted)
        {
            throw new NotImplementedException();
        }

        public bool SaveWorker(Worker worker)
        {
            throw new NotImplementedException();
        }

        public List<Worker> getWorkersByNif(string nif)
        {
            throw new NotImplementedException();
        }

        public Worker getActiveWorkerByNif(string nif)
        {
            throw new NotImplementedException();
        }

        public int WorkerDelete(int id)
        {
            throw new NotImplementedException();
        }

        public Worker GetWorkerById(int id)
        {
            throw new NotImplementedException();
        }

        public List<WorkerFilterVM> GetAllByFilterId(int workId, int sub)
        {
            throw new NotImplementedException();
        }

        public void ChangeAutorizats(int id, int status)
        {
            throw new NotImplementedException();
        }

        public bool WorkWorkerExist(int id)
        {
            throw new NotImplementedException();
        }

        public bool SaveWorkWorker(WorkWorker w)
        {
            throw new NotImplementedException();
        }

        public int JoinTerminateWorker(int workerId, int workId, int change)
        {
            throw new NotImplementedException();
        }

        public List<WorkWorker> GetWorkersBySubContractorAndWorkId(int c, int w, bool notRemovedOnly)
        {
            throw new NotImplementedException();
        }

        public List<Worker> GetFreeWorkersBySubContractorAndWorkId(int c, int w)
        {
            throw new NotImplementedException();
        }

        public bool DeleteWorkWorker(int workerId, int workId)
        {
            throw new NotImplementedException();
        }

        public bool SaveWorkWorkerCatergory(WorkWorker w)
        {
            throw new NotImplementedException();
        }

        public bool WorkerFotoSave(Worker worker)
        {
            throw new NotImplementedException();
        }

        public bool WorkerPhotoDelete(int id, string type)
        {
            throw new NotImplementedException();
        }

        public List<DayWorkWorker> GetDayWorkWorker(int wid, DateTime date)
        {
            throw new NotImplementedException();
        }

        public bool CheckAvailable(int workerId, int workId, DateTime date)
        {
            throw new NotImplementedException();
        }

        public bool WorkerCategory(int workId, int workerId, string categoryId)
        {
            throw new NotImplementedException();
        }

        public List<WorkWorker> GetWorkersBySubContractorAndWorkIdForPlan(int c, int w)
        {
            throw new NotImplementedException();
        }

        public bool CheckNifExist(string dni)
        {
            throw new NotImplementedException();
        }

        public SubContractor CheckNifExistSubc(string dni)
        {
            throw new NotImplementedException();
        }

        public List<Worker> GetAllWorkers()
        {
            throw new NotImplementedException();
        }

        public int GetSubcontractorIdOfWorker(int workerId)
        {
            throw new NotImplementedException();
        }

        public int GetWorkerIdByWorkWorker(int workWorkerId)
        {
            throw new NotImplementedException();
        }
    }
}
