/*
 * Forwards document-type, contractor-document and worker-document calls to one DocumentDAO. No
 * method has a try/catch, so exceptions reach callers unchanged. Apart from unwrapping the work id
 * in MarkContractorDocument, only GetEventBasedDocumentsList does work of its own. It takes rows
 * from the data-access object and builds a text listing: a generic block split into contractor and
 * worker parts, then a specific block grouped by work, with each block dropped when it has no
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using rPlanControl.dal;
using rPlanControl.dal.Entities;
using rPlanControl.dal.ManagersDAO;
using rPlanControl.dal.Models;

namespace rPlanControl.bll
{
    public class DocumentService : BaseService
    {
        private readonly DocumentDAO documentDAO;

        private readonly ILogger _logger;

        /// <summary>
        /// The parameter shares the base field's name, so the data-access object is built from the
        /// parameter, which is the same object the base stores.
        /// </summary>
        public DocumentService(IConfiguration _configuration) : base(_configuration)
        {
            documentDAO = new DocumentDAO(_configuration);
        }

        /// <summary>
        /// Same as the constructor above, except that the logger is also handed to the data-access
        /// object.
        /// </summary>
        public DocumentService(IConfiguration _configuration, ILogger logger) : base(_configuration)
        {
            documentDAO = new DocumentDAO(_configuration, logger);
        }

        public DocumentType DocumentTypeGeybyId(int id)
        {
            return documentDAO.DocumentTypeGeybyId(id);
        }
        /// <summary>
        /// onlyActive defaults to 0 and is passed as an int, and the data-access object decides its
        /// effect.
        /// </summary>
        public List<DocumentType> GetAllDocType(int onlyActive = 0)
        {
            return documentDAO.GetAllDocType(onlyActive);
        }


        public void DocumentTypeSave(DocumentType documentType)
        {
            documentDAO.DocumentTypeSave(documentType);
        }

        /// <summary>
        /// Returns the contractor documents found for the type as a list, while CheckWorkerDocument
        /// returns an int for the same kind of type id.
        /// </summary>
        public List<SubContractorDocument> CheckContractorDocument(int documentTypeId)
        {
            return documentDAO.CheckContractorDocument(documentTypeId);
        }

        public int UnsubcribeContractorDocument(int documentTypeId)
        {
            return documentDAO.UnsubcribeContractorDocument(documentTypeId);
        }
        public int CheckWorkerDocument(int documentTypeId)
        {
            return documentDAO.CheckWorkerDocument(documentTypeId);
        }

        public bool DeleteDocumentType(int documentTypeId)
        {
            return documentDAO.DeleteDocumentType(documentTypeId);
        }

        public List<ContracatorDocumentModel> GetContractorWorkerDocumentTypeList(int workId)
        {
            return documentDAO.GetContractorWorkerDocumentTypeList(workId);
        }

        /// <summary>
        /// The single document and both lists go to the data-access object together in one call, as
        /// given.
        /// </summary>
        public void SaveContractorDocumentConfig(SubContractorDocument subContractorDocument, List<WorkContractor> workContractorList, List<SubContractorDocument> subContractorDocumentList)
        {
            documentDAO.SaveContractorDocumentConfig(subContractorDocument, workContractorList, subContractorDocumentList);
        }
        public SubContractorDocument GetSubContractorDocumentbyId(int subContractorDocumentId)
        {
            return documentDAO.GetSubContractorDocumentbyId(subContractorDocumentId);
        }

        public List<SubContractorDocument> GetSubContractorDocumentListbyWorkContractId(int workId, int documentTypeId)
        {
            return documentDAO.GetSubContractorDocumentListbyWorkContractId(workId, documentTypeId);
        }


        /// <summary>
        /// Takes the same argument as GetSubContractorDocumentbyId but is served by a different
        /// data-access method.
        /// </summary>
        public SubContractorDocument GetSubContractorDocbyId(int subContractorDocumentId)
        {
            return documentDAO.GetSubContractorDocbyId(subContractorDocumentId);
        }

        public List<SubContractorDocument> SubCotrDocInSubContractList(int workId, int subcontractorId)
        {
            return documentDAO.SubCotrDocInSubContractList(workId, subcontractorId);
        }

        public List<WorkContractor> WorkContractorList(int workId)
        {
            return documentDAO.WorkContractorList(workId);
        }

        /// <summary>
        /// General, specific and authPay are ints passed as given, with userId last.
        /// RemoveSubContractDocument takes userId before those three, so argument order differs
        /// between the two.
        /// </summary>
        public void SaveSubContractorDocument(SubContractorDocument cd, int General, int specific, int authPay, int userId)
        {
            documentDAO.SaveSubContractorDocument(cd, General, specific, authPay, userId);
        }


        /// <summary>
        /// ExpDate is a string, and no parsing or format check happens here.
        /// </summary>
        public bool EditWorkerDocument(int workerDocumentId, string ExpDate, int authpay)
        {
            return documentDAO.EditWorkerDocument(workerDocumentId, ExpDate, authpay);
        }

        public bool RemoveSubContractDocument(int subContractDocumentId, int cId, int wId, int userId, int general, int specific, int authPay)
        {
            return documentDAO.RemoveSubContractDocument(subContractDocumentId, cId, wId, userId, general, specific, authPay);
        }

        public List<ContracatorDocumentModel> GetInWorkerDocumentList(int workId, int workerId, int subContractorId)
        {
            return documentDAO.GetInWorkerDocumentList(workId, workerId, subContractorId);
        }
        /// <summary>
        /// ExpDate stays a string here, and the three int flags pass through in the order general,
        /// specific, authpay.
        /// </summary>
        public bool MarkWorkerDocument(int workId, int documentTypeId, int workerId, string ExpDate, int general, int specific, int authpay)
        {
            return documentDAO.MarkWorkerDocument(workId, documentTypeId, workerId, ExpDate, general, specific, authpay);
        }

        public bool UnmarkRemoveWorkerDocument(int workerDocumentId)
        {
            return documentDAO.UnmarkRemoveWorkerDocument(workerDocumentId);
        }

        public int UploadWorkerDocumentFile(WorkerDocument wd, int general, int specific, int authPay)
        {
            return documentDAO.UploadWorkerDocumentFile(wd, general, specific, authPay);
        }

        public void UpdateWorkerDocumentFile(WorkerDocument wd)
        {
            documentDAO.UpdateWorkerDocumentFile(wd);
        }

        public WorkerDocument WorkerDocumentbyId(int workerDocumentId)
        {
            return documentDAO.WorkerDocumentbyId(workerDocumentId);
        }

        /// <summary>
        /// The id and the list are handed over together, and the data-access object decides how the
        /// list is used.
        /// </summary>
        public bool DeleteSubContractorDocument(int subContractorDocumentId, List<SubContractorDocument> subcontractorDocumentList)
        {
            return documentDAO.DeleteSubContractorDocument(subContractorDocumentId, subcontractorDocumentList);
        }

        public List<Worker> GetWorkersBySubContractorId(int Id)
        {
            return documentDAO.GetWorkersBySubContractorId(Id);
        }

        /// <summary>
        /// SaveDocumentMaintanaceConfig and SaveDocumentMaintanaceConfigNew take the same
        /// DocumentType but call different data-access methods.
        /// </summary>
        public bool SaveDocumentMaintanaceConfig(DocumentType dt)
        {
            return documentDAO.SaveDocumentMaintanaceConfig(dt);
        }

        public bool SaveDocumentMaintanaceConfigNew(DocumentType dt)
        {
            return documentDAO.SaveDocumentMaintanaceConfigNew(dt);
        }

        /// <summary>
        /// parentId and freelancer are ints passed as given, and the data-access object builds the
        /// document list.
        /// </summary>
        public List<DocumentModel> GetAllContractorDocumentList(int workId, int workerId, int subContractorId, int parentId, int freelancer)
        {
            return documentDAO.GetAllContractorDocumentList(workId, workerId, subContractorId, parentId, freelancer);
        }

        /// <summary>
        /// workerType defaults to null and is passed on as null when omitted.
        /// </summary>
        public List<DocumentModel> GetAllWorkerDocumentList(int workId, int workerId, int subContractorId, int? workerType = null)
        {
            return documentDAO.GetAllWorkerDocumentList(workId, workerId, subContractorId, workerType);
        }

        public List<DocumentType> GetContractorDocumentTypeList()
        {
            return documentDAO.GetContractorDocumentTypeList();
        }

        /// <summary>
        /// workId must have a value, because reading .Value on a null int? throws
        /// InvalidOperationException before the data-access object is called. The other methods
        /// here pass a nullable work id through as is.
        /// </summary>
        public bool MarkContractorDocument(int subContractorId, int? workId, int DocTypeId, int state, string ExpDate, int subContractorDocumentId, int general, int specific, int authPay, int userId)
        {
            return documentDAO.MarkContractorDocument(subContractorId, workId.Value, DocTypeId, state, ExpDate, subContractorDocumentId, general, specific, authPay, userId);
        }

        public List<SubContractor> SubcontractorContractorDocList(int? workId)
        {
            return documentDAO.SubcontractorContractorDocList(workId);
        }

        public List<Worker> ContractorWorkerDocList(int subContractorId, int? workId)
        {
            return documentDAO.ContractorWorkerDocList(subContractorId, workId);
        }

        public List<SubContractorDocument> ContractorDocForSecurity(int subContractorId, int? workid)
        {
            return documentDAO.ContractorDocForSecurity(subContractorId, workid);
        }
        public List<WorkerDocument> WorkerDocForSecurity(int workerId, int? workId)
        {
            return documentDAO.WorkerDocForSecurity(workerId, workId);
        }

        public bool ApproveDocument(int id, string text)
        {
            return documentDAO.ApproveDocument(id, text);
        }

        public List<Work> WorkListForSecurityDoc()
        {
            return documentDAO.WorkListForSecurityDoc();
        }

        /// <summary>
        /// The three ids may be null and are passed on as null.
        /// </summary>
        public void SaveAuthPayLog(int? cId, int? workerId, int? workId, int lastChangeBy, int status, int general, int specific)
        {
            documentDAO.SaveAuthPayLog(cId, workerId, workId, lastChangeBy, status, general, specific);
        }

        public List<WorkerDocument> GetExpirationDocumentListbyWorker(int workId, int workerId)
        {
            return documentDAO.GetExpirationDocumentListbyWorker(workId, workerId);
        }

        public List<SubContractorDocument> GetExpirationDocumentListbyContractor(int workId, int contractorId)
        {
            return documentDAO.GetExpirationDocumentListbyContractor(workId, contractorId);
        }

        public SubContractor GetSubContractorbyId(int id)
        {
            return documentDAO.GetSubContractorbyId(id);
        }

        /// <summary>
        /// documentId and docType are both ints passed as given, and the data-access object decides
        /// what docType selects.
        /// </summary>
        public bool ExpireDocumentDelete(int documentId, int docType)
        {
            return documentDAO.ExpireDocumentDelete(documentId, docType);
        }

        /// <summary>
        /// Retrives the mandatory documents for the contractors
        /// </summary>
        /// <param name="contractorId"></param>
        /// <returns></returns>
        public List<string> GetDocumentListByContractor(int contractorId)
        {
            return documentDAO.GetDocumentListByContractor(contractorId);
        }

        /// <summary>
        /// Retrives the mandatory documents for the workers
        /// </summary>
        /// <param name="workerType"></param>
        /// <returns></returns>
        public List<string> GetDocumentListByWorkerType(WorkerType workerType)
        {
            return documentDAO.GetDocumentListByWorkerType(workerType);
        }

        public List<string> GetSubContractorDocumentList()
        {
            return documentDAO.GetSubContractorDocumentList();
        }

        /// <summary>
        /// Builds display lines from the event-based rows read for contractorId. Generic rows go to
        /// the first block under Contractista: or Treballadors:, numbered and without repeats.
        /// Other rows go to the second block under an OBRA: heading for each work. For example, two
        /// generic contractor rows for document A with no expiration date, plus one specific worker
        /// row for document B of worker X on work W, give: Documents Genèrics, Contractista:, 1) A
        /// (No enviat), the specific heading, a space entry, OBRA: W, Treballadors:, 1) X: B (No
        /// enviat).
        /// </summary>
        public List<string> GetEventBasedDocumentsList(int contractorId)
        {
            List<string> docs = new List<string>(); 
            List<string> contractorDocs = new List<string>(); 
            List<string> workerDocs = new List<string>();
            List<EventBasedDocument> eventBasedDocuments = documentDAO.EventBasedDocumentsFromDocumentsFromView(contractorId);

            // contractorIndex numbers lines in the generic block and workerIndex numbers lines in
            // the specific block; both restart at 1 when a part heading is added.
            int contractorIndex = 1;
            int workerIndex = 1;
            bool isContractorWorkDoc = false;
            bool isWorkerWorkDoc = false;
            contractorDocs.Add("Documents Genèrics");
            // The newline inside this heading, and the single-space entries added before each work
            // heading, become blank lines in any text that writes one entry per line.
            workerDocs.Add("\nDocuments Específics");
            

            foreach (EventBasedDocument item in eventBasedDocuments)
            {
                if(item.IsGeneric)
                {
                    // Each part heading is added only the first time its kind appears; later lines
                    // are appended at the end of the block in input order and continue the current
                    // counter.
                    if(item.IsContractor)
                    {
                        if (!(contractorDocs.Exists(delegate (string doc) { return doc.Equals("Contractista:"); })))
                        {
                            contractorIndex = 1;
                            contractorDocs.Add("Contractista:");
                        }
                        // Dates show day, month and a year of at most two digits with no leading
                        // zero (format y) in the invariant culture. A row with no expiration date
                        // shows No enviat.
                        string lineValue = string.Format("{0} ({1})", item.DocumentName, item.ExpirationDate != null ? item.ExpirationDate.Value.ToString("dd/MM/y", CultureInfo.InvariantCulture) : "No enviat");
                        // A line already listed, whatever its number, is skipped and not counted.
                        if (!(contractorDocs.Exists(delegate (string doc) { return doc.EndsWith(") " + lineValue); })))
                        {
                            contractorDocs.Add(contractorIndex++ + ") " + lineValue);
                        }
                    }
                    else
                    {
                        // Reaching the worker part resets contractorIndex to 1, so worker lines
                        // are numbered from 1, independently of the contractor lines.
                        if (!(contractorDocs.Exists(delegate (string doc) { return doc.Equals("Treballadors:"); })))
                        {
                            contractorIndex = 1;
                            contractorDocs.Add("Treballadors:");
                        }
                        // Worker lines carry the worker name before the document name, and the
                        // repeat check compares this whole text after the number.
                        string lineValue = string.Format("{0}: {1} ({2})", item.WorkerName, item.DocumentName, item.ExpirationDate != null ? item.ExpirationDate.Value.ToString("dd/MM/y", CultureInfo.InvariantCulture) : "No enviat");
                        if (!(contractorDocs.Exists(delegate (string doc) { return doc.EndsWith(") " + lineValue); })))
                        {
                            contractorDocs.Add(contractorIndex++ + ") " + lineValue);
                        }
                    }
                }
                else
                {
                    // A work heading is added only the first time its name appears, and both flags
                    // are raised only then, so each part of that work gets one heading.
                    if (!(workerDocs.Exists(delegate (string doc) { return doc.Equals("OBRA: " + item.WorkName); })))
                    {
                        workerDocs.Add(" ");
                        workerDocs.Add("OBRA: "+item.WorkName);
                        isContractorWorkDoc = true;
                        isWorkerWorkDoc = true;
                    }

                    if (item.IsContractor)
                    {
                        // The flag makes Contractista: appear once for each newly headed work and
                        // restarts the numbering for that part.
                        if(isContractorWorkDoc)
                        {
                            isContractorWorkDoc = false;
                            workerIndex = 1;
                            workerDocs.Add("Contractista:");
                        }
                        string lineValue = string.Format("{0}) {1} ({2})", workerIndex, item.DocumentName, item.ExpirationDate != null ? item.ExpirationDate.Value.ToString("dd/MM/y", CultureInfo.InvariantCulture) : "No enviat");
                        // Specific lines are not checked for repeats, so a row returned twice is
                        // listed twice.
                        workerDocs.Add(lineValue);
                    }
                    else
                    {
                        if (isWorkerWorkDoc)
                        {
                            isWorkerWorkDoc = false;
                            workerIndex = 1;
                            workerDocs.Add("Treballadors:");
                        }
                        string lineValue = string.Format("{0}) {1}: {2} ({3})", workerIndex, item.WorkerName, item.DocumentName, item.ExpirationDate != null ? item.ExpirationDate.Value.ToString("dd/MM/y", CultureInfo.InvariantCulture) : "No enviat");
                        workerDocs.Add(lineValue);
                    }
                    // Counts every specific row, so workerIndex is above 1 as soon as any specific
                    // row has been seen.
                    workerIndex++;
                }

            }

            // contractorIndex is 1 only when no generic line was added after the last heading
            // reset, and the generic block is then dropped together with its headings. workerIndex
            // is 1 only when there were no specific rows.
            if (contractorIndex == 1)
                contractorDocs.Clear();
            if (workerIndex == 1)
                workerDocs.Clear();

            docs.AddRange(contractorDocs);
            docs.AddRange(workerDocs);

            return docs;
        }

        /// <summary>
        /// Returns ids only, and the data-access object owns the rules for what counts as expired.
        /// </summary>
        public List<int> ContractorsWithExpiredDocuments()
        {
            return documentDAO.ContractorsWithExpiredDocuments();
        }

        public List<int> WorkersWithExpiredDocuments()
        {
            return documentDAO.WorkersWithExpiredDocuments();
        }

        /// <summary>
        /// attachments is one string passed as is. SaveAttachments and UpdateAttachments take the
        /// same arguments but call different data-access methods.
        /// </summary>
        public bool SaveAttachments(int documentTypeId, string attachments)
        {
            return documentDAO.SaveAttachments(documentTypeId, attachments);
        }

        public bool UpdateAttachments(int documentTypeId, string attachments)
        {
            return documentDAO.UpdateAttachments(documentTypeId, attachments);
        }

        public bool UpdateWorkerDocumentDetails(WorkerDocument workerDocument)
        {
            return documentDAO.UpdateWorkerDocumentDetails(workerDocument);
        }

        public bool UpdateContractorDocumentDetails(SubContractorDocument contractorDocument)
        {
            return documentDAO.UpdateContractorDocumentDetails(contractorDocument);
        }
    }


}
