using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    public class MachineDAO : BaseDAO
    {
        public MachineDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<Machine> GetAll()
        {
            throw new NotImplementedException();
        }

        public void MachineEdit(Machine machine)
        {
            throw new NotImplementedException();
        }

        public void MachineDelete(int id)
        {
            throw new NotImplementedException();
        }

        public bool CheckMachineUse(int id)
        {
            throw new NotImplementedException();
        }
    }
}
