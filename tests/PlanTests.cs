/*
 * Checks WorkService's planning rules for one work: date-range plans, day plans with their
 * contractors, and per-day worker rows. The constructor saves a new work before each test, so
 * every test has a valid WorkId, and all dates are offsets from _monday, Monday 1 June 2026. Some
 * tests also call NoteService and ContractistesService to confirm that WorkService writes rows
 * those services can read.
 */
using rPlanControl.bll;
using rPlanControl.dal.Entities;
using Xunit;

namespace rPlanControl.tests
{
    public class PlanTests : DatabaseTest
    {
        private readonly WorkService _works;
        private readonly Work _work = new Work { Name = "Rehabilitació" };
        private readonly DateTime _monday = new DateTime(2026, 6, 1);

        public PlanTests(DatabaseFixture fixture) : base(fixture)
        {
            _works = new WorkService(_configuration);
            // SaveWork must fill _work.WorkId, since every test keys its rows on it.
            _works.SaveWork(_work);
        }

        [Fact]
        public void PlansAreValidatedFoundByDayAndDeleted()
        {
            var plan = new Plan { WorkId = _work.WorkId, StartDate = _monday, EndDate = _monday.AddDays(4) };
            Assert.True(_works.CheckValidity(plan.StartDate, plan.EndDate, _work.WorkId));
            _works.SaveWorkPlan(plan);
            // CheckValidity is expected to reject a range that overlaps the saved 1–5 June plan,
            // here by sharing only its last day, 5 June.
            Assert.False(_works.CheckValidity(_monday.AddDays(4), _monday.AddDays(9), _work.WorkId));
            // This range, 10 June to 6 June, does not touch the saved plan, so it is rejected only
            // because its start comes after its end.
            Assert.False(_works.CheckValidity(_monday.AddDays(9), _monday.AddDays(5), _work.WorkId));

            // HasPlan accepts a time of day inside the range: 08:00 on 3 June falls within 1–5
            // June.
            Assert.True(_works.HasPlan(_work, _monday.AddDays(2).AddHours(8)));
            Assert.Contains(_works.GetAllDayPlans(_monday.AddDays(4)), p => p.PlanId == plan.PlanId);
            // GetAllPlans(true) is expected to leave this plan out until SaveWorkPlanDay has
            // recorded a day for it.
            Assert.DoesNotContain(_works.GetAllPlans(true), p => p.PlanId == plan.PlanId);
            _works.SaveWorkPlanDay(plan, "encofrat", 1, _monday.AddDays(1));
            Assert.Contains(_works.GetAllPlans(true), p => p.PlanId == plan.PlanId);
            Assert.True(_works.CheckDatePlan(_work.WorkId, _monday, _monday.AddDays(1)));
            // SaveWorkPlanDay is expected to store its text as a type 1 note keyed by the work id
            // on that day, which NoteService reads back.
            Assert.Equal("encofrat", new NoteService(_configuration).GetNoteByKeyTypeDate(_work.WorkId, 1, _monday.AddDays(1)).Text);
            Assert.True(_works.PlanDelete(plan.PlanId));
        }

        [Fact]
        public void DayPlansAssignTheActiveContractorsAndAreDeletedWithTheirRows()
        {
            var contractor = new SubContractor { Name = "Guixaires" };
            new ContractistesService(_configuration).SubContractorEdit(contractor);
            _works.SaveWorkContractor(new WorkContractor { WorkId = _work.WorkId, SubContractorId = contractor.SubContractorId, IsActive = true });
            // The active WorkContractor link is saved before the day plan, and the contractor is
            // then expected to be assigned to that day.
            _works.SaveDayPlan(new DayPlan { WorkId = _work.WorkId, PlanDate = _monday.AddDays(2) });

            Assert.True(_works.IsDayPlannedForWork(_monday.AddDays(2), _work.WorkId));
            Assert.Equal(contractor.SubContractorId, _works.GetAssignedContractorsForWorkDay(_work.WorkId, _monday.AddDays(2)).Single().SubContractorId);
            // Sunday 7 June still selects the week holding Wednesday 3 June, while Monday 8 June
            // selects the next week. The first call also filters by contractor.
            Assert.Contains(_works.GetAllWeekPlans(_monday.AddDays(6), contractor.SubContractorId), w => w.WorkId == _work.WorkId);
            Assert.DoesNotContain(_works.GetAllWeekPlans(_monday.AddDays(7)), w => w.WorkId == _work.WorkId);
            Assert.Contains(_works.GetAllDayPlans(), d => d.WorkId == _work.WorkId);
            // The true flag narrows GetAllDayPlans so that this newly created day plan is no
            // longer included.
            Assert.DoesNotContain(_works.GetAllDayPlans(true), d => d.WorkId == _work.WorkId);

            Assert.True(_works.DeleteDayPlan(_work.WorkId, _monday.AddDays(2)));
            // Deleting the day plan is expected to remove the contractor rows for that day as
            // well.
            Assert.Empty(_works.GetContractorsForWorkDay(_work.WorkId, _monday.AddDays(2)));
        }

        [Fact]
        public void WorkersAreAddedOnceADayPlannedAndRemovedWithTheirContractor()
        {
            var worker = new Worker { Name = "Pau", SubContractorId = 999 };
            Add(worker);
            var id = _works.AddDayWorkWorker(new DayWorkWorker { WorkId = _work.WorkId, WorkerId = worker.WorkerId, WorkDay = _monday });
            // A second add for the same work, worker and day returns the existing id instead of
            // inserting a duplicate.
            Assert.Equal(id, _works.AddDayWorkWorker(new DayWorkWorker { WorkId = _work.WorkId, WorkerId = worker.WorkerId, WorkDay = _monday }));
            // The first call updates the existing row by its id. The second passes id 0, the date
            // "2026-06-02" and the worker id, and is expected to create a row for that day. Both
            // calls set Planned, which gives the two rows counted below.
            _works.SaveDayPlanWorkWorkerFix(id, true, _work.WorkId, 0, null);
            _works.SaveDayPlanWorkWorkerFix(0, true, _work.WorkId, 0, "2026-06-02", worker.WorkerId);
            var contractor = new DayWorkContractor { WorkId = _work.WorkId, SubContractorId = 999, WorkDay = _monday };
            _works.SaveDayWorkContractor(contractor);

            using (var context = Context())
                Assert.Equal(2, context.DayWorkWorkers.Count(d => d.WorkerId == worker.WorkerId && d.Planned));
            // The worker's SubContractorId 999 matches the contractor's, which ties both worker
            // rows to this contractor. The call is expected to report 2, and afterwards no
            // contractor remains for the day.
            Assert.Equal(2, _works.DeleteDayWorkContractors(contractor));
            Assert.Empty(_works.GetContractorsForWorkDay(_work.WorkId, _monday));
        }
    }
}
