/*
 * Entity for a text note tied to an integer Key of a given Type, optionally dated.
 */
namespace rPlanControl.dal.Entities
{
    public class Note
    {
        public int NoteId { get; set; }
        public int Key { get; set; }
        public int Type { get; set; }
        public DateTime? Date { get; set; }
        public string Text { get; set; }
    }
}
