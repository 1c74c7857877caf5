/*
 * Writes action log rows through BaseDAO.Save, which inserts a row whose ActionsLogId is 0 and
 * updates it otherwise.
 */
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    public class ActionsLogDAO : BaseDAO
    {
        public ActionsLogDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public void SaveActionsLog(ActionsLog actionsLog)
        {
            Save(actionsLog, actionsLog.ActionsLogId);
        }
    }
}
