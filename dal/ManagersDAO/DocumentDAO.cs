using System.Globalization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using rPlanControl.dal.Entities;
using rPlanControl.dal.enums;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    public class DocumentDAO : BaseDAO
    {
        private readonly ILogger _logger;

        public DocumentDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public DocumentDAO(IConfiguration configuration, ILogger logger) : base(configuration)
        {
            _logger = logger;
        }

        public DocumentType DocumentTypeGeybyId(int id)
        {
            return Find<DocumentType>(id);
        }

        /// <summary>
        /// onlyActive 1 lists the active types only.
        /// </summary>
        public List<DocumentType> GetAllDocType(int onlyActive)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DocumentTypes.Where(t => onlyActive != 1 || t.IsActive).OrderBy(t => t.Name).ToList();
        }

        public void DocumentTypeSave(DocumentType documentType)
        {
            Save(documentType, documentType.DocumentTypeId);
        }

        public List<SubContractorDocument> CheckContractorDocument(int documentTypeId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractorDocuments.Where(d => d.DocumentTypeId == documentTypeId).ToList();
        }

        /// <summary>
        /// Deletes the contractor documents of that type that have no file; returns how many.
        /// </summary>
        public int UnsubcribeContractorDocument(int documentTypeId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractorDocuments.Where(d => d.DocumentTypeId == documentTypeId && (d.FileName == null || d.FileName == ""))
                .ExecuteDelete();
        }

        /// <summary>
        /// How many worker documents are of that type.
        /// </summary>
        public int CheckWorkerDocument(int documentTypeId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkerDocuments.Count(d => d.DocumentTypeId == documentTypeId);
        }

        public bool DeleteDocumentType(int documentTypeId)
        {
            return Delete<DocumentType>(documentTypeId) > 0;
        }

        /// <summary>
        /// The document types required on the work.
        /// </summary>
        public List<ContracatorDocumentModel> GetContractorWorkerDocumentTypeList(int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DocumentTypes
                .Where(t => context.SubContractorDocuments.Any(d => d.WorkId == workId && d.DocumentTypeId == t.DocumentTypeId))
                .OrderBy(t => t.Name)
                .Select(t => new ContracatorDocumentModel { DocumentTypeId = t.DocumentTypeId, Name = t.Name, IsContractor = t.IsContractor })
                .ToList();
        }

        /// <summary>
        /// Requires the document's type of each listed work-contractor, then saves the listed
        /// documents.
        /// </summary>
        public void SaveContractorDocumentConfig(SubContractorDocument subContractorDocument, List<WorkContractor> workContractorList, List<SubContractorDocument> subContractorDocumentList)
        {
            foreach (var wc in workContractorList)
                Save(new SubContractorDocument
                {
                    SubContractorId = wc.SubContractorId,
                    WorkId = wc.WorkId,
                    DocumentTypeId = subContractorDocument.DocumentTypeId,
                    State = subContractorDocument.State
                }, 0);
            foreach (var document in subContractorDocumentList)
                Save(document, document.SubContractorDocumentId);
        }

        public SubContractorDocument GetSubContractorDocumentbyId(int subContractorDocumentId)
        {
            return Find<SubContractorDocument>(subContractorDocumentId);
        }

        public List<SubContractorDocument> GetSubContractorDocumentListbyWorkContractId(int workId, int documentTypeId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractorDocuments.Where(d => d.WorkId == workId && d.DocumentTypeId == documentTypeId).ToList();
        }

        public SubContractorDocument GetSubContractorDocbyId(int subContractorDocumentId)
        {
            return GetSubContractorDocumentbyId(subContractorDocumentId);
        }

        public List<SubContractorDocument> SubCotrDocInSubContractList(int workId, int subcontractorId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractorDocuments.Where(d => d.WorkId == workId && d.SubContractorId == subcontractorId).ToList();
        }

        public List<WorkContractor> WorkContractorList(int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkContractors.Where(wc => wc.WorkId == workId).ToList();
        }

        /// <summary>
        /// Inserts or updates the document, changed by userId, and logs the authorisation to pay.
        /// </summary>
        public void SaveSubContractorDocument(SubContractorDocument cd, int general, int specific, int authPay, int userId)
        {
            using var context = new rPlanControlContext(_configuration);
            cd.LastChangeBy = userId;
            Stage(context, cd, cd.SubContractorDocumentId);
            Log(context, cd.SubContractorId, null, cd.WorkId, userId, authPay, general, specific);
            context.SaveChanges();
        }

        /// <summary>
        /// Sets the expiry date (dd/MM/yyyy) and AuthPay of the worker document.
        /// </summary>
        public bool EditWorkerDocument(int workerDocumentId, string expDate, int authPay)
        {
            using var context = new rPlanControlContext(_configuration);
            var expiry = ExpiryDate(expDate);
            return context.WorkerDocuments.Where(d => d.WorkerDocumentId == workerDocumentId)
                .ExecuteUpdate(s => s.SetProperty(d => d.ExpirationDate, expiry).SetProperty(d => d.AuthPay, authPay)) > 0;
        }

        /// <summary>
        /// Deletes the document and, when there was one, logs the authorisation to pay of
        /// contractor cId on work wId.
        /// </summary>
        public bool RemoveSubContractDocument(int subContractDocumentId, int cId, int wId, int userId, int general, int specific, int authPay)
        {
            using var context = new rPlanControlContext(_configuration);
            var removed = context.SubContractorDocuments.Where(d => d.SubContractorDocumentId == subContractDocumentId).ExecuteDelete() > 0;
            if (removed)
                Log(context, cId, null, WorkOrNone(wId), userId, authPay, general, specific);
            context.SaveChanges();
            return removed;
        }

        /// <summary>
        /// The worker's required types with its copies: the generic ones, and those of the work
        /// when workId is above 0.
        /// </summary>
        public List<ContracatorDocumentModel> GetInWorkerDocumentList(int workId, int workerId, int subContractorId)
        {
            using var context = new rPlanControlContext(_configuration);
            var worker = context.Workers.Find(workerId);
            var required = Requirement.OfWorker(context, worker, null);
            if (workId > 0)
                required.AddRange(Requirement.OfWorker(context, worker, workId));
            return required.Select(r => r.ToModel<ContracatorDocumentModel>()).ToList();
        }

        /// <summary>
        /// Marks the type handed in without a file for the worker on the work (workId 0: generic)
        /// with the expiry date (dd/MM/yyyy), and logs the authorisation to pay.
        /// </summary>
        public bool MarkWorkerDocument(int workId, int documentTypeId, int workerId, string expDate, int general, int specific, int authPay)
        {
            using var context = new rPlanControlContext(_configuration);
            var work = WorkOrNone(workId);
            var document = context.WorkerDocuments.FirstOrDefault(d => d.WorkerId == workerId && d.DocumentTypeId == documentTypeId && d.WorkId == work)
                ?? context.Add(new WorkerDocument { WorkerId = workerId, WorkId = work, DocumentTypeId = documentTypeId }).Entity;
            document.State = (int)DocumentState.HandedIn;
            document.ExpirationDate = ExpiryDate(expDate);
            document.AuthPay = authPay;
            Log(context, null, workerId, work, 0, authPay, general, specific);
            return context.SaveChanges() > 0;
        }

        public bool UnmarkRemoveWorkerDocument(int workerDocumentId)
        {
            return Delete<WorkerDocument>(workerDocumentId) > 0;
        }

        /// <summary>
        /// Stores the worker's copy with its file as handed in, logs the authorisation to pay and
        /// returns the new row's id.
        /// </summary>
        public int UploadWorkerDocumentFile(WorkerDocument wd, int general, int specific, int authPay)
        {
            using var context = new rPlanControlContext(_configuration);
            wd.State = (int)DocumentState.HandedIn;
            context.Add(wd);
            Log(context, null, wd.WorkerId, wd.WorkId, 0, authPay, general, specific);
            context.SaveChanges();
            return wd.WorkerDocumentId;
        }

        /// <summary>
        /// Stores the new file name of the worker document.
        /// </summary>
        public void UpdateWorkerDocumentFile(WorkerDocument wd)
        {
            using var context = new rPlanControlContext(_configuration);
            context.WorkerDocuments.Where(d => d.WorkerDocumentId == wd.WorkerDocumentId).ExecuteUpdate(s => s.SetProperty(d => d.FileName, wd.FileName));
        }

        public WorkerDocument WorkerDocumentbyId(int workerDocumentId)
        {
            return Find<WorkerDocument>(workerDocumentId);
        }

        /// <summary>
        /// Deletes that document and the listed ones.
        /// </summary>
        public bool DeleteSubContractorDocument(int subContractorDocumentId, List<SubContractorDocument> subContractorDocumentList)
        {
            using var context = new rPlanControlContext(_configuration);
            var ids = subContractorDocumentList.Select(d => d.SubContractorDocumentId).Append(subContractorDocumentId).ToList();
            return context.SubContractorDocuments.Where(d => ids.Contains(d.SubContractorDocumentId)).ExecuteDelete() > 0;
        }

        /// <summary>
        /// The contractor's workers that are not deleted.
        /// </summary>
        public List<Worker> GetWorkersBySubContractorId(int id)
        {
            return new WorkerDAO(_configuration).GetWorkersBySubContractorId(id, false);
        }

        /// <summary>
        /// Stores the settings of an existing type: whom it is for, General, Specific, AuthPay and
        /// ValidityMonths.
        /// </summary>
        public bool SaveDocumentMaintanaceConfig(DocumentType dt)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DocumentTypes.Where(t => t.DocumentTypeId == dt.DocumentTypeId).ExecuteUpdate(s => s
                .SetProperty(t => t.IsContractor, dt.IsContractor)
                .SetProperty(t => t.WorkerType, dt.WorkerType)
                .SetProperty(t => t.General, dt.General)
                .SetProperty(t => t.Specific, dt.Specific)
                .SetProperty(t => t.AuthPay, dt.AuthPay)
                .SetProperty(t => t.ValidityMonths, dt.ValidityMonths)) > 0;
        }

        /// <summary>
        /// Inserts a new type with its settings.
        /// </summary>
        public bool SaveDocumentMaintanaceConfigNew(DocumentType dt)
        {
            return Save(dt, 0);
        }

        /// <summary>
        /// Each document required of the contractors, with their copy: generic ones when workId is
        /// 0, else those of that work. subContractorId and parentId, when above 0, keep that
        /// contractor or those under that parent; freelancer 1 keeps the freelancers.
        /// </summary>
        public List<DocumentModel> GetAllContractorDocumentList(int workId, int workerId, int subContractorId, int parentId, int freelancer)
        {
            using var context = new rPlanControlContext(_configuration);
            var contractors = context.SubContractors.Where(s => !s.IsDeleted && (subContractorId <= 0 || s.SubContractorId == subContractorId)
                && (parentId <= 0 || s.ParentId == parentId) && (freelancer != 1 || s.IsFreelancer)).OrderBy(s => s.Name).ToList();
            return contractors.SelectMany(s => Requirement.OfContractor(context, s.SubContractorId, WorkOrNone(workId))
                .Select(r => Owned(r, s.SubContractorId, null, s.Name))).ToList();
        }

        /// <summary>
        /// Each document required of the worker, or of the contractor's workers when workerId is 0,
        /// with their copy: generic ones when workId is 0, else those of that work. workerType
        /// keeps the types of that worker type and those of every worker type (WorkerType null).
        /// </summary>
        public List<DocumentModel> GetAllWorkerDocumentList(int workId, int workerId, int subContractorId, int? workerType)
        {
            using var context = new rPlanControlContext(_configuration);
            var workers = context.Workers.Where(w => workerId > 0 ? w.WorkerId == workerId : w.SubContractorId == subContractorId && !w.IsDeleted)
                .OrderBy(w => w.Name).ToList();
            return workers.SelectMany(w => Requirement.OfWorker(context, w, WorkOrNone(workId))
                .Where(r => workerType == null || r.Type.WorkerType == null || r.Type.WorkerType == workerType)
                .Select(r => Owned(r, w.SubContractorId, w.WorkerId, FullName(w)))).ToList();
        }

        /// <summary>
        /// The active types that contractors hand in.
        /// </summary>
        public List<DocumentType> GetContractorDocumentTypeList()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DocumentTypes.Where(t => t.IsActive && t.IsContractor).OrderBy(t => t.Name).ToList();
        }

        /// <summary>
        /// Marks the type handed in for the contractor on the work (workId 0: generic) with state
        /// and the expiry date (dd/MM/yyyy), in document subContractorDocumentId or a new one, and
        /// logs the authorisation to pay.
        /// </summary>
        public bool MarkContractorDocument(int subContractorId, int workId, int docTypeId, int state, string expDate, int subContractorDocumentId, int general, int specific, int authPay, int userId)
        {
            using var context = new rPlanControlContext(_configuration);
            var document = context.SubContractorDocuments.Find(subContractorDocumentId) ?? context.Add(new SubContractorDocument
            {
                SubContractorId = subContractorId,
                WorkId = WorkOrNone(workId),
                DocumentTypeId = docTypeId
            }).Entity;
            document.State = state;
            document.ExpirationDate = ExpiryDate(expDate);
            document.LastChangeBy = userId;
            Log(context, subContractorId, null, document.WorkId, userId, authPay, general, specific);
            return context.SaveChanges() > 0;
        }

        /// <summary>
        /// The contractors that have documents on the work, or on any work when workId is null.
        /// </summary>
        public List<SubContractor> SubcontractorContractorDocList(int? workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.Where(s => !s.IsDeleted && context.SubContractorDocuments
                .Any(d => d.SubContractorId == s.SubContractorId && d.WorkId != null && (workId == null || d.WorkId == workId)))
                .OrderBy(s => s.Name).ToList();
        }

        /// <summary>
        /// The contractor's workers that have documents awaiting review, on the work when one is
        /// given.
        /// </summary>
        public List<Worker> ContractorWorkerDocList(int subContractorId, int? workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Where(w => w.SubContractorId == subContractorId && !w.IsDeleted && context.WorkerDocuments.Any(d =>
                d.WorkerId == w.WorkerId && d.State == (int)DocumentState.HandedIn && (workId == null || d.WorkId == workId))).ToList();
        }

        /// <summary>
        /// The contractor's documents awaiting review: handed in, not yet approved; on the work
        /// when one is given.
        /// </summary>
        public List<SubContractorDocument> ContractorDocForSecurity(int subContractorId, int? workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractorDocuments.Where(d => d.SubContractorId == subContractorId
                && d.State == (int)DocumentState.HandedIn && (workId == null || d.WorkId == workId)).ToList();
        }

        /// <summary>
        /// The worker's documents awaiting review, on the work when one is given.
        /// </summary>
        public List<WorkerDocument> WorkerDocForSecurity(int workerId, int? workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkerDocuments.Where(d => d.WorkerId == workerId
                && d.State == (int)DocumentState.HandedIn && (workId == null || d.WorkId == workId)).ToList();
        }

        /// <summary>
        /// Approves the worker document (WorkerDocument) of that id with the text.
        /// </summary>
        public bool ApproveDocument(int id, string text)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkerDocuments.Where(d => d.WorkerDocumentId == id).ExecuteUpdate(s => s
                .SetProperty(d => d.Approved, true)
                .SetProperty(d => d.ApprovalText, text)
                .SetProperty(d => d.State, (int)DocumentState.Approved)) > 0;
        }

        /// <summary>
        /// The works that have contractor or worker documents awaiting review.
        /// </summary>
        public List<Work> WorkListForSecurityDoc()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Works.Where(w =>
                context.SubContractorDocuments.Any(d => d.WorkId == w.WorkId && d.State == (int)DocumentState.HandedIn)
                || context.WorkerDocuments.Any(d => d.WorkId == w.WorkId && d.State == (int)DocumentState.HandedIn))
                .OrderBy(w => w.Name).ToList();
        }

        public void SaveAuthPayLog(int? cId, int? workerId, int? workId, int lastChangeBy, int status, int general, int specific)
        {
            using var context = new rPlanControlContext(_configuration);
            Log(context, cId, workerId, workId, lastChangeBy, status, general, specific);
            context.SaveChanges();
        }

        /// <summary>
        /// The worker's documents past their expiry date, of that work when workId is above 0.
        /// </summary>
        public List<WorkerDocument> GetExpirationDocumentListbyWorker(int workId, int workerId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkerDocuments.Where(d => d.WorkerId == workerId && (workId <= 0 || d.WorkId == workId) && d.ExpirationDate < DateTime.Today).ToList();
        }

        /// <summary>
        /// The contractor's documents past their expiry date, of that work when workId is above 0.
        /// </summary>
        public List<SubContractorDocument> GetExpirationDocumentListbyContractor(int workId, int contractorId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractorDocuments
                .Where(d => d.SubContractorId == contractorId && (workId <= 0 || d.WorkId == workId) && d.ExpirationDate < DateTime.Today).ToList();
        }

        public SubContractor GetSubContractorbyId(int id)
        {
            return Find<SubContractor>(id);
        }

        /// <summary>
        /// Deletes the contractor's or the worker's document of that id, as docType (a DocType)
        /// says.
        /// </summary>
        public bool ExpireDocumentDelete(int documentId, int docType)
        {
            return (docType == (int)DocType.Worker ? Delete<WorkerDocument>(documentId) : Delete<SubContractorDocument>(documentId)) > 0;
        }

        /// <summary>
        /// The names of the active General types that every contractor hands in.
        /// </summary>
        public List<string> GetDocumentListByContractor(int contractorId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DocumentTypes.Where(t => t.IsActive && t.IsContractor && t.General).OrderBy(t => t.Name).Select(t => t.Name).ToList();
        }

        /// <summary>
        /// The names of the active General types for workers of that type or of any.
        /// </summary>
        public List<string> GetDocumentListByWorkerType(WorkerType workerType)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DocumentTypes
                .Where(t => t.IsActive && !t.IsContractor && t.General && (t.WorkerType == null || t.WorkerType == (int)workerType))
                .OrderBy(t => t.Name).Select(t => t.Name).ToList();
        }

        /// <summary>
        /// The names of every active contractor type.
        /// </summary>
        public List<string> GetSubContractorDocumentList()
        {
            return GetContractorDocumentTypeList().Select(t => t.Name).ToList();
        }

        /// <summary>
        /// What the contractor still owes, a row a document: each type required of it or of one
        /// of its workers with no valid copy, generic or on a work where it has documents.
        /// ExpirationDate is that of the copy when it has expired, null when it is missing.
        /// </summary>
        public List<EventBasedDocument> EventBasedDocumentsFromDocumentsFromView(int contractorId)
        {
            using var context = new rPlanControlContext(_configuration);
            var workers = context.Workers.Where(w => w.SubContractorId == contractorId && !w.IsDeleted).OrderBy(w => w.Name).ToList();
            var works = context.Works.Where(w => context.SubContractorDocuments.Any(d => d.SubContractorId == contractorId && d.WorkId == w.WorkId))
                .OrderBy(w => w.Name).ToList();
            var owed = Owed(contractorId, Requirement.OfContractor(context, contractorId, null), null, null)
                .Concat(workers.SelectMany(w => Owed(contractorId, Requirement.OfWorker(context, w, null), FullName(w), null)))
                .ToList();
            foreach (var work in works)
            {
                owed.AddRange(Owed(contractorId, Requirement.OfContractor(context, contractorId, work.WorkId), null, work.Name));
                foreach (var worker in workers.Where(w => context.WorkWorkers.Any(ww => ww.WorkId == work.WorkId && ww.WorkerId == w.WorkerId && !ww.IsRemoved)))
                    owed.AddRange(Owed(contractorId, Requirement.OfWorker(context, worker, work.WorkId), FullName(worker), work.Name));
            }
            return owed;
        }

        /// <summary>
        /// The ids of the contractors with documents past their expiry date.
        /// </summary>
        public List<int> ContractorsWithExpiredDocuments()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractorDocuments.Where(d => d.ExpirationDate < DateTime.Today).Select(d => d.SubContractorId).Distinct().ToList();
        }

        /// <summary>
        /// The ids of the workers with documents past their expiry date.
        /// </summary>
        public List<int> WorkersWithExpiredDocuments()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkerDocuments.Where(d => d.ExpirationDate < DateTime.Today).Select(d => d.WorkerId).Distinct().ToList();
        }

        public bool SaveAttachments(int documentTypeId, string attachments)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DocumentTypes.Where(t => t.DocumentTypeId == documentTypeId).ExecuteUpdate(s => s.SetProperty(t => t.Attachments, attachments)) > 0;
        }

        public bool UpdateAttachments(int documentTypeId, string attachments)
        {
            return SaveAttachments(documentTypeId, attachments);
        }

        public bool UpdateWorkerDocumentDetails(WorkerDocument workerDocument)
        {
            return Save(workerDocument, workerDocument.WorkerDocumentId);
        }

        public bool UpdateContractorDocumentDetails(SubContractorDocument contractorDocument)
        {
            return Save(contractorDocument, contractorDocument.SubContractorDocumentId);
        }

        public void RemoveWorkerDocuments(int workerId)
        {
            using var context = new rPlanControlContext(_configuration);
            context.WorkerDocuments.Where(d => d.WorkerId == workerId).ExecuteDelete();
        }

        /// <summary>
        /// The work of a copy: none, for a generic one, when workId is 0.
        /// </summary>
        private static int? WorkOrNone(int workId)
        {
            return workId > 0 ? workId : null;
        }

        /// <summary>
        /// A dd/MM/yyyy date; null when empty.
        /// </summary>
        private static DateTime? ExpiryDate(string expDate)
        {
            return string.IsNullOrEmpty(expDate) ? null : DateTime.ParseExact(expDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds the AuthPayLog row of a change by userId: Status is authPay.
        /// </summary>
        private static void Log(rPlanControlContext context, int? cId, int? workerId, int? workId, int userId, int authPay, int general, int specific)
        {
            context.AuthPayLogs.Add(new AuthPayLog
            {
                SubContractorId = cId,
                WorkerId = workerId,
                WorkId = workId,
                LastChangeBy = userId,
                Status = authPay,
                General = general,
                Specific = specific,
                Date = DateTime.Now
            });
        }

        private static DocumentModel Owned(Requirement requirement, int subContractorId, int? workerId, string ownerName)
        {
            var model = requirement.ToModel<DocumentModel>();
            model.SubContractorId = subContractorId;
            model.WorkerId = workerId;
            model.OwnerName = ownerName;
            return model;
        }

        /// <summary>
        /// One row a required type that has no valid copy.
        /// </summary>
        private static IEnumerable<EventBasedDocument> Owed(int contractorId, List<Requirement> required, string workerName, string workName)
        {
            return Requirement.Missing(required).Select(g => new EventBasedDocument
            {
                SubContractorId = contractorId,
                IsGeneric = workName == null,
                IsContractor = workerName == null,
                DocumentName = g.First().Type.Name,
                ExpirationDate = g.Where(r => r.State > (int)DocumentState.Pending).Max(r => r.ExpirationDate),
                WorkerName = workerName,
                WorkName = workName
            });
        }
    }
}
