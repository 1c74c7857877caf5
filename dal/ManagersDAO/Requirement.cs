using rPlanControl.dal.Entities;
using rPlanControl.dal.enums;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    /// <summary>
    /// A document type required of a contractor or worker, with one copy of it (CopyId null when
    /// there is none). Without a work, the active General types are required, each of them in a
    /// generic copy (WorkId null). On a work, what the contractor's copies there name is required:
    /// the contractor types of the contractor, the worker types of its workers.
    /// </summary>
    internal record Requirement(DocumentType Type, int? CopyId, int? State, DateTime? ExpirationDate, string FileName)
    {
        /// <summary>
        /// Handed in or approved, and not past its expiry date.
        /// </summary>
        public bool IsValid => State > (int)DocumentState.Pending && !(ExpirationDate < DateTime.Today);

        public static List<Requirement> OfContractor(rPlanControlContext context, int contractorId, int? workId)
        {
            if (workId == null)
                return (from t in context.DocumentTypes
                        where t.IsActive && t.IsContractor && t.General
                        from d in context.SubContractorDocuments
                            .Where(d => d.DocumentTypeId == t.DocumentTypeId && d.SubContractorId == contractorId && d.WorkId == null)
                            .DefaultIfEmpty()
                        select new Requirement(t, (int?)d.SubContractorDocumentId, (int?)d.State, d.ExpirationDate, d.FileName)).ToList();
            return (from d in context.SubContractorDocuments
                    join t in context.DocumentTypes on d.DocumentTypeId equals t.DocumentTypeId
                    where d.SubContractorId == contractorId && d.WorkId == workId && t.IsActive && t.IsContractor
                    select new Requirement(t, d.SubContractorDocumentId, d.State, d.ExpirationDate, d.FileName)).ToList();
        }

        public static List<Requirement> OfWorker(rPlanControlContext context, Worker worker, int? workId)
        {
            return (from t in context.DocumentTypes
                    where t.IsActive && !t.IsContractor && (t.WorkerType == null || t.WorkerType == worker.WorkerType)
                        && (workId == null ? t.General : context.SubContractorDocuments.Any(d =>
                            d.DocumentTypeId == t.DocumentTypeId && d.SubContractorId == worker.SubContractorId && d.WorkId == workId))
                    from d in context.WorkerDocuments
                        .Where(d => d.DocumentTypeId == t.DocumentTypeId && d.WorkerId == worker.WorkerId && d.WorkId == workId)
                        .DefaultIfEmpty()
                    select new Requirement(t, (int?)d.WorkerDocumentId, (int?)d.State, d.ExpirationDate, d.FileName)).ToList();
        }

        /// <summary>
        /// The requirements by type, of the types that have no valid copy.
        /// </summary>
        public static IEnumerable<IGrouping<int, Requirement>> Missing(IEnumerable<Requirement> requirements)
        {
            return requirements.GroupBy(r => r.Type.DocumentTypeId).Where(g => !g.Any(r => r.IsValid));
        }

        public T ToModel<T>() where T : ContracatorDocumentModel, new()
        {
            return new T
            {
                DocumentTypeId = Type.DocumentTypeId,
                Name = Type.Name,
                IsContractor = Type.IsContractor,
                DocumentId = CopyId,
                State = State,
                ExpirationDate = ExpirationDate,
                FileName = FileName
            };
        }
    }
}
