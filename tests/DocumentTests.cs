using rPlanControl.bll;
using rPlanControl.dal;
using rPlanControl.dal.Entities;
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
            var type = new DocumentType { Name = name, IsActive = true, IsContractor = contractor, General = general, Specific = !general, WorkerType = workerType };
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
            stored.IsActive = true;
            _documents.DocumentTypeSave(stored);
            Assert.Contains(_documents.GetContractorDocumentTypeList(), t => t.DocumentTypeId == type.DocumentTypeId);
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
            var listed = new SubContractorDocument { SubContractorId = 3, WorkId = 90, DocumentTypeId = type.DocumentTypeId };
            var links = new List<WorkContractor> { new WorkContractor { WorkId = 90, SubContractorId = 1 }, new WorkContractor { WorkId = 90, SubContractorId = 2 } };
            _documents.SaveContractorDocumentConfig(new SubContractorDocument { DocumentTypeId = type.DocumentTypeId }, links, new List<SubContractorDocument> { listed });

            Assert.Equal("Pla de seguretat", _documents.GetContractorWorkerDocumentTypeList(90).Single().Name);
            var required = _documents.GetSubContractorDocumentListbyWorkContractId(90, type.DocumentTypeId);
            Assert.Equal(new[] { 1, 2, 3 }, required.Select(d => d.SubContractorId).Order());
            var first = _documents.SubCotrDocInSubContractList(90, 1).Single();
            Assert.True(_documents.DeleteSubContractorDocument(first.SubContractorDocumentId, new List<SubContractorDocument> { listed }));
            Assert.Equal(2, _documents.GetSubContractorDocumentListbyWorkContractId(90, type.DocumentTypeId).Single().SubContractorId);
        }

        [Fact]
        public void ContractorDocumentsAreHandedInMarkedAndRemovedWithALogRow()
        {
            var type = Type("TC2", true);
            var document = new SubContractorDocument { SubContractorId = 4, WorkId = 91, DocumentTypeId = type.DocumentTypeId, FileName = "tc2.pdf" };
            _documents.SaveSubContractorDocument(document, 1, 0, 1, 77);
            _documents.MarkContractorDocument(4, 91, type.DocumentTypeId, 1, "31/12/2026", document.SubContractorDocumentId, 1, 0, 0, 78);

            var stored = _documents.GetSubContractorDocbyId(document.SubContractorDocumentId);
            Assert.Equal((1, new DateTime(2026, 12, 31), 78), (stored.State, stored.ExpirationDate.Value, stored.LastChangeBy.Value));
            Assert.True(_documents.RemoveSubContractDocument(document.SubContractorDocumentId, 4, 91, 79, 1, 0, 0));
            Assert.Null(_documents.GetSubContractorDocumentbyId(document.SubContractorDocumentId));
            using var context = Context();
            Assert.Equal(new[] { (1, 77), (0, 78), (0, 79) },
                context.AuthPayLogs.Where(l => l.SubContractorId == 4 && l.WorkId == 91).OrderBy(l => l.Date).Select(l => new ValueTuple<int, int>(l.Status, l.LastChangeBy)));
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
    }
}
