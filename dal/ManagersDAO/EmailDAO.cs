/*
 * Reads and writes e-mail templates, the records of sent e-mails (EmailInfo) and their
 * notifications. Every method opens its own rPlanControlContext from the configuration and
 * disposes it on return, so nothing is tracked between calls. Single-row lookups, saves and
 * deletes by key go through the base class's Find, Save and Delete, passing the entity's own key
 * to Save.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    public class EmailDAO : BaseDAO
    {
        public EmailDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<EmailTemplate> GetAllEmailTemplate()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.EmailTemplates.OrderBy(t => t.Name).ToList();
        }

        public EmailTemplate GetEmailTemplate(int id)
        {
            return Find<EmailTemplate>(id);
        }

        /// <summary>
        /// The template of that event type, or null.
        /// </summary>
        public EmailTemplate GetEmailTemplateByEventType(int eventType)
        {
            using var context = new rPlanControlContext(_configuration);
            // No ordering is applied, so when several templates share the event type, the database
            // picks which one is returned.
            return context.EmailTemplates.FirstOrDefault(t => t.EventType == eventType);
        }

        public bool ChangeTemplateStatus(int id, bool status)
        {
            using var context = new rPlanControlContext(_configuration);
            // ExecuteUpdate runs one UPDATE without loading the row; the result is false when no
            // template has that id.
            return context.EmailTemplates.Where(t => t.EmailTemplateId == id).ExecuteUpdate(s => s.SetProperty(t => t.Status, status)) > 0;
        }

        public bool UpdateEmailTemplate(EmailTemplate item)
        {
            return Save(item, item.EmailTemplateId);
        }

        public List<EmailInfo> GetEmails()
        {
            using var context = new rPlanControlContext(_configuration);
            // Newest first; FilterEmails and GetAllEmailsByUser use the same order.
            return context.EmailInfos.OrderByDescending(e => e.CreatedDate).ToList();
        }

        public List<EmailInfo> GetAllEmailsByUser(int userId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.EmailInfos.Where(e => e.UserId == userId).OrderByDescending(e => e.CreatedDate).ToList();
        }

        public EmailInfo GetEmailInfo(int emailId)
        {
            return Find<EmailInfo>(emailId);
        }

        public bool DeleteEmailInfo(int emailId)
        {
            return Delete<EmailInfo>(emailId) > 0;
        }

        public bool UpdateEmailInfo(EmailInfo emailInfo)
        {
            return Save(emailInfo, emailInfo.EmailInfoId);
        }

        /// <summary>
        /// Behaves the same as UpdateEmailInfo: both pass the entity's key to Save.
        /// </summary>
        public bool SaveEmailInfo(EmailInfo emailInfo)
        {
            return Save(emailInfo, emailInfo.EmailInfoId);
        }

        public bool UpdateEmailAttachmentInfo(int emailId, string attachments)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.EmailInfos.Where(e => e.EmailInfoId == emailId).ExecuteUpdate(s => s.SetProperty(e => e.Attachments, attachments)) > 0;
        }

        public List<EmailInfo> FilterEmails(EmailFilterVM emailFilterVM)
        {
            using var context = new rPlanControlContext(_configuration);
            var f = emailFilterVM;
            // The bounds are cut to their date and compared with each e-mail's date, so both ends
            // take in the whole day: with EndDate on the 5th at 14:00, an e-mail from the 5th at
            // 23:00 is still kept. A null bound is not applied.
            var from = f.StartDate?.Date;
            var to = f.EndDate?.Date;
            // Lower-casing both the filter and the subject makes the Contains match
            // case-insensitive; a null Subject filter keeps every e-mail.
            var subject = f.Subject?.ToLower();
            return context.EmailInfos
                .Where(e => (f.UserId == null || e.UserId == f.UserId) && (f.WorkId == null || e.WorkId == f.WorkId))
                .Where(e => (from == null || e.CreatedDate.Date >= from) && (to == null || e.CreatedDate.Date <= to))
                .Where(e => subject == null || e.Subject.ToLower().Contains(subject))
                .OrderByDescending(e => e.CreatedDate).ToList();
        }

        public Notifications GetNotification(int id)
        {
            return Find<Notifications>(id);
        }

        public List<Notifications> GetNotifications()
        {
            using var context = new rPlanControlContext(_configuration);
            // Returned in no particular order.
            return context.Notifications.ToList();
        }

        public bool RemoveNotification(int id)
        {
            return Delete<Notifications>(id) > 0;
        }

        public bool SaveNotification(Notifications notification)
        {
            return Save(notification, notification.NotificationsId);
        }

        /// <summary>
        /// The active notification of that e-mail, or null.
        /// </summary>
        public Notifications GetActiveNotificationsByEmail(int emailId)
        {
            using var context = new rPlanControlContext(_configuration);
            // Only the first active match is returned if an e-mail has several.
            return context.Notifications.FirstOrDefault(n => n.EmailInfoId == emailId && n.IsActive);
        }

        public bool DeleteNotification(Notifications notification)
        {
            // Only the notification's id is used; the rest of the object is ignored.
            return RemoveNotification(notification.NotificationsId);
        }
    }
}
