/*
 * Reads, saves and deletes machines, each call on its own context that is disposed when the call
 * returns. GetAll orders machines by name, and CheckMachineUse reports whether any plan still
 * refers to a machine.
 */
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
            using var context = new rPlanControlContext(_configuration);
            return context.Machines.OrderBy(m => m.Name).ToList();
        }

        public void MachineEdit(Machine machine)
        {
            Save(machine, machine.MachineId);
        }

        public void MachineDelete(int id)
        {
            Delete<Machine>(id);
        }

        /// <summary>
        /// True while a plan names that machine.
        /// </summary>
        public bool CheckMachineUse(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            // Any asks the database only whether a matching plan exists, so no plan rows are
            // loaded.
            return context.Plans.Any(p => p.MachineId == id);
        }
    }
}
