using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using rPlanControl.dal.Entities;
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

        public List<ContracatorDocumentModel> GetContractorWorkerDocumentTypeList(int workId)
        {
            throw new NotImplementedException();
        }

        public void SaveContractorDocumentConfig(SubContractorDocument subContractorDocument, List<WorkContractor> workContractorList, List<SubContractorDocument> subContractorDocumentList)
        {
            throw new NotImplementedException();
        }

        public SubContractorDocument GetSubContractorDocumentbyId(int subContractorDocumentId)
        {
            throw new NotImplementedException();
        }

        public List<SubContractorDocument> GetSubContractorDocumentListbyWorkContractId(int workId, int documentTypeId)
        {
            throw new NotImplementedException();
        }

        public SubContractorDocument GetSubContractorDocbyId(int subContractorDocumentId)
        {
            throw new NotImplementedException();
        }

        public List<SubContractorDocument> SubCotrDocInSubContractList(int workId, int subcontractorId)
        {
            throw new NotImplementedException();
        }

        public List<WorkContractor> WorkContractorList(int workId)
        {
            throw new NotImplementedException();
        }

        public void SaveSubContractorDocument(SubContractorDocument cd, int general, int specific, int authPay, int userId)
        {
            throw new NotImplementedException();
        }

        public bool EditWorkerDocument(int workerDocumentId, string expDate, int authPay)
        {
            throw new NotImplementedException();
        }

        public bool RemoveSubContractDocument(int subContractDocumentId, int cId, int wId, int userId, int general, int specific, int authPay)
        {
            throw new NotImplementedException();
        }

        public List<ContracatorDocumentModel> GetInWorkerDocumentList(int workId, int workerId, int subContractorId)
        {
            throw new NotImplementedException();
        }

        public bool MarkWorkerDocument(int workId, int documentTypeId, int workerId, string expDate, int general, int specific, int authPay)
        {
            throw new NotImplementedException();
        }

        public bool UnmarkRemoveWorkerDocument(int workerDocumentId)
        {
            throw new NotImplementedException();
        }

        public int UploadWorkerDocumentFile(WorkerDocument wd, int general, int specific, int authPay)
        {
            throw new NotImplementedException();
        }

        public void UpdateWorkerDocumentFile(WorkerDocument wd)
        {
            throw new NotImplementedException();
        }

        public WorkerDocument WorkerDocumentbyId(int workerDocumentId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteSubContractorDocument(int subContractorDocumentId, List<SubContractorDocument> subContractorDocumentList)
        {
            throw new NotImplementedException();
        }

        public List<Worker> GetWorkersBySubContractorId(int id)
        {
            throw new NotImplementedException();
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

        public List<DocumentModel> GetAllContractorDocumentList(int workId, int workerId, int subContractorId, int parentId, int freelancer)
        {
            throw new NotImplementedException();
        }

        public List<DocumentModel> GetAllWorkerDocumentList(int workId, int workerId, int subContractorId, int? workerType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The active types that contractors hand in.
        /// </summary>
        public List<DocumentType> GetContractorDocumentTypeList()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.DocumentTypes.Where(t => t.IsActive && t.IsContractor).OrderBy(t => t.Name).ToList();
        }

        public bool MarkContractorDocument(int subContractorId, int workId, int docTypeId, int state, string expDate, int subContractorDocumentId, int general, int specific, int authPay, int userId)
        {
            throw new NotImplementedException();
        }

        public List<SubContractor> SubcontractorContractorDocList(int? workId)
        {
            throw new NotImplementedException();
        }

        public List<Worker> ContractorWorkerDocList(int subContractorId, int? workId)
        {
            throw new NotImplementedException();
        }

        public List<SubContractorDocument> ContractorDocForSecurity(int subContractorId, int? workId)
        {
            throw new NotImplementedException();
        }

        public List<WorkerDocument> WorkerDocForSecurity(int workerId, int? workId)
        {
            throw new NotImplementedException();
        }

        public bool ApproveDocument(int id, string text)
        {
            throw new NotImplementedException();
        }

        public List<Work> WorkListForSecurityDoc()
        {
            throw new NotImplementedException();
        }

        public void SaveAuthPayLog(int? cId, int? workerId, int? workId, int lastChangeBy, int status, int general, int specific)
        {
            throw new NotImplementedException();
        }

        public List<WorkerDocument> GetExpirationDocumentListbyWorker(int workId, int workerId)
        {
            throw new NotImplementedException();
        }

        public List<SubContractorDocument> GetExpirationDocumentListbyContractor(int workId, int contractorId)
        {
            throw new NotImplementedException();
        }

        public SubContractor GetSubContractorbyId(int id)
        {
            throw new NotImplementedException();
        }

        public bool ExpireDocumentDelete(int documentId, int docType)
        {
            throw new NotImplementedException();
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

        public List<EventBasedDocument> EventBasedDocumentsFromDocumentsFromView(int contractorId)
        {
            throw new NotImplementedException();
        }

        public List<int> ContractorsWithExpiredDocuments()
        {
            throw new NotImplementedException();
        }

        public List<int> WorkersWithExpiredDocuments()
        {
            throw new NotImplementedException();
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
            throw new NotImplementedException();
        }

        public bool UpdateContractorDocumentDetails(SubContractorDocument contractorDocument)
        {
            throw new NotImplementedException();
        }

        public void RemoveWorkerDocuments(int workerId)
        {
            using var context = new rPlanControlContext(_configuration);
            context.WorkerDocuments.Where(d => d.WorkerId == workerId).ExecuteDelete();
        }
    }
}
