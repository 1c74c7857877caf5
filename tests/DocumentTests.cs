using Microsoft.EntityFrameworkCore;
using rPlanControl.bll;
using rPlanControl.dal;
using rPlanControl.dal.Entities;
using rPlanControl.dal.enums;
using Xunit;

namespace rPlanControl.tests
{
    public class DocumentTests : DatabaseTest
    {
        private readonly DocumentService _documents;

        public DocumentTests(DatabaseFixture fixture) : base(fixture)
        {
            _documents = new DocumentService(_configuration);
        }

        private DocumentType Type(string name, bool contractor, bool general = true, int? workerType = null)
        {
            var type = new DocumentType { Name = name, IsActive = true, IsContractor = contractor, General = general, WorkerType = workerType };
            _documents.DocumentTypeSave(type);
            return type;
        }

        [Fact]
        public void TypesAreSavedConfiguredGivenAttachmentsAndListedWhenActive()
        {
            var type = new DocumentType { Name = "Pla de seguretat", IsContractor = true };
            _documents.SaveDocumentMaintanaceConfigNew(type);
            _documents.SaveDocumentMaintanaceConfig(new DocumentType { DocumentTypeId = type.DocumentTypeId, IsContractor = true, AuthPay = true, ValidityMonths = 12 });
            _documents.SaveAttachments(type.DocumentTypeId, "model.pdf");

            var stored = _documents.DocumentTypeGeybyId(type.DocumentTypeId);
            Assert.Equal(("Pla de seguretat", true, 12, "model.pdf"), (stored.Name, stored.AuthPay, stored.ValidityMonths.Value, stored.Attachments));
            Assert.DoesNotContain(_documents.GetAllDocType(1), t => t.DocumentTypeId == type.DocumentTypeId);
        }

        [Fact]
        public void ATypeIsDeletedOnceItsCopiesWithoutAFileAreUnsubscribed()
        {
            var type = Type("Assegurança", true);
            Add(new SubContractorDocument { DocumentTypeId = type.DocumentTypeId },
                new SubContractorDocument { DocumentTypeId = type.DocumentTypeId, FileName = "polissa.pdf" },
                new WorkerDocument { DocumentTypeId = type.DocumentTypeId });

            Assert.Equal(2, _documents.CheckContractorDocument(type.DocumentTypeId).Count);
            Assert.Equal(1, _documents.CheckWorkerDocument(type.DocumentTypeId));
            Assert.Equal(1, _documents.UnsubcribeContractorDocument(type.DocumentTypeId));
            Assert.True(_documents.DeleteDocumentType(type.DocumentTypeId));
        }

        [Fact]
        public void RequiredNamesAreTheActiveGeneralTypesOfContractorsOrOfTheWorkerType()
        {
            Type("REA", true);
            Type("Formació en alçada", false, true, (int)WorkerType.Employee);
            Type("Alta d'autònom", false, true, (int)WorkerType.Freelancer);
            Type("Formació del lloc", false, true);
            Type("Pla d'obra", true, false);

            Assert.Contains("REA", _documents.GetDocumentListByContractor(1));
            Assert.DoesNotContain("Pla d'obra", _documents.GetDocumentListByContractor(1));
            Assert.Contains("Pla d'obra", _documents.GetSubContractorDocumentList());
            var employee = _documents.GetDocumentListByWorkerType(WorkerType.Employee);
            Assert.Contains("Formació en alçada", employee);
            Assert.Contains("Formació del lloc", employee);
            Assert.DoesNotContain("Alta d'autònom", employee);
        }

        [Fact]
        public void AWorkRequiresATypeOfEachListedContractorAndTheRequirementsAreDeleted()
        {
            var type = Type("Pla de seguretat", true, false);
            var listed = new SubContractorDocument { SubContractorId = 903, WorkId = 90, DocumentTypeId = type.DocumentTypeId };
            var links = new List<WorkContractor> { new WorkContractor { WorkId = 90, SubContractorId = 901 }, new WorkContractor { WorkId = 90, SubContractorId = 902 } };
            _documents.SaveContractorDocumentConfig(new SubContractorDocument { DocumentTypeId = type.DocumentTypeId }, links, new List<SubContractorDocument> { listed });

            Assert.Equal("Pla de seguretat", _documents.GetContractorWorkerDocumentTypeList(90).Single().Name);
            var required = _documents.GetSubContractorDocumentListbyWorkContractId(90, type.DocumentTypeId);
            Assert.Equal(new[] { 901, 902, 903 }, required.Select(d => d.SubContractorId).Order());
            var first = _documents.SubCotrDocInSubContractList(90, 901).Single();
            Assert.True(_documents.DeleteSubContractorDocument(first.SubContractorDocumentId, new List<SubContractorDocument> { listed }));
            Assert.Equal(902, _documents.GetSubContractorDocumentListbyWorkContractId(90, type.DocumentTypeId).Single().SubContractorId);
        }

