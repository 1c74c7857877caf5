using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    public class ReportDAO : BaseDAO
    {
        public ReportDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public Dictionary<string, WorkersAssistanceReportViewModel> GetWorkersAssitanceReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            throw new NotImplementedException();
        }

        public List<AttendanceReportViewModel> GetAttendanceReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, WorkersAuthorizationReportViewModel> GetWorkersAuthorizationReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            throw new NotImplementedException();
        }

        public List<AuthoWorkerViewModel> GetWorkersAuthorizationReportNew(WorkersAssistanceSearchCriteria searchCriteria)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, NoteReportModelForList> GetNoteReport(WorkersAssistanceSearchCriteria searchCriteria)
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, List<string>>>> GenerateDailyNotesReport(string startDate)
        {
            throw new NotImplementedException();
        }

        public Dictionary<int, ReportWorkerModel> GetWorkersExcelReport(string st, string end, int id)
        {
            throw new NotImplementedException();
        }

        public Dictionary<int, ReportWorkerModel> GetContractorsExcelReport(string st, string end, int id)
        {
            throw new NotImplementedException();
        }

        public List<ContractorAuthPayModel> GetContractorAuthToPayReport(WorkersAssistanceSearchCriteria sc)
        {
            throw new NotImplementedException();
        }
    }
}
