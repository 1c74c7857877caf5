using rPlanControl.bll;
using rPlanControl.dal.Entities;
using rPlanControl.dal.enums;
using Xunit;

namespace rPlanControl.tests
{
    public class ContractorWorkTests : DatabaseTest
    {
        private readonly ContractistesService _contractors;
        private readonly WorkService _works;

        public ContractorWorkTests(DatabaseFixture fixture) : base(fixture)
        {
            _contractors = new ContractistesService(_configuration);
            _works = new WorkService(_configuration);
        }

        private SubContractor Contractor(string name, int? parentId = null)
        {
            var contractor = new SubContractor { Name = name, Email = name + "@example.com", ParentId = parentId };
            _contractors.SubContractorEdit(contractor);
            return contractor;
        }

        private (SubContractor main, SubContractor sub, Work work) ContractorsOnAWork()
        {
            var main = Contractor("Constructora", Contractor("Empresa").SubContractorId);
            var sub = Contractor("Lampisteria", main.SubContractorId);
            var work = new Work { Name = "Pavelló" };
            _works.SaveWork(work);
            _works.SaveWorkContractor(new WorkContractor { WorkId = work.WorkId, SubContractorId = main.SubContractorId, IsActive = true });
            _works.SaveWorkContractor(new WorkContractor { WorkId = work.WorkId, SubContractorId = sub.SubContractorId, ParentId = main.SubContractorId, IsActive = true });
            return (main, sub, work);
        }

        [Fact]
        public void ContractorsAreSavedFoundAndDeletedWithTheirAddresses()
        {
            var contractor = Contractor("Fusteria", Contractor("Empresa").SubContractorId);
            Add(new User { UserName = "fuster", Email = "cap@fusteria.cat", SubContractorId = contractor.SubContractorId });

            Assert.Equal(contractor.SubContractorId, _contractors.GetSubContractorByEmail("Fusteria@example.com").SubContractorId);
            Assert.Equal(new[] { "Fusteria@example.com", "cap@fusteria.cat" }, _contractors.GetContractorEmailList(contractor.SubContractorId));
            Assert.Null(_contractors.GetSubContractorById(_contractors.GetSyvinorID()).ParentId);
            _contractors.SubContractorDelete(contractor.SubContractorId);
            Assert.True(Assert.Single(_contractors.GetById(contractor.SubContractorId)).IsDeleted);
            Assert.DoesNotContain(_contractors.GetAll(), s => s.SubContractorId == contractor.SubContractorId);
        }

        [Fact]
        public void HierarchiesAndChoiceListsFollowTheParentsAndTheWorks()
        {
            var (main, sub, work) = ContractorsOnAWork();
            _works.DeleteWorkContractor(work.WorkId, sub.SubContractorId, false);
            Add(new WorkWorker { WorkId = work.WorkId, SubContractorId = main.SubContractorId });

            var company = _contractors.GetContractorHierarchy().Single(t => t.Subs.Any(s => s.Id == main.SubContractorId));
            Assert.Equal(sub.SubContractorId, company.Subs.Single().Subs.Single().Id);
            Assert.Equal(sub.SubContractorId, _contractors.GetContractorWorkHierarchy(work.WorkId).Single().Subs.Single().Id);
            Assert.Empty(_contractors.GetContractorWorkHierarchyByContractor(work.WorkId, sub.SubContractorId).Single().Subs);
            Assert.Equal(sub.SubContractorId, _contractors.SubContractorDropDown(main.SubContractorId).Single().SubContractorId);
            Assert.Equal("Pavelló", _contractors.GetContractorWork(main.SubContractorId, true).Single().Text);
            Assert.Empty(_contractors.GetContractorWork(sub.SubContractorId, true));
            Assert.Empty(_contractors.GetContractorWorkToDelete(main.SubContractorId));
            Assert.Equal(work.WorkId.ToString(), _contractors.GetContractorWorkToDelete(sub.SubContractorId).Single().Value);
        }

        [Fact]
        public void WorksMoveThroughTheirStatusesAndEmptyOnesAreDropped()
        {
            var work = new Work { Name = "Escola" };
            var empty = new Work();
            _works.SaveWork(work);
            _works.SaveWork(empty);
            Assert.Contains(_works.GetAllWorks(true), w => w.WorkId == work.WorkId);

            _works.WorkToExecution(work.WorkId, new DateTime(2026, 5, 4));
            Assert.Equal(new DateTime(2026, 5, 4), _works.GetWorkById(work.WorkId).ExecutionDate);
            Assert.Contains(_works.GetAllWorks(false), w => w.WorkId == work.WorkId);
            _works.WorkToStatus(work.WorkId, (int)WorkStatus.Finished);
            Assert.Equal(WorkStatus.Finished, _works.GetWorkById(work.WorkId).Status);

            _works.DeleteEmptyWork();
            Assert.Null(_works.GetWorkById(empty.WorkId));
            Assert.True(_works.DeleteWork(work.WorkId));
        }

        [Fact]
        public void ContractorsOnWorksAreListedThroughTheirUsersAndRemovedOrDeactivated()
        {
            var (main, sub, work) = ContractorsOnAWork();
            var user = new User { UserName = "lampista", SubContractorId = sub.SubContractorId };
            Add(user);

            Assert.Equal(work.WorkId, _works.ListWorkByContractor(user.UserId, true).Single().WorkId);
            Assert.Equal(main.SubContractorId, _works.GetWorkByContractor(user.UserId, work.WorkId, true).ParentId);
            Assert.Equal("Constructora, Lampisteria", _works.GetContractorsForWork(work.WorkId));
            Assert.True(_works.IsInitialWokAssignment(work.WorkId, main.SubContractorId));

            _works.DeleteWorkContractor(work.WorkId, sub.SubContractorId, false);
            Assert.Equal("Constructora", _works.GetContractorsForWork(work.WorkId));
            _works.DeleteWorkContractor(work.WorkId, sub.SubContractorId);
            Assert.Null(_works.GetWorkByContractor(sub.SubContractorId, work.WorkId));
        }
    }
}