        [Fact]
        public void ContractorDocumentsAreHandedInMarkedAndRemovedWithALogRow()
        {
            var type = Type("TC2", true);
            var document = new SubContractorDocument { SubContractorId = 904, WorkId = 91, DocumentTypeId = type.DocumentTypeId, FileName = "tc2.pdf" };
            _documents.SaveSubContractorDocument(document, 1, 0, 1, 77);
            _documents.MarkContractorDocument(904, 91, type.DocumentTypeId, 1, "31/12/2026", document.SubContractorDocumentId, 1, 0, 0, 78);

            var stored = _documents.GetSubContractorDocbyId(document.SubContractorDocumentId);
            Assert.Equal((1, new DateTime(2026, 12, 31), 78), (stored.State, stored.ExpirationDate.Value, stored.LastChangeBy.Value));
            Assert.True(_documents.RemoveSubContractDocument(document.SubContractorDocumentId, 904, 91, 79, 1, 0, 0));
            Assert.Null(_documents.GetSubContractorDocumentbyId(document.SubContractorDocumentId));
            Assert.False(_documents.RemoveSubContractDocument(document.SubContractorDocumentId, 904, 91, 80, 1, 0, 0));
            using var context = Context();
            Assert.Equal(new[] { (1, 77), (0, 78), (0, 79) },
                context.AuthPayLogs.Where(l => l.SubContractorId == 904 && l.WorkId == 91).OrderBy(l => l.Date).Select(l => new ValueTuple<int, int>(l.Status, l.LastChangeBy)));
        }

        [Fact]
        public void AContractorsListHasEachRequiredTypeWithItsCopy()
        {
            var type = Type("Certificat d'Hisenda", true);
            var contractor = new SubContractor { Name = "Autònom", ParentId = 5, IsFreelancer = true };
            new ContractistesService(_configuration).SubContractorEdit(contractor);
            _documents.MarkContractorDocument(contractor.SubContractorId, 0, type.DocumentTypeId, 1, "", 0, 0, 0, 0, 1);
            _documents.SaveContractorDocumentConfig(new SubContractorDocument { DocumentTypeId = type.DocumentTypeId },
                new List<WorkContractor> { new WorkContractor { WorkId = 92, SubContractorId = contractor.SubContractorId } }, new List<SubContractorDocument>());

            var row = _documents.GetAllContractorDocumentList(0, 0, 0, 5, 1).Single(r => r.DocumentTypeId == type.DocumentTypeId);
            Assert.Equal(("Autònom", 1), (row.OwnerName, row.State.Value));
            Assert.Equal(0, _documents.GetAllContractorDocumentList(92, 0, contractor.SubContractorId, 0, 0).Single().State);
            Assert.Contains(_documents.SubcontractorContractorDocList(92), s => s.SubContractorId == contractor.SubContractorId);
        }

        [Fact]
        public void WorkerDocumentsAreMarkedUploadedEditedAndListedWithTheRequiredTypes()
        {
            var type = Type("Revisió mèdica", false, true, (int)WorkerType.Freelancer);
            var general = Type("Formació", false);
            var worker = new Worker { Name = "Pere", SubContractorId = 906, WorkerType = (int)WorkerType.Freelancer };
            new WorkerService(_configuration).WorkerEdit(worker);
            _documents.MarkWorkerDocument(0, type.DocumentTypeId, worker.WorkerId, "30/06/2027", 1, 0, 1);
            var upload = new WorkerDocument { WorkerId = worker.WorkerId, WorkId = 93, DocumentTypeId = type.DocumentTypeId, FileName = "a.pdf" };
            var id = _documents.UploadWorkerDocumentFile(upload, 0, 1, 0);
            _documents.UpdateWorkerDocumentFile(new WorkerDocument { WorkerDocumentId = id, FileName = "b.pdf" });
            _documents.EditWorkerDocument(id, "01/01/2027", 1);

            var copy = _documents.GetInWorkerDocumentList(0, worker.WorkerId, 906).Single(m => m.DocumentTypeId == type.DocumentTypeId);
            Assert.Equal((1, new DateTime(2027, 6, 30)), (copy.State.Value, copy.ExpirationDate.Value));
            var uploaded = _documents.WorkerDocumentbyId(id);
            Assert.Equal(("b.pdf", new DateTime(2027, 1, 1), 1), (uploaded.FileName, uploaded.ExpirationDate.Value, uploaded.AuthPay));
            Assert.Equal("Pere", _documents.GetAllWorkerDocumentList(0, 0, 906, (int)WorkerType.Freelancer).Single(m => m.DocumentTypeId == type.DocumentTypeId).OwnerName);
            var employee = _documents.GetAllWorkerDocumentList(0, 0, 906, (int)WorkerType.Employee).Select(m => m.DocumentTypeId);
            Assert.Equal((true, false), (employee.Contains(general.DocumentTypeId), employee.Contains(type.DocumentTypeId)));
            Assert.True(_documents.UnmarkRemoveWorkerDocument(copy.DocumentId.Value));
        }

