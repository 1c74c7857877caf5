/*
 * Forwards an action log entry to a data-access object built from the configuration kept by the
 * base class, and rethrows any exception the save raises, so callers see every failure.
 */
using System;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.ManagersDAO;

namespace rPlanControl.bll
{
    public class ActionsLogService : BaseService
    {
        private readonly ActionsLogDAO actionsLogDAO;

        public ActionsLogService(IConfiguration configuration) : base(configuration)
        {
            actionsLogDAO = new ActionsLogDAO(_configuration);
        }
        
        public void SaveActionsLog(ActionsLog actionsLog)
        {
            try
            {
                actionsLogDAO.SaveActionsLog(actionsLog);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
