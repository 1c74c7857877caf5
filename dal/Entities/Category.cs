/*
 * Entity holding a category id and name; WorkWorker.CategoryId refers to it.
 */
namespace rPlanControl.dal.Entities
{
    public class Category
    {
        public int CategoryId { get; set; }
        public string Name { get; set; }
    }
}
