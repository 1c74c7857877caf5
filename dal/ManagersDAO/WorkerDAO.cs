using Microsoft.EntityFrameworkCore;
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

        /// <summary>
        /// True when the contractor has workers that are not deleted.
        /// </summary>
        public bool IsWorkersAvailableForSubContractor(int subContractorId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Any(w => w.SubContractorId == subContractorId && !w.IsDeleted);
        }

        public List<Worker> GetWorkersBySubContractorId(int id, bool withDeleted)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Where(w => w.SubContractorId == id && (withDeleted || !w.IsDeleted)).OrderBy(w => w.Name).ToList();
        }

        /// <summary>
        /// The worker of that id if it belongs to that contractor, as a list.
        /// </summary>
        public List<Worker> GetWorkersBySubContractorWorkerId(int subContrId, int workerId, bool withDeleted)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Where(w => w.SubContractorId == subContrId && w.WorkerId == workerId && (withDeleted || !w.IsDeleted)).ToList();
        }

        public bool SaveWorker(Worker worker)
        {
            return Save(worker, worker.WorkerId);
        }

        /// <summary>
        /// Every record of that NIF, deleted ones included.
        /// </summary>
        public List<Worker> getWorkersByNif(string nif)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Where(w => w.Dninumber == nif).ToList();
        }

        public Worker getActiveWorkerByNif(string nif)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.FirstOrDefault(w => w.Dninumber == nif && !w.IsDeleted);
        }

        /// <summary>
        /// Marks the worker deleted; returns the rows changed.
        /// </summary>
        public int WorkerDelete(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Where(w => w.WorkerId == id).ExecuteUpdate(s => s.SetProperty(w => w.IsDeleted, true));
        }

        public Worker GetWorkerById(int id)
        {
            return Find<Worker>(id);
        }

        /// <summary>
        /// The workers on the work that are not removed from it, of contractor sub only when sub is
        /// above 0.
        /// </summary>
        public List<WorkerFilterVM> GetAllByFilterId(int workId, int sub)
        {
            using var context = new rPlanControlContext(_configuration);
            return (from ww in context.WorkWorkers
                    join w in context.Workers on ww.WorkerId equals w.WorkerId
                    join s in context.SubContractors on ww.SubContractorId equals s.SubContractorId
                    where ww.WorkId == workId && !ww.IsRemoved && (sub <= 0 || ww.SubContractorId == sub)
                    orderby w.Name
                    select new WorkerFilterVM
                    {
                        WorkWorkerId = ww.WorkWorkerId,
                        WorkerId = w.WorkerId,
                        Name = w.Name,
                        Surname = w.Surname,
                        Dninumber = w.Dninumber,
                        SubContractorName = s.Name,
                        CategoryId = ww.CategoryId
                    }).ToList();
        }

        public void ChangeAutorizats(int id, int status)
        {
            using var context = new rPlanControlContext(_configuration);
            context.Workers.Where(w => w.WorkerId == id).ExecuteUpdate(s => s.SetProperty(w => w.Autorizat, status));
        }

        /// <summary>
        /// True when the worker is on some work.
        /// </summary>
        public bool WorkWorkerExist(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkWorkers.Any(ww => ww.WorkerId == id);
        }

        public bool SaveWorkWorker(WorkWorker w)
        {
            return Save(w, w.WorkWorkerId);
        }

        /// <summary>
        /// change 1 joins the worker to the work today, 0 terminates it today; returns the rows
        /// changed.
        /// </summary>
        public int JoinTerminateWorker(int workerId, int workId, int change)
        {
            using var context = new rPlanControlContext(_configuration);
            var links = context.WorkWorkers.Where(ww => ww.WorkerId == workerId && ww.WorkId == workId);
            return change == 1
                ? links.ExecuteUpdate(s => s.SetProperty(ww => ww.JoinDate, DateTime.Today).SetProperty(ww => ww.TerminateDate, (DateTime?)null))
                : links.ExecuteUpdate(s => s.SetProperty(ww => ww.TerminateDate, DateTime.Today));
        }

        public List<WorkWorker> GetWorkersBySubContractorAndWorkId(int subContractorId, int workId, bool notRemovedOnly)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkWorkers.Where(ww => ww.SubContractorId == subContractorId && ww.WorkId == workId && (!notRemovedOnly || !ww.IsRemoved)).ToList();
        }

        /// <summary>
        /// The contractor's workers that are not on that work.
        /// </summary>
        public List<Worker> GetFreeWorkersBySubContractorAndWorkId(int subContractorId, int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers
                .Where(x => x.SubContractorId == subContractorId && !x.IsDeleted && !context.WorkWorkers.Any(ww => ww.WorkerId == x.WorkerId && ww.WorkId == workId && !ww.IsRemoved))
                .OrderBy(x => x.Name).ToList();
        }

        public bool DeleteWorkWorker(int workerId, int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkWorkers.Where(ww => ww.WorkerId == workerId && ww.WorkId == workId).ExecuteDelete() > 0;
        }

        /// <summary>
        /// Sets the category of worker w.WorkerId on work w.WorkId.
        /// </summary>
        public bool SaveWorkWorkerCatergory(WorkWorker w)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkWorkers.Where(ww => ww.WorkerId == w.WorkerId && ww.WorkId == w.WorkId)
                .ExecuteUpdate(s => s.SetProperty(ww => ww.CategoryId, w.CategoryId)) > 0;
        }

        /// <summary>
        /// Stores the worker's two photos.
        /// </summary>
        public bool WorkerFotoSave(Worker worker)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Where(w => w.WorkerId == worker.WorkerId)
                .ExecuteUpdate(s => s.SetProperty(w => w.Foto, worker.Foto).SetProperty(w => w.FotoDni, worker.FotoDni)) > 0;
        }

        /// <summary>
        /// type "FotoDni" clears the photo of the worker's identity card; any other clears its photo.
        /// </summary>
        public bool WorkerPhotoDelete(int id, string type)
        {
            using var context = new rPlanControlContext(_configuration);
            var worker = context.Workers.Where(w => w.WorkerId == id);
            return (type.Equals(nameof(Worker.FotoDni), StringComparison.OrdinalIgnoreCase)
                ? worker.ExecuteUpdate(s => s.SetProperty(w => w.FotoDni, (string)null))
                : worker.ExecuteUpdate(s => s.SetProperty(w => w.Foto, (string)null))) > 0;
        }

        public List<DayWorkWorker> GetDayWorkWorker(int wid, DateTime date)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DayWorkWorkers.Where(d => d.WorkId == wid && d.WorkDay.Date == date.Date).ToList();
        }

        /// <summary>
        /// False when the worker is already planned on another work that day.
        /// </summary>
        public bool CheckAvailable(int workerId, int workId, DateTime date)
        {
            using var context = new rPlanControlContext(_configuration);
            return !context.DayWorkWorkers.Any(d => d.WorkerId == workerId && d.WorkId != workId && d.Planned && d.WorkDay.Date == date.Date);
        }

        /// <summary>
        /// Sets the category, an id as a string (empty for none), of the worker on the work.
        /// </summary>
        public bool WorkerCategory(int workId, int workerId, string categoryId)
        {
            return SaveWorkWorkerCatergory(new WorkWorker
            {
                WorkId = workId,
                WorkerId = workerId,
                CategoryId = string.IsNullOrEmpty(categoryId) ? null : int.Parse(categoryId)
            });
        }

        /// <summary>
        /// The contractor's workers joined to the work and neither terminated nor removed.
        /// </summary>
        public List<WorkWorker> GetWorkersBySubContractorAndWorkIdForPlan(int subContractorId, int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkWorkers
                .Where(ww => ww.SubContractorId == subContractorId && ww.WorkId == workId && ww.JoinDate != null && ww.TerminateDate == null && !ww.IsRemoved)
                .ToList();
        }

        /// <summary>
        /// True when a worker that is not deleted has that NIF.
        /// </summary>
        public bool CheckNifExist(string dni)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Any(w => w.Dninumber == dni && !w.IsDeleted);
        }

        /// <summary>
        /// The contractor with that NIF, or null.
        /// </summary>
        public SubContractor CheckNifExistSubc(string dni)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.FirstOrDefault(s => s.Nif == dni);
        }

        public List<Worker> GetAllWorkers()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Where(w => !w.IsDeleted).OrderBy(w => w.Name).ToList();
        }

        public int GetSubcontractorIdOfWorker(int workerId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Where(w => w.WorkerId == workerId).Select(w => w.SubContractorId).FirstOrDefault();
        }

        public int GetWorkerIdByWorkWorker(int workWorkerId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkWorkers.Where(ww => ww.WorkWorkerId == workWorkerId).Select(ww => ww.WorkerId).FirstOrDefault();
        }
    }
}
