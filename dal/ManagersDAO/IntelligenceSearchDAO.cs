using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    /// <summary>
    /// Case-insensitive searches; deleted workers and contractors are not found. strict 1 matches
    /// the whole value of a field, 0 a part of it.
    /// fieldName names the one field to search in (such as "Nif"); an empty one searches every
    /// field.
    /// </summary>
    public class IntelligenceSearchDAO : BaseDAO
    {
        public IntelligenceSearchDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<Work> SearchWorkByName(string text)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Works.Where(Matches<Work>(text, null, 0, nameof(Work.Name))).ToList();
        }

        public List<Work> SearchWorkByCode(string text)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Works.Where(Matches<Work>(text, null, 0, nameof(Work.Code))).ToList();
        }

        public List<Worker> SearchAllWorker(string text, string fieldName, int strict)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Workers.Where(w => !w.IsDeleted)
                .Where(Matches<Worker>(text, fieldName, strict, nameof(Worker.Name), nameof(Worker.Surname), nameof(Worker.Dninumber), nameof(Worker.Email)))
                .ToList();
        }

        public List<SubContractor> SearchAllSubContractor(string text, string fieldName, int strict)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.Where(s => !s.IsDeleted)
                .Where(Matches<SubContractor>(text, fieldName, strict, nameof(SubContractor.Name), nameof(SubContractor.Nif), nameof(SubContractor.Email)))
                .ToList();
        }

        /// <summary>
        /// row => field1.ToLower() == text || field2.ToLower() == text ..., with Contains for a
        /// part, over the fields that fieldName leaves. A column is lowercased under the ICU
        /// collation, which folds accented capitals as .NET does, whatever the database's locale.
        /// </summary>
        private static Expression<Func<T, bool>> Matches<T>(string text, string fieldName, int strict, params string[] fields)
        {
            var row = Expression.Parameter(typeof(T));
            var value = Expression.Constant(text.ToLower());
            Expression any = Expression.Constant(false);
            foreach (var field in fields.Where(f => string.IsNullOrEmpty(fieldName) || f.Equals(fieldName, StringComparison.OrdinalIgnoreCase)))
            {
                var collated = Expression.Call(typeof(RelationalDbFunctionsExtensions), nameof(RelationalDbFunctionsExtensions.Collate), new[] { typeof(string) },
                    Expression.Constant(EF.Functions), Expression.Property(row, field), Expression.Constant("und-x-icu"));
                var column = Expression.Call(collated, nameof(string.ToLower), null);
                Expression match = strict == 1 ? Expression.Equal(column, value) : Expression.Call(column, nameof(string.Contains), null, value);
                any = Expression.OrElse(any, match);
            }
            return Expression.Lambda<Func<T, bool>>(any, row);
        }
    }
}
