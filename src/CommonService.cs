/*
 * Forwards user-email records and deferred email records to one common data-access object,
 * returning its results and rethrowing any exception. CheckSendLaterEmails returns EmailInfo
 * records of the same type that SendEmailLater and DeleteEmailInfoAfterSending take, so a fetched
 * record can be passed straight to the delete.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.ManagersDAO;

namespace rPlanControl.bll
{
    public class CommonService : BaseService
    {
        private readonly CommonDAO _commonDAO;

        public CommonService(IConfiguration configuration) : base(configuration)
        {
            // Uses the constructor parameter, which is the same object the base constructor stores
            // in _configuration.
            _commonDAO = new CommonDAO(configuration);
        }
        public List<UserEmail> GetAllEmails()
        {
            try
            {
                return _commonDAO.GetAllEmails();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// The email id and the assigned flag are passed unchanged, and the bool result comes from
        /// the data-access object.
        /// </summary>
        public bool AssignUserEmail(int emailid , bool assigned)
        {
            try
            {
                return _commonDAO.AssignUserEmail(emailid, assigned);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool AddUserEmail(string email)
        {
            try
            {
               return _commonDAO.AddUserEmail(email);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public bool SendEmailLater(EmailInfo emailinfo)
        {
            try
            {
                return _commonDAO.SendEmailLater(emailinfo);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// days goes to the data-access object unchanged, and that object decides which records it
        /// selects.
        /// </summary>
        public List<EmailInfo> CheckSendLaterEmails(int days)
        {
            try
            {
               return _commonDAO.CheckSendLaterEmails(days);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public bool DeleteEmailInfoAfterSending(EmailInfo emailinfo)
        {
            try
            {
                return _commonDAO.DeleteEmailInfoAfterSending(emailinfo);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Takes a work id, not an email id, and returns the data-access object's result.
        /// </summary>
        public bool SetEmailSent(int workId)
        {
            try
            {
                return _commonDAO.SetEmailSent(workId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
