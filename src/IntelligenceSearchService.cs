/*
 * Runs free-text searches for works, workers and subcontractors through an IntelligenceSearchDAO
 * built in the constructor, and returns its lists unchanged. No method catches anything, so DAO
 * exceptions reach the caller directly.
 */
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.ManagersDAO;
using System.Collections.Generic;

namespace rPlanControl.bll
{
    public class IntelligenceSearchService : BaseService
    {

        private readonly IntelligenceSearchDAO _intelligenceSearchDAO;

        public IntelligenceSearchService(IConfiguration _configuration) : base(_configuration)
        {
            _intelligenceSearchDAO = new IntelligenceSearchDAO(_configuration);
        }
        public List<Work> SearchWorkByName(string text)
        {
            return _intelligenceSearchDAO.SearchWorkByName(text);
        }

        public List<Work> SearchWorkByCode(string text)
        {
            return _intelligenceSearchDAO.SearchWorkByCode(text);
        }

        public List<Worker> SearchAllWorker(string text, string v, int strict = 0)
        {
            // The text, v and strict arguments go through untouched, and strict is 0 when the
            // caller omits it.
            return _intelligenceSearchDAO.SearchAllWorker(text, v, strict);
        }

        public List<SubContractor> SearchAllSubContractor(string text, string v, int strict = 0)
        {
            // Uses the same argument order and default as SearchAllWorker but returns
            // SubContractor records.
            return _intelligenceSearchDAO.SearchAllSubContractor(text, v, strict);
        }
    }
}
