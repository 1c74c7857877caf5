using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    public class CommonDAO : BaseDAO
    {
        public CommonDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<UserEmail> GetAllEmails()
        {
            throw new NotImplementedException();
        }

        public bool AssignUserEmail(int emailId, bool assigned)
        {
            throw new NotImplementedException();
        }

        public bool AddUserEmail(string email)
        {
            throw new NotImplementedException();
        }

        public bool SendEmailLater(EmailInfo emailInfo)
        {
            throw new NotImplementedException();
        }

        public List<EmailInfo> CheckSendLaterEmails(int days)
        {
            throw new NotImplementedException();
        }

        public bool DeleteEmailInfoAfterSending(EmailInfo emailInfo)
        {
            throw new NotImplementedException();
        }

        public bool SetEmailSent(int workId)
        {
            throw new NotImplementedException();
        }
    }
}
