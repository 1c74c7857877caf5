/*
 * Exercises EmailService and CommonService against the database shared through DatabaseFixture:
 * email templates, stored emails, notifications, the send-later queue and stored addresses. Each
 * test creates its own rows with service calls and then reads them back through other service
 * methods, so every assertion checks that a write and a later query agree. Ids such as EmailInfoId
 * and NotificationsId are read from the objects after saving, which relies on the save calls
 * filling them in.
 */
using rPlanControl.bll;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;
using Xunit;

namespace rPlanControl.tests
{
    public class EmailTests : DatabaseTest
    {
        private readonly EmailService _emails;

        public EmailTests(DatabaseFixture fixture) : base(fixture)
        {
            // _configuration comes from DatabaseTest, and xUnit builds a new instance of this
            // class for each test, so each test gets its own EmailService on the same database.
            _emails = new EmailService(_configuration);
        }

        [Fact]
        public void TemplatesAreFoundByEventTypeUpdatedAndSwitched()
        {
            var template = new EmailTemplate { EventType = 501, Name = "Caducitat", Subject = "Documents" };
            // The first call inserts the template. The second call uses the same object, whose
            // EmailTemplateId is now set, and is expected to update that row rather than add a
            // second template for event type 501.
            _emails.UpdateEmailTemplate(template);
            template.Subject = "Documents caducats";
            _emails.UpdateEmailTemplate(template);
            _emails.ChangeTemplateStatus(template.EmailTemplateId, true);

            var stored = _emails.GetEmailTemplateByEventType(501);
            // The tuple checks both the edited subject and the switched status in one assertion.
            Assert.Equal(("Documents caducats", true), (stored.Subject, stored.Status));
        }

        [Fact]
        public void EmailsAreStoredAndFilteredByEachFieldThatIsSet()
        {
            var email = new EmailInfo { UserId = 61, WorkId = 3, Subject = "Pla de seguretat", CreatedDate = new DateTime(2026, 2, 10, 9, 0, 0) };
            _emails.SaveEmailInfo(email);
            _emails.SaveEmailInfo(new EmailInfo { UserId = 61, WorkId = 4, Subject = "Factura", CreatedDate = new DateTime(2026, 2, 11) });
            _emails.UpdateEmailAttachmentInfo(email.EmailInfoId, "pla.pdf;annex.pdf");

            Assert.Equal("pla.pdf;annex.pdf", _emails.GetEmailInfo(email.EmailInfoId).Attachments);
            Assert.Equal(2, _emails.GetAllEmailsByUser(61).Count);
            // The filter is expected to include the whole end day and to match the subject without
            // regard to case. The 09:00 email on 10 February passes with EndDate at midnight of
            // that day, and "SEGURETAT" matches "Pla de seguretat". The 11 February email falls
            // outside the date range even though its user matches.
            var found = _emails.FilterEmails(new EmailFilterVM { UserId = 61, StartDate = new DateTime(2026, 2, 9), EndDate = new DateTime(2026, 2, 10), Subject = "SEGURETAT" });
            Assert.Equal(email.EmailInfoId, Assert.Single(found).EmailInfoId);
            Assert.True(_emails.DeleteEmailInfo(email.EmailInfoId));
        }

        [Fact]
        public void NotificationsAreFoundWhileActiveAndDeleted()
        {
            var notification = new Notifications { EmailInfoId = 88, Days = 15, IsActive = true };
            _emails.SaveNotification(notification);
            // GetActiveNotificationsByEmail looks the notification up by EmailInfoId 88. It is
            // expected to return null once IsActive has been saved as false.
            Assert.Equal(notification.NotificationsId, _emails.GetActiveNotificationsByEmail(88).NotificationsId);
            notification.IsActive = false;
            _emails.SaveNotification(notification);
            Assert.Null(_emails.GetActiveNotificationsByEmail(88));
            Assert.True(_emails.DeleteNotification(notification));
            Assert.Null(_emails.GetNotification(notification.NotificationsId));
        }

        [Fact]
        public void AddressesAreAssignedAndQueuedEmailsAreDueWithinTheDaysAsked()
        {
            var common = new CommonService(_configuration);
            // A SendDate three days ahead sets the boundary that the two checks below probe.
            var due = new EmailInfo { Subject = "Recordatori", SendDate = DateTime.Today.AddDays(3) };
            common.SendEmailLater(due);
            var work = new Work { Name = "Nau industrial" };
            Add(work);

            // CheckSendLaterEmails(n) is expected to return queued emails due within n days of
            // today. A 2-day window misses the email due on day 3, and a 3-day window includes it.
            Assert.DoesNotContain(common.CheckSendLaterEmails(2), e => e.EmailInfoId == due.EmailInfoId);
            Assert.Contains(common.CheckSendLaterEmails(3), e => e.EmailInfoId == due.EmailInfoId);
            Assert.True(common.DeleteEmailInfoAfterSending(due));
            // SetEmailSent takes a work id, not an email id. It sets the EmailSent flag that
            // WorkService reads back.
            Assert.True(common.SetEmailSent(work.WorkId));
            Assert.True(new WorkService(_configuration).GetWorkById(work.WorkId).EmailSent);
            common.AddUserEmail("obra@example.com");
            // AssignUserEmail needs the UserEmailId, so the address is first looked up by its
            // value in GetAllEmails.
            common.AssignUserEmail(common.GetAllEmails().Single(e => e.Email == "obra@example.com").UserEmailId, true);
            Assert.True(common.GetAllEmails().Single(e => e.Email == "obra@example.com").Assigned);
        }
    }
}
