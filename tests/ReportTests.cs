/*
 * Checks the ReportService reports over one worker and one work added in the constructor. That
 * worker has Autorizat 1 and two planned days in March 2030, and is present only on the 4th. The
 * shared _march criteria cover the month and carry the work id. Each report is indexed by worker,
 * work or contractor id, as a string or an int depending on the report.
 */
using rPlanControl.bll;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;
using Xunit;

namespace rPlanControl.tests
{
    public class ReportTests : DatabaseTest
    {
        private readonly ReportService _reports;
        private readonly Worker _worker = new Worker { Name = "Núria", SubContractorId = 980, Autorizat = 1 };
        private readonly Work _work = new Work { Name = "Museu" };
        private readonly WorkersAssistanceSearchCriteria _march = new WorkersAssistanceSearchCriteria { StartDate = new DateTime(2030, 3, 1), EndDate = new DateTime(2030, 3, 31) };

        public ReportTests(DatabaseFixture fixture) : base(fixture)
        {
            _reports = new ReportService(_configuration);
            Add(_worker, _work);
            // WorkId is copied only after Add, because the work has no id until it is stored.
            _march.WorkId = _work.WorkId;
            Add(new DayWorkWorker { WorkId = _work.WorkId, WorkerId = _worker.WorkerId, WorkDay = new DateTime(2030, 3, 4), Planned = true, Present = true },
                new DayWorkWorker { WorkId = _work.WorkId, WorkerId = _worker.WorkerId, WorkDay = new DateTime(2030, 3, 5), Planned = true });
        }

        [Fact]
        public void AttendanceIsCountedPerWorkerAndListedPerDay()
        {
            var report = _reports.GetWorkersAssitanceReport(_march)[_worker.WorkerId.ToString()];
            // Two planned days with one of them present give PlannedDays 2 and PresentDays 1.
            Assert.Equal((2, 1), (report.PlannedDays, report.PresentDays));
            // The Excel report lists only the day the worker was present, 4 March, as a yyyy-MM-dd
            // string.
            Assert.Equal("2030-03-04", _reports.GetWorkersExcelReport("2030-03-01", "2030-03-31", _work.WorkId)[_worker.WorkerId].Days.Single());
        }

        [Fact]
        public void AuthorisationListsTheWorkersStatusAndMissingDocuments()
        {
            // An active general document type that the worker has not provided is expected to
            // appear in MissingDocuments once the worker is linked to the work.
            var type = new DocumentType { Name = "EPI", IsActive = true, General = true };
            Add(type, new WorkWorker { WorkId = _work.WorkId, WorkerId = _worker.WorkerId });
            var row = _reports.GetWorkersAuthorizationReport(_march)[_worker.WorkerId.ToString()];
            Assert.Equal(1, row.Autorizat);
            Assert.Contains("EPI", row.MissingDocuments);
            Assert.Equal(_worker.WorkerId, _reports.GetWorkersAuthorizationReport2(_march).Single().WorkerId);
        }

        [Fact]
        public void DailyNotesAreRenderedPerDayWorkerAndWorkOrSaidToBeMissing()
        {
            Add(new Note { Key = _work.WorkId, Type = 1, Date = new DateTime(2030, 3, 5), Text = "Muntar bastida" });
            Assert.Equal("Muntar bastida", _reports.GetNoteReport(_march)[_work.WorkId.ToString()].Notes.Single().Text);
            var html = _reports.NotifyWorkNotes("2030-03-05");
            // NotifyWorkNotes builds HTML for one day. It holds a Catalan weekday heading with a
            // dd/MM/yy date, then the worker planned that day, the work name and each note as a
            // bullet.
            Assert.Contains("DIMARTS 05/03/30</u></strong><br><strong>Núria</strong><br>Museu<br>&bull; Muntar bastida", html);
            // A day without notes ends with a "no notes found" message instead.
            Assert.EndsWith("No s'han trobat notes ***</strong>", _reports.NotifyWorkNotes("2030-03-06"));
        }

        [Fact]
        public void TheContractorsAuthorisationToPayIsReadFromTheLog()
        {
            var contractor = new SubContractor { Name = "Vidres" };
            Add(contractor);
            Add(new DayWorkContractor { WorkId = _work.WorkId, SubContractorId = contractor.SubContractorId, WorkDay = new DateTime(2030, 3, 4) });
            // SaveAuthPayLog is expected to date its entry today, so the criteria are narrowed to
            // today before the auth-to-pay report reads it.
            new DocumentService(_configuration).SaveAuthPayLog(contractor.SubContractorId, null, _work.WorkId, 3, 1, 1, 0);
            _march.StartDate = DateTime.Today;
            _march.EndDate = DateTime.Today;
            Assert.Equal("Vidres", _reports.GetContractorAuthToPayReport(_march).Single().ContractorName);
            // The contractor Excel report is keyed by SubContractorId and lists its 4 March
            // working day.
            Assert.Equal("2030-03-04", _reports.GetContractorsExcelReport("2030-03-01", "2030-03-31", _work.WorkId)[contractor.SubContractorId].Days.Single());
        }
    }
}
