using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    /// <summary>
    /// Holds the configuration that every DAO opens its context with, and the plain find, save
    /// and delete of one entity by its key.
    /// </summary>
    public class BaseDAO
    {
        protected readonly IConfiguration _configuration;

        public BaseDAO(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        protected T Find<T>(int id) where T : class
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Set<T>().Find(id);
        }

        /// <summary>
        /// Inserts the entity when its key is 0, else updates it; true when a row was written.
        /// </summary>
        protected bool Save(object entity, int key)
        {
            using var context = new rPlanControlContext(_configuration);
            Stage(context, entity, key);
            return context.SaveChanges() > 0;
        }

        /// <summary>
        /// Marks the entity to be inserted when its key is 0, else updated.
        /// </summary>
        protected static void Stage(rPlanControlContext context, object entity, int key)
        {
            if (key == 0)
                context.Add(entity);
            else
                context.Update(entity);
        }

        /// <summary>
        /// Deletes the entity of that key; returns the rows deleted.
        /// </summary>
        protected int Delete<T>(int id) where T : class
        {
            using var context = new rPlanControlContext(_configuration);
            var entity = context.Set<T>().Find(id);
            if (entity == null)
                return 0;
            context.Remove(entity);
            return context.SaveChanges();
        }

        protected static string FullName(Worker worker)
        {
            return (worker.Name + " " + worker.Surname).Trim();
        }
    }
}
