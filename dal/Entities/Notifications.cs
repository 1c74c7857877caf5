/*
 * Entity linking an EmailInfo row to a count of days, with an active flag.
 */
namespace rPlanControl.dal.Entities
{
    public class Notifications
    {
        public int NotificationsId { get; set; }
        public int EmailInfoId { get; set; }
        public int Days { get; set; }
        public bool IsActive { get; set; }
    }
}
