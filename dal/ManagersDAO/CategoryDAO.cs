/*
 * Lists, saves and deletes categories, each call on its own context. CategoryDelete removes the
 * row by id without looking at WorkWorker, so CheckCategoryUse is how a caller learns whether a
 * category is still referenced.
 */
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    public class CategoryDAO : BaseDAO
    {
        public CategoryDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<Category> GetAll()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Categories.OrderBy(c => c.Name).ToList();
        }

        public void CategoryEdit(Category category)
        {
            // Inserts when CategoryId is 0, else updates.
            Save(category, category.CategoryId);
        }

        public void CategoryDelete(int id)
        {
            Delete<Category>(id);
        }

        /// <summary>
        /// True while a worker on a work has that category.
        /// </summary>
        public bool CheckCategoryUse(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            // Counts removed assignments too, as IsRemoved is not filtered.
            return context.WorkWorkers.Any(w => w.CategoryId == id);
        }
    }
}
