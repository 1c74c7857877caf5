/*
 * Builds attendance, authorization, note and Excel reports by passing search criteria or date
 * strings to a ReportDAO, and turns the daily notes report into an HTML summary. NotifyWorkNotes
 * takes the three-level dictionary that the DAO returns, with a day key, a second-level key and a
 * work key mapping to note strings. It walks that dictionary in enumeration order and writes
 * headings and bullets into one StringBuilder. getDayShortName turns each day key into a weekday
 * label plus a short date for those headings. An optional logger, set only by the two-argument
 * constructor, records failures in NotifyWorkNotes.
 */
using rPlanControl.dal.ManagersDAO;
using rPlanControl.dal.Models;
using rPlanControl.dal.enums;
using Microsoft.AspNetCore.Http;
using rPlanControl.dal.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace rPlanControl.bll
{
    public class ReportService : BaseService
    {
        private readonly ReportDAO reportDAO;
        /// <summary>
        /// Stays null when the one-argument constructor is used; every read goes through ?. so
        /// logging is then skipped.
        /// </summary>
        private readonly ILogger _logger;

        public ReportService(IConfiguration configuration) : base(configuration)
        {
            // Leaves _logger unset, so NotifyWorkNotes logs nothing on failure when the service is
            // built this way.
            reportDAO = new ReportDAO(_configuration);
        }
        public ReportService(IConfiguration configuration, ILogger logger) : base(configuration)
        {
            reportDAO = new ReportDAO(_configuration);
            _logger = logger;
        }

        public Dictionary<string, WorkersAssistanceReportViewModel> GetWorkersAssitanceReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            try
            {
                return reportDAO.GetWorkersAssitanceReport(searchCriteria);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<AttendanceReportViewModel> GetAttendanceReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            try
            {
                return reportDAO.GetAttendanceReport(searchCriteria);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Dictionary<string, WorkersAuthorizationReportViewModel> GetWorkersAuthorizationReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            try
            {
                return reportDAO.GetWorkersAuthorizationReport(searchCriteria);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<AuthoWorkerViewModel> GetWorkersAuthorizationReport2(WorkersAssistanceSearchCriteria searchCriteria)
        {
            try
            {
                // Calls the DAO's GetWorkersAuthorizationReportNew and returns a flat list, while
                // GetWorkersAuthorizationReport returns a dictionary keyed by string.
                return reportDAO.GetWorkersAuthorizationReportNew(searchCriteria);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Dictionary<string, NoteReportModelForList> GetNoteReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            try
            {
                return reportDAO.GetNoteReport(searchCriteria);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> GenerateDailyNotesReport(string startDate, string endDate)
        {
            try
            {
                // Makes the same DAO call as NotifyWorkNotes but returns the raw nested dictionary
                // instead of HTML.
                return reportDAO.GenerateDailyNotesReport(startDate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Dictionary<int, ReportWorkerModel> GetWorkersExcelReport(string st, string end, int id)
        {
            try
            {
                // The st, end and id arguments reach the DAO unchanged, and the result is keyed by
                // int.
                return reportDAO.GetWorkersExcelReport(st, end, id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Dictionary<int, ReportWorkerModel> GetContractorsExcelReport(string st, string end, int id)
        {
            try
            {
                return reportDAO.GetContractorsExcelReport(st, end, id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<ContractorAuthPayModel> GetContractorAuthToPayReport(WorkersAssistanceSearchCriteria sc)
        {
            try
            {
                return reportDAO.GetContractorAuthToPayReport(sc);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public string NotifyWorkNotes(string startDate)
        {
            try
            {
                // Each outer key must begin with a yyyy-MM-dd date, because its first ten
                // characters are parsed below; a shorter key makes Substring throw and any other
                // format makes ParseExact throw, and both cases end in the catch block.
                Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> fullObra = reportDAO.GenerateDailyNotesReport(startDate);
                // Becomes true only when at least one note string is written, so days and works
                // whose note lists are all empty still print headings but leave it false.
                bool hasNotes = false;
                // The start date goes into the heading exactly as passed in, with no parsing or
                // reformatting.
                StringBuilder sb = new StringBuilder("<strong>FEINES PLANIFICADES A PARTIR DE " + startDate + "</strong>");
                foreach (var item in fullObra)
                {
                    // Substring(0, 10) keeps exactly the ten characters of a yyyy-MM-dd date, so
                    // any time part after them is dropped before parsing.
                    string dayName = getDayShortName(item.Key.Substring(0, 10).Trim());
                    Dictionary<string, Dictionary<string, List<string>>> fullData = item.Value;
                    // Two br tags before each day heading separate it from the previous day's
                    // block, and from the opening heading for the first day.
                    sb.Append("<br><br><strong><u>").Append(dayName).Append("</u></strong>");
                    foreach (var item2 in fullData)
                    {
                        string prenom = item2.Key;
                        Dictionary<string, List<string>> feines = item2.Value;
                        sb.Append("<br><strong>").Append(prenom).Append("</strong>");
                        foreach (var item3 in feines)
                        {
                            string feina = item3.Key;
                            List<string> notes = item3.Value;
                            // Each work key goes on its own line, followed by one bullet line per
                            // note.
                            sb.Append("<br>").Append(feina);
                            foreach (string note in notes)
                            {
                                sb.Append("<br>&bull; ").Append(note);
                                hasNotes = true;
                            }
                        }
                    }
                }
                // The fallback line is appended after all the days, so the output still carries
                // any day and second-level headings that had no notes under them.
                if (!hasNotes) { sb.Append("<br><br><strong>*** No s'han trobat notes ***</strong>"); }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                // A marker line, the message and the stack trace go in three separate entries, ?.
                // skips all three when no logger was given, and the exception is rethrown either
                // way.
                _logger?.LogError(">>> Error en ReportService:");
                _logger?.LogError(ex.Message);
                _logger?.LogError(ex.StackTrace);
                throw ex;
            }
        }

        private string getDayShortName(string date)
        {
            // Throws FormatException unless the string is exactly yyyy-MM-dd, and the invariant
            // culture makes parsing independent of the server culture.
            DateTime dt = DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            string dateString = "";
            // All seven DayOfWeek values map to a fixed uppercase label, so the default branch is
            // never reached for a DateTime produced by ParseExact.
            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    dateString = "DIUMENGE";
                    break;
                case DayOfWeek.Monday:
                    dateString = "DILLUNS";
                    break;
                case DayOfWeek.Tuesday:
                    dateString = "DIMARTS";
                    break;
                case DayOfWeek.Wednesday:
                    dateString = "DIMECRES";
                    break;
                case DayOfWeek.Thursday:
                    dateString = "DIJOUS";
                    break;
                case DayOfWeek.Friday:
                    dateString = "DIVENDRES";
                    break;
                case DayOfWeek.Saturday:
                    dateString = "DISSABTE";
                    break;
                default:
                    break;
            }
            // The dd/MM/yy format always yields a two-digit year; the invariant culture keeps the
            // slashes whatever the server's culture.
            dateString = dateString + " " + dt.ToString("dd/MM/yy", CultureInfo.InvariantCulture);

            // The result is the label, one space, then the date, for example DIUMENGE followed by
            // a two-digit day, month and year for a Sunday.
            return dateString;
        }
    }
}
