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
            throw new NotImplementedException();
        }

        public EmailTemplate GetEmailTemplate(int id)
        {
            throw new NotImplementedException();
        }

        public EmailTemplate GetEmailTemplateByEventType(int eventType)
        {
            throw new NotImplementedException();
        }

        public bool ChangeTemplateStatus(int id, bool status)
        {
            throw new NotImplementedException();
        }

        public bool UpdateEmailTemplate(EmailTemplate item)
        {
            throw new NotImplementedException();
        }

        public List<EmailInfo> GetEmails()
        {
            throw new NotImplementedException();
        }

        public List<EmailInfo> GetAllEmailsByUser(int userId)
        {
            throw new NotImplementedException();
        }

        public EmailInfo GetEmailInfo(int emailId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteEmailInfo(int emailId)
        {
            throw new NotImplementedException();
        }

        public bool UpdateEmailInfo(EmailInfo emailInfo)
        {
            throw new NotImplementedException();
        }

        public bool SaveEmailInfo(EmailInfo emailInfo)
        {
            throw new NotImplementedException();
        }

        public bool UpdateEmailAttachmentInfo(int emailId, string attachments)
        {
            throw new NotImplementedException();
        }

        public List<EmailInfo> FilterEmails(EmailFilterVM emailFilterVM)
        {
            throw new NotImplementedException();
        }

        public Notifications GetNotification(int id)
        {
            throw new NotImplementedException();
        }

        public List<Notifications> GetNotifications()
        {
            throw new NotImplementedException();
        }

        public bool RemoveNotification(int id)
        {
            throw new NotImplementedException();
        }

        public bool SaveNotification(Notifications notification)
        {
            throw new NotImplementedException();
        }

        public Notifications GetActiveNotificationsByEmail(int emailId)
        {
            throw new NotImplementedException();
        }

        public bool DeleteNotification(Notifications notification)
        {
            throw new NotImplementedException();
        }
    }
}
