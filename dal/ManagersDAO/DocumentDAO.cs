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
            throw new NotImplementedException();
        }

        public List<DocumentType> GetAllDocType(int onlyActive)
        {
            throw new NotImplementedException();
        }

        public void DocumentTypeSave(DocumentType documentType)
        {
            throw new NotImplementedException();
        }

        public List<SubContractorDocument> CheckContractorDocument(int documentTypeId)
        {
            throw new NotImplementedException();
        }

        public int UnsubcribeContractorDocument(int documentTypeId)
        {
            throw new NotImplementedException();
        }

        public int CheckWorkerDocument(int documentTypeId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteDocumentType(int documentTypeId)
        {
            throw new NotImplementedException();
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

        public bool SaveDocumentMaintanaceConfig(DocumentType dt)
        {
            throw new NotImplementedException();
        }

        public bool SaveDocumentMaintanaceConfigNew(DocumentType dt)
        {
            throw new NotImplementedException();
        }

        public List<DocumentModel> GetAllContractorDocumentList(int workId, int workerId, int subContractorId, int parentId, int freelancer)
        {
            throw new NotImplementedException();
        }

        public List<DocumentModel> GetAllWorkerDocumentList(int workId, int workerId, int subContractorId, int? workerType)
        {
            throw new NotImplementedException();
        }

        public List<DocumentType> GetContractorDocumentTypeList()
        {
            throw new NotImplementedException();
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

        public List<string> GetDocumentListByContractor(int contractorId)
        {
            throw new NotImplementedException();
        }

        public List<string> GetDocumentListByWorkerType(WorkerType workerType)
        {
            throw new NotImplementedException();
        }

        public List<string> GetSubContractorDocumentList()
        {
            throw new NotImplementedException();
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
            throw new NotImplementedException();
        }

        public bool UpdateAttachments(int documentTypeId, string attachments)
        {
            throw new NotImplementedException();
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
