/*
 * Forwards category reads, edits, deletes and the in-use check to one data-access object built
 * from the shared configuration, returning its results and rethrowing any exception it raises.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.ManagersDAO;

namespace rPlanControl.bll
{
    public class CategoryService : BaseService
    {
        private readonly CategoryDAO categoryDAO;

        public CategoryService(IConfiguration configuration) : base(configuration)
        {
            categoryDAO = new CategoryDAO(_configuration);
        }
        public List<Category> GetAll() {
            try
            {
                return categoryDAO.GetAll();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        
        }
        public void CategoryEdit(Category category)
        {
            try
            {
                categoryDAO.CategoryEdit(category);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Deletes by id without consulting CheckCategoryUse, so callers that need that check must
        /// call it first.
        /// </summary>
        public void CategoryDelete(int Id)
        {
            try
            {
                categoryDAO.CategoryDelete(Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The true or false answer comes straight from the data-access object, which decides what
        /// counts as in use.
        /// </summary>
        public bool CheckCategoryUse(int Id)
        {
            try
            {
                return categoryDAO.CheckCategoryUse(Id);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

    }
}
