using Microsoft.EntityFrameworkCore;
using rPlanControl.bll;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;
using Xunit;

namespace rPlanControl.tests
{
    public class AuthorizeTests : DatabaseTest
    {
        public AuthorizeTests(DatabaseFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void AuthorisationNeedsAValidCopyOfEachRequiredTypeAndAnExpiredOneFails()
        {
            using (var context = Context())
                context.DocumentTypes.ExecuteUpdate(s => s.SetProperty(t => t.IsActive, false));
            var contractor = new SubContractor { Name = "Pintors" };
            new ContractistesService(_configuration).SubContractorEdit(contractor);
            var worker = new Worker { Name = "Joan", SubContractorId = contractor.SubContractorId };
            var second = new Worker { Name = "Pere", SubContractorId = contractor.SubContractorId };
            var insurance = new DocumentType { Name = "Assegurança", IsActive = true, IsContractor = true, General = true, AuthPay = true };
            var training = new DocumentType { Name = "Formació", IsActive = true, General = true, AuthPay = true };
            var plan = new DocumentType { Name = "Pla", IsActive = true, IsContractor = true };
            Add(worker, second, insurance, training, plan);
            Add(new SubContractorDocument { SubContractorId = contractor.SubContractorId, DocumentTypeId = insurance.DocumentTypeId, State = 1, ExpirationDate = DateTime.Today },
                new SubContractorDocument { SubContractorId = contractor.SubContractorId, WorkId = 96, DocumentTypeId = plan.DocumentTypeId },
                new WorkerDocument { WorkerId = second.WorkerId, DocumentTypeId = training.DocumentTypeId, State = 1 },
                new WorkerDocument { WorkerId = worker.WorkerId, DocumentTypeId = training.DocumentTypeId, State = 1, ExpirationDate = DateTime.Today.AddDays(-1) });
            var service = new AuthorizeService(_configuration);

            Assert.Equal(1, service.Authorize(contractor.SubContractorId, AppEnums.AuthorizeType.Contractor));
            Assert.Equal(0, service.Authorize(worker.WorkerId, AppEnums.AuthorizeType.Worker));
            Assert.Equal((0, 1), (service.AuthorizeWorker(second.WorkerId, contractor.SubContractorId, 96), service.AuthorizeWorkerPay(second.WorkerId, contractor.SubContractorId, 96)));
            Assert.Equal((0, 1), (service.AuthorizeContractorPay(contractor.SubContractorId), service.AuthorizeContractorPay(contractor.SubContractorId, second.WorkerId)));
            Assert.Equal(new[] { "Joan: Formació" }, service.GetExpiryContractors()["Pintors"]);
        }
    }
}
