using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    /// <summary>
    /// Authorisation to enter a work and to be paid: 1 when every document type required has a
    /// valid copy (see Requirement), else 0.
    /// </summary>
    public class AuthorizeDAO : BaseDAO
    {
        public AuthorizeDAO(IConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// The generic documents of the contractor or worker that id names.
        /// </summary>
        public int Authorize(int id, AppEnums.AuthorizeType type)
        {
            using var context = new rPlanControlContext(_configuration);
            return Result(type == AppEnums.AuthorizeType.Contractor
                ? Requirement.OfContractor(context, id, null)
                : Requirement.OfWorker(context, context.Workers.Find(id), null));
        }

        /// <summary>
        /// The documents of contractor cid and of its worker wid, generic and on the work.
        /// </summary>
        public int AuthorizeWorker(int wid, int cid, int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return Result(OnWork(context, wid, cid, workId));
        }

        /// <summary>
        /// As AuthorizeWorker, over the types required before payment.
        /// </summary>
        public int AuthorizeWorkerPay(int wid, int cid, int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return Result(OnWork(context, wid, cid, workId).Where(r => r.Type.AuthPay));
        }

        /// <summary>
        /// The generic documents required before payment of the contractor and of its workers, or
        /// of its worker wid alone: each of them judged on its own.
        /// </summary>
        public int AuthorizeContractorPay(int cid, int? wid)
        {
            using var context = new rPlanControlContext(_configuration);
            var workers = context.Workers.Where(w => w.SubContractorId == cid && !w.IsDeleted && (wid == null || w.WorkerId == wid)).ToList();
            var owners = workers.Select(w => Requirement.OfWorker(context, w, null)).Prepend(Requirement.OfContractor(context, cid, null));
            return owners.Min(required => Result(required.Where(r => r.Type.AuthPay)));
        }

        /// <summary>
        /// Per contractor, by its name, its documents and its workers' documents past their expiry
        /// date: "type" or "worker: type".
        /// </summary>
        public Dictionary<string, List<string>> GetExpiryContractors()
        {
            using var context = new rPlanControlContext(_configuration);
            var contractorDocuments = (from d in context.SubContractorDocuments
                                       join t in context.DocumentTypes on d.DocumentTypeId equals t.DocumentTypeId
                                       join s in context.SubContractors on d.SubContractorId equals s.SubContractorId
                                       where d.ExpirationDate < DateTime.Today && !s.IsDeleted
                                       select new { Contractor = s.Name, Document = t.Name }).ToList();
            var workerDocuments = (from d in context.WorkerDocuments
                                   join t in context.DocumentTypes on d.DocumentTypeId equals t.DocumentTypeId
                                   join w in context.Workers on d.WorkerId equals w.WorkerId
                                   join s in context.SubContractors on w.SubContractorId equals s.SubContractorId
                                   where d.ExpirationDate < DateTime.Today && !w.IsDeleted && !s.IsDeleted
                                   select new { Contractor = s.Name, Document = FullName(w) + ": " + t.Name }).ToList();
            return contractorDocuments.Concat(workerDocuments).GroupBy(x => x.Contractor)
                .ToDictionary(g => g.Key, g => g.Select(x => x.Document).ToList());
        }

        private static List<Requirement> OnWork(rPlanControlContext context, int wid, int cid, int workId)
        {
            var worker = context.Workers.Find(wid);
            return Requirement.OfContractor(context, cid, null)
                .Concat(Requirement.OfContractor(context, cid, workId))
                .Concat(Requirement.OfWorker(context, worker, null))
                .Concat(Requirement.OfWorker(context, worker, workId))
                .ToList();
        }

        private static int Result(IEnumerable<Requirement> required)
        {
            return Requirement.Missing(required).Any() ? 0 : 1;
        }
    }
}
