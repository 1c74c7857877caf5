/*
 * Covers the smaller lookup services: machines, notes, free-text search, categories and the action
 * log. Each test writes through a service or through Add from DatabaseTest. It then reads the rows
 * back through the same service or a new context. The use checks hold only while a Plan or
 * WorkWorker row refers to the machine or category.
 */
using rPlanControl.bll;
using rPlanControl.dal.Entities;
using Xunit;

namespace rPlanControl.tests
{
    public class ReferenceDataTests : DatabaseTest
    {
        public ReferenceDataTests(DatabaseFixture fixture) : base(fixture)
        {
        }

        [Fact]
        public void MachinesAreSavedCheckedForUseWhileAPlanNamesThemAndDeleted()
        {
            var service = new MachineService(_configuration);
            var crane = new Machine { Name = "Grua" };
            service.MachineEdit(crane);
            // The plan that names the machine is what makes CheckMachineUse true. MachineDelete is
            // still expected to remove the machine from GetAll.
            Add(new Plan { MachineId = crane.MachineId });
            Assert.True(service.CheckMachineUse(crane.MachineId));
            service.MachineDelete(crane.MachineId);
            Assert.DoesNotContain(service.GetAll(), m => m.MachineId == crane.MachineId);
        }

        [Fact]
        public void NotesAreFoundByKeyTypeAndDayOrTheLatestWithoutADay()
        {
            var service = new NoteService(_configuration);
            var monday = new Note { Key = 41, Type = 2, Date = new DateTime(2026, 3, 2), Text = "formigonat" };
            service.SaveNote(monday);
            monday.Text = "formigonat planta 1";
            service.SaveNote(monday);
            service.SaveNote(new Note { Key = 41, Type = 2, Date = new DateTime(2026, 3, 1), Text = "replanteig" });

            // Given a date, GetNoteByKeyType matches the note on that calendar day whatever the
            // time. The second save of the same object has updated its text.
            Assert.Equal("formigonat planta 1", service.GetNoteByKeyType(41, 2, new DateTime(2026, 3, 2, 9, 0, 0)).Text);
            // Without a date it is expected to return the 1 March note, which was saved last, even
            // though 2 March is the later day.
            Assert.Equal("replanteig", service.GetNoteByKeyType(41, 2).Text);
        }

        [Fact]
        public void SearchFindsByPartOrWholeValueInOneOrEveryFieldAndSkipsDeletedRows()
        {
            Add(new Work { Name = "Escola Àgora", Code = "OB-2026-17" },
                new Worker { Name = "Jordi", Surname = "Òdena Serra", Dninumber = "40111222A" },
                new Worker { Name = "Jordina", Surname = "Òdena Serrano", Dninumber = "40111333B", IsDeleted = true },
                new SubContractor { Name = "Excavacions Serra", Nif = "B17000001" });
            var service = new IntelligenceSearchService(_configuration);

            // Name and code searches are expected to ignore case, accented letters included, and
            // to match part of a value.
            Assert.Single(service.SearchWorkByName("àgora"));
            Assert.Single(service.SearchWorkByCode("ob-2026"));
            // With an empty field name the worker search is expected to look across fields. It
            // skips the deleted Jordina record, whose surname also contains the text.
            Assert.Equal("40111222A", Assert.Single(service.SearchAllWorker("òdena serra", "")).Dninumber);
            // Limited to Name, "serra" finds nothing, because it appears only in surnames and in a
            // contractor name.
            Assert.Empty(service.SearchAllWorker("serra", "Name"));
            // With 1 as the third argument, a part such as "jord" is expected to find nothing,
            // while the whole NIF below still matches.
            Assert.Empty(service.SearchAllWorker("jord", "", 1));
            Assert.Single(service.SearchAllSubContractor("b17000001", "Nif", 1));
        }

        [Fact]
        public void CategoriesAreSavedCheckedForUseAndDeleted()
        {
            var service = new CategoryService(_configuration);
            var category = new Category { Name = "Paleta" };
            service.CategoryEdit(category);
            category.Name = "Oficial paleta";
            service.CategoryEdit(category);
            Assert.Equal("Oficial paleta", service.GetAll().Single(c => c.CategoryId == category.CategoryId).Name);
            Add(new WorkWorker { CategoryId = category.CategoryId });
            // The WorkWorker row that refers to the category is what makes CheckCategoryUse true
            // before the delete.
            Assert.True(service.CheckCategoryUse(category.CategoryId));
            service.CategoryDelete(category.CategoryId);
            Assert.DoesNotContain(service.GetAll(), c => c.CategoryId == category.CategoryId);
        }

        [Fact]
        public void SaveActionsLogStoresTheRow()
        {
            var log = new ActionsLog { UserId = 7, Action = "login", Date = DateTime.Now };
            new ActionsLogService(_configuration).SaveActionsLog(log);
            using var context = Context();
            // A new context reads the row straight from the database, using the id that
            // SaveActionsLog filled in.
            Assert.Equal("login", context.ActionsLogs.Find(log.ActionsLogId).Action);
        }
    }
}