        [Fact]
        public void HandedInDocumentsAwaitReviewUntilApproved()
        {
            var work = new Work { Name = "Centre cívic" };
            var worker = new Worker { Name = "Laia", SubContractorId = 907 };
            Add(work, worker);
            Add(new SubContractorDocument { SubContractorId = 907, WorkId = work.WorkId, State = 1 });
            var id = _documents.UploadWorkerDocumentFile(new WorkerDocument { WorkerId = worker.WorkerId, WorkId = work.WorkId }, 0, 0, 0);

            Assert.Contains(_documents.WorkListForSecurityDoc(), w => w.WorkId == work.WorkId);
            Assert.Single(_documents.ContractorDocForSecurity(907, work.WorkId));
            Assert.Equal(worker.WorkerId, _documents.ContractorWorkerDocList(907, work.WorkId).Single().WorkerId);
            Assert.True(_documents.ApproveDocument(id, "Correcte"));
            Assert.Empty(_documents.WorkerDocForSecurity(worker.WorkerId, null));
            Assert.Equal("Correcte", _documents.WorkerDocumentbyId(id).ApprovalText);
        }

        [Fact]
        public void ExpiredDocumentsAreListedAndDeletedFromTheTableThatDocTypeNames()
        {
            var expired = new SubContractorDocument { SubContractorId = 908, WorkId = 94, ExpirationDate = DateTime.Today.AddDays(-1) };
            var workerCopy = new WorkerDocument { WorkerId = 995, ExpirationDate = DateTime.Today.AddDays(-1) };
            Add(expired, workerCopy, new SubContractorDocument { SubContractorId = 908, ExpirationDate = DateTime.Today });

            Assert.Equal(expired.SubContractorDocumentId, _documents.GetExpirationDocumentListbyContractor(0, 908).Single().SubContractorDocumentId);
            Assert.Single(_documents.GetExpirationDocumentListbyWorker(0, 995));
            Assert.Contains(908, _documents.ContractorsWithExpiredDocuments());
            Assert.Contains(995, _documents.WorkersWithExpiredDocuments());
            Assert.True(_documents.ExpireDocumentDelete(workerCopy.WorkerDocumentId, (int)DocType.Worker));
            Assert.False(_documents.ExpireDocumentDelete(workerCopy.WorkerDocumentId, (int)DocType.Contractor));
        }

        [Fact]
        public void TheSummaryListsWhatAContractorOwesGenericallyAndPerWorkNumberingEachLineOnce()
        {
            using (var context = Context())
                context.DocumentTypes.ExecuteUpdate(s => s.SetProperty(t => t.IsActive, false));
            var contractor = new SubContractor { Name = "Serralleria" };
            new ContractistesService(_configuration).SubContractorEdit(contractor);
            var worker = new Worker { Name = "Anna", SubContractorId = contractor.SubContractorId };
            var work = new Work { Name = "Escola" };
            Add(worker, work);
            Type("Assegurança", true);
            Type("Assegurança", true);
            var rea = Type("REA", true);
            Type("Formació", false);
            var plan = Type("Pla de seguretat", true, false);
            Add(new SubContractorDocument { SubContractorId = contractor.SubContractorId, DocumentTypeId = rea.DocumentTypeId, State = 1, ExpirationDate = new DateTime(2026, 3, 5) },
                new SubContractorDocument { SubContractorId = contractor.SubContractorId, WorkId = work.WorkId, DocumentTypeId = plan.DocumentTypeId });

            Assert.Equal(new[] { "Documents Genèrics", "Contractista:", "1) Assegurança (No enviat)", "2) REA (05/03/26)", "Treballadors:", "1) Anna: Formació (No enviat)",
                "\nDocuments Específics", " ", "OBRA: Escola", "Contractista:", "1) Pla de seguretat (No enviat)" },
                _documents.GetEventBasedDocumentsList(contractor.SubContractorId));
        }
    }
}
