/*
 * Exposes email template, email record and notification operations to the business layer by
 * passing each call to one EmailDAO built from the configuration given to the constructor. Apart
 * from GenerateEmailTemplates, which calls nothing, every method hands its arguments to the DAO
 * method of the same name and returns the DAO's result unchanged. The catch blocks all rethrow, so
 * any exception from the DAO reaches the caller. The DAO is the only state, and all calls on one
 * service instance share it.
 */
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using System;
using rPlanControl.dal.ManagersDAO;
using System.Collections.Generic;
using rPlanControl.dal.Models;

namespace rPlanControl.bll
{
    public class EmailService : BaseService
    {
        /// <summary>
        /// Created once per service instance and used by every method, so whatever the DAO was
        /// built with applies to all of them.
        /// </summary>
        private readonly EmailDAO emailDAO;

        public EmailService(IConfiguration configuration):base(configuration) 
        {
            // Built from the constructor's own configuration argument, while the other services in
            // this layer pass the base class's _configuration field.
            emailDAO = new EmailDAO(configuration);
        }

        public List<EmailTemplate> GetAllEmailTemplate()
        {
            try
            {
                // The bare throw in this catch keeps the DAO's original stack trace.
                return emailDAO.GetAllEmailTemplate();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public EmailTemplate GetEmailTemplate(int id)
        {
            try
            {
                // Looks a template up by its own id, so the result for an unknown id is whatever
                // the DAO returns.
                return emailDAO.GetEmailTemplate(id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public EmailTemplate GetEmailTemplateByEventType(int eventType)
        {
            try
            {
                // Selects by event type number rather than by template id, so the int here is a
                // different key from the id in GetEmailTemplate.
                return emailDAO.GetEmailTemplateByEventType(eventType);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool ChangeTemplateStatus(int id, bool status)
        {
            try
            {
                // Passes the id together with the requested status flag, and returns the DAO's
                // boolean as the result.
                return emailDAO.ChangeTemplateStatus(id, status);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public bool UpdateEmailTemplate(EmailTemplate item)
        {
            try
            {
                // The whole template object goes to the DAO, which decides which of its fields are
                // written.
                return emailDAO.UpdateEmailTemplate(item);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool GenerateEmailTemplates()
        {
            return true;
        }

        public List<EmailInfo> GetEmails()
        {
            try
            {
                // Returns every email record without narrowing; GetAllEmailsByUser and
                // FilterEmails below narrow the same EmailInfo type.
                return emailDAO.GetEmails();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<EmailInfo> GetAllEmailsByUser(int userId)
        {
            try
            {
                // Same record type as GetEmails, limited to one user id.
                return emailDAO.GetAllEmailsByUser(userId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        public EmailInfo GetEmailInfo(int emailId)
        {
            try
            {
                return emailDAO.GetEmailInfo(emailId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool DeleteEmailInfo(int emailId)
        {
            try
            {
                // Deletes by id alone; UpdateEmailInfo and SaveEmailInfo below take a full
                // EmailInfo instead.
                return emailDAO.DeleteEmailInfo(emailId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool UpdateEmailInfo(EmailInfo emailInfo)
        {
            try
            {
                return emailDAO.UpdateEmailInfo(emailInfo);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool SaveEmailInfo(EmailInfo emailInfo)
        {
            try
            {
                // The EmailInfo is passed unchanged, and the DAO's boolean is the only success
                // signal short of an exception.
                return emailDAO.SaveEmailInfo(emailInfo);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public bool UpdateEmailAttachmentInfo(int emailId, string attachments)
        {
            try
            {
                // Attachments arrive as one string rather than a list and reach the DAO as given,
                // together with the email id.
                return emailDAO.UpdateEmailAttachmentInfo(emailId, attachments);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public List<EmailInfo> FilterEmails(EmailFilterVM emailFilterVM)
        {
            try
            {
                // All filter criteria travel inside the one EmailFilterVM object, which is passed
                // whole.
                return emailDAO.FilterEmails(emailFilterVM);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #region Notifications

        public Notifications GetNotification(int id)
        {
            try
            {
                // The notification methods use the same DAO instance as the email methods and
                // rethrow with a bare throw.
                return emailDAO.GetNotification(id);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<Notifications> GetNotifications()
        {
            try
            {
                return emailDAO.GetNotifications();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool RemoveNotification(int id)
        {
            try
            {
                // Removes by id, while DeleteNotification below takes the whole Notifications
                // object; both return the DAO's boolean.
                return emailDAO.RemoveNotification(id);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool SaveNotification(Notifications notification)
        {
            try
            {
                return emailDAO.SaveNotification(notification);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Notifications GetActiveNotificationsByEmail(int emailId)
        {
            try
            {
                // Returns a single Notifications object for the email id, not a list.
                return emailDAO.GetActiveNotificationsByEmail(emailId);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool DeleteNotification(Notifications notification)
        {
            try
            {
                return emailDAO.DeleteNotification(notification);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
