/*
 * Tests WorkerService over workers of one subcontractor, which the constructor saves through
 * ContractistesService. The Worker helper saves a worker with a given NIF under that contractor.
 * Each test then covers one area: photos, reassignment, deletion, or the path from joining a work
 * to planning and leaving it. The last test also uses WorkService, whose planned day rows decide
 * whether a worker is available.
 */
using rPlanControl.bll;
using rPlanControl.dal.Entities;
using Xunit;

namespace rPlanControl.tests
{
    public class WorkerTests : DatabaseTest
    {
        private readonly WorkerService _workers;
        private readonly SubContractor _contractor = new SubContractor { Name = "Paletes", Nif = "B17222333" };

        public WorkerTests(DatabaseFixture fixture) : base(fixture)
        {
            _workers = new WorkerService(_configuration);
            new ContractistesService(_configuration).SubContractorEdit(_contractor);
        }

        private Worker Worker(string nif)
        {
            var worker = new Worker { Name = "Marta", Dninumber = nif, SubContractorId = _contractor.SubContractorId };
            _workers.WorkerEdit(worker);
            return worker;
        }

        [Fact]
        public void WorkersAreSavedFoundAuthorisedAndTheirPhotosCleared()
        {
            var worker = Worker("40222333C");
            worker.Foto = "marta.jpg";
            worker.FotoDni = "dni.jpg";
            _workers.WorkerFotoSave(worker);
            // WorkerPhotoDelete clears only the field named by the string, so Foto stays set while
            // FotoDni becomes null.
            _workers.WorkerPhotoDelete(worker.WorkerId, "FotoDni");
            _workers.ChangeAutorizats(worker.WorkerId, 1);

            var stored = _workers.GetWorkerById(worker.WorkerId);
            Assert.Equal(("marta.jpg", null, 1), (stored.Foto, stored.FotoDni, stored.Autorizat));
            Assert.True(_workers.CheckNifExist("40222333C"));
            // CheckNifExistSubc looks up a subcontractor by NIF, not a worker, and returns it.
            Assert.Equal("Paletes", _workers.CheckNifExistSubc("B17222333").Name);
        }

        [Fact]
        public void ReassigningByNifDeletesTheOldRecordAndReturnsTheNewOne()
        {
            var old = Worker("40333444D");
            // Reassigning by an existing NIF is expected to create a new worker under contractor 5
            // and to mark the old record IsDeleted rather than remove it.
            var moved = _workers.WorkerReAssign(new Worker { Name = "Marta", Dninumber = "40333444D", SubContractorId = 5 });

            Assert.NotEqual(old.WorkerId, moved.WorkerId);
            Assert.Equal(5, moved.SubContractorId);
            Assert.True(_workers.GetWorkerById(old.WorkerId).IsDeleted);
        }

        [Fact]
        public void DeletingAWorkerRemovesItsDocuments()
        {
            var worker = Worker("40444555E");
            Add(new WorkerDocument { WorkerId = worker.WorkerId, FileName = "epi.pdf" });
            // After WorkerDelete the worker's document rows are gone from the database, and the
            // worker drops out of both lists below.
            _workers.WorkerDelete(worker.WorkerId);

            Assert.Empty(_workers.GetWorkersBySubContractorId(_contractor.SubContractorId, false));
            Assert.DoesNotContain(_workers.GetAllWorkers(), w => w.WorkerId == worker.WorkerId);
            using (var context = Context())
                Assert.False(context.WorkerDocuments.Any(d => d.WorkerId == worker.WorkerId));
        }

        [Fact]
        public void WorkersJoinWorksGetACategoryAndArePlannedOnOneWorkADay()
        {
            var worker = Worker("40555666F");
            var link = new WorkWorker { WorkId = 71, WorkerId = worker.WorkerId, SubContractorId = _contractor.SubContractorId };
            _workers.SaveWorkWorker(link);
            // A WorkWorker link alone does not make the worker plannable on work 71.
            // JoinTerminateWorker with 1 does, and with 0 later takes that back.
            Assert.Empty(_workers.GetWorkersBySubContractorAndWorkIdForPlan(_contractor.SubContractorId, 71));
            _workers.JoinTerminateWorker(worker.WorkerId, 71, 1);
            // The category id is passed as the string "3" and read back as the number 3.
            _workers.WorkerCategory(71, worker.WorkerId, "3");

            Assert.Single(_workers.GetWorkersBySubContractorAndWorkIdForPlan(_contractor.SubContractorId, 71));
            Assert.Equal(3, _workers.GetAllByFilterId(71, _contractor.SubContractorId).Single().CategoryId);
            // A worker already joined to work 71 is not counted as free for it.
            Assert.Empty(_workers.GetFreeWorkersBySubContractorId(_contractor.SubContractorId, 71));
            Assert.Equal(worker.WorkerId, _workers.GetWorkerIdByWorkWorker(link.WorkWorkerId));
            new WorkService(_configuration).SaveDayWorkWorker(new DayWorkWorker { WorkId = 72, WorkerId = worker.WorkerId, WorkDay = new DateTime(2026, 7, 1), Planned = true });
            // Planned on work 72 on 1 July, the worker is unavailable for work 71 that day but
            // still available for work 72 itself.
            Assert.False(_workers.CheckAvailable(worker.WorkerId, 71, new DateTime(2026, 7, 1)));
            Assert.True(_workers.CheckAvailable(worker.WorkerId, 72, new DateTime(2026, 7, 1)));

            _workers.JoinTerminateWorker(worker.WorkerId, 71, 0);
            Assert.Empty(_workers.GetWorkersBySubContractorAndWorkIdForPlan(_contractor.SubContractorId, 71));
            // WorkWorkerExist takes only a worker id, so it turns false once the worker's only
            // work link has been deleted.
            Assert.True(_workers.DeleteWorkWorker(worker.WorkerId, 71));
            Assert.False(_workers.WorkWorkerExist(worker.WorkerId));
        }
    }
}
