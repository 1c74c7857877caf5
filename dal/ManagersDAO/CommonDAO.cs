using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    /// <summary>
    /// The e-mail address list and the e-mails queued to be sent later.
    /// </summary>
    public class CommonDAO : BaseDAO
    {
        public CommonDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<UserEmail> GetAllEmails()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.UserEmails.OrderBy(e => e.Email).ToList();
        }

        public bool AssignUserEmail(int emailId, bool assigned)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.UserEmails.Where(e => e.UserEmailId == emailId).ExecuteUpdate(s => s.SetProperty(e => e.Assigned, assigned)) > 0;
        }

        public bool AddUserEmail(string email)
        {
            return Save(new UserEmail { Email = email }, 0);
        }

        /// <summary>
        /// Stores the e-mail unsent, to go on its SendDate.
        /// </summary>
        public bool SendEmailLater(EmailInfo emailInfo)
        {
            emailInfo.Sent = false;
            return Save(emailInfo, emailInfo.EmailInfoId);
        }

        /// <summary>
        /// The unsent e-mails whose SendDate is at most days days from today.
        /// </summary>
        public List<EmailInfo> CheckSendLaterEmails(int days)
        {
            using var context = new rPlanControlContext(_configuration);
            var last = DateTime.Today.AddDays(days);
            return context.EmailInfos.Where(e => !e.Sent && e.SendDate.Value.Date <= last).OrderBy(e => e.SendDate).ToList();
        }

        public bool DeleteEmailInfoAfterSending(EmailInfo emailInfo)
        {
            return Delete<EmailInfo>(emailInfo.EmailInfoId) > 0;
        }

        /// <summary>
        /// Marks the work's e-mail sent.
        /// </summary>
        public bool SetEmailSent(int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Works.Where(w => w.WorkId == workId).ExecuteUpdate(s => s.SetProperty(w => w.EmailSent, true)) > 0;
        }
    }
}
