/*
 * Lists, edits and deletes machines and checks whether a machine is in use, each through a single
 * call to a MachineDAO created in the constructor. CheckMachineUse rethrows with a bare throw, and
 * the other methods rethrow the caught exception object.
 */
using rPlanControl.dal.ManagersDAO;
using Microsoft.AspNetCore.Http;
using rPlanControl.dal.Entities;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;

namespace rPlanControl.bll
{
    public class MachineService : BaseService
    {
        private readonly MachineDAO machineDAO;

        public MachineService(IConfiguration configuration) : base(configuration)
        {
            machineDAO = new MachineDAO(_configuration);  
        }

        public List<Machine> GetAll()
        {
            try
            {
                return machineDAO.GetAll();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void MachineEdit(Machine machine)
        {
            try
            {
                // Returns nothing, so a failed edit shows up for the caller only as an exception.
                machineDAO.MachineEdit(machine);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void MachineDelete(int Id)
        {
            try
            {
                machineDAO.MachineDelete(Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool CheckMachineUse(int Id)
        {
            try
            {
                // No method here runs this check before MachineDelete, so a caller that needs it
                // has to call it first.
                return machineDAO.CheckMachineUse(Id);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
