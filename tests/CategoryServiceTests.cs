using rPlanControl.bll;
using rPlanControl.dal.Entities;
using Xunit;

namespace rPlanControl.tests
{
    public class CategoryServiceTests : DatabaseTest
    {
        public CategoryServiceTests(DatabaseFixture fixture) : base(fixture)
        {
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
            Assert.False(service.CheckCategoryUse(category.CategoryId));

            Add(new WorkWorker { CategoryId = category.CategoryId });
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
            Assert.Equal("login", context.ActionsLogs.Find(log.ActionsLogId).Action);
        }
    }
}
