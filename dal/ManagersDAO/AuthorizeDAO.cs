using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    public class AuthorizeDAO : BaseDAO
    {
        public AuthorizeDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public int Authorize(int id, AppEnums.AuthorizeType type)
        {
            throw new NotImplementedException();
        }

        public int AuthorizeWorker(int wid, int cid, int workId)
        {
            throw new NotImplementedException();
        }

        public int AuthorizeWorkerPay(int wid, int cid, int workId)
        {
            throw new NotImplementedException();
        }

        public int AuthorizeContractorPay(int cid, int? wid)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, List<string>> GetExpiryContractors()
        {
            throw new NotImplementedException();
        }
    }
}
