/*
 * Entity holding a machine id and name; Plan.MachineId may refer to it.
 */
namespace rPlanControl.dal.Entities
{
    public class Machine
    {
        public int MachineId { get; set; }
        public string Name { get; set; }
    }
}
