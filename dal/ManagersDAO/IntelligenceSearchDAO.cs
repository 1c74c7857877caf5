using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    public class IntelligenceSearchDAO : BaseDAO
    {
        public IntelligenceSearchDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<Work> SearchWorkByName(string text)
        {
            throw new NotImplementedException();
        }

        public List<Work> SearchWorkByCode(string text)
        {
            throw new NotImplementedException();
        }

        public List<Worker> SearchAllWorker(string text, string v, int strict)
        {
            throw new NotImplementedException();
        }

        public List<SubContractor> SearchAllSubContractor(string text, string v, int strict)
        {
            throw new NotImplementedException();
        }
    }
}
