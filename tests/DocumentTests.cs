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
    }
}
