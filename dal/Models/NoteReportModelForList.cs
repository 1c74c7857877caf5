/*
 * Groups the notes of one work under that work's name, for a list report.
 */
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.Models
{
    public class NoteReportModelForList
    {
        public string WorkName { get; set; }
        public List<Note> Notes { get; set; }
    }
}
