/*
 * Entity row pairing a user id with an action text and the date it was logged.
 */
namespace rPlanControl.dal.Entities
{
    public class ActionsLog
    {
        public int ActionsLogId { get; set; }
        public int UserId { get; set; }
        public string Action { get; set; }
        public DateTime Date { get; set; }
    }
}
