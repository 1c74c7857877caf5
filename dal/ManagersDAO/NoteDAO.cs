using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;

namespace rPlanControl.dal.ManagersDAO
{
    public class NoteDAO : BaseDAO
    {
        public NoteDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public bool SaveNote(Note note)
        {
            return Save(note, note.NoteId);
        }

        /// <summary>
        /// With a date, the note of that key and type on that day; without, the latest saved note
        /// of that key and type. Null when there is none.
        /// </summary>
        public Note GetNoteByKeyType(int key, int type, DateTime? d)
        {
            if (d != null)
                return GetNoteByKeyTypeDate(key, type, d.Value);
            using var context = new rPlanControlContext(_configuration);
            return context.Notes.Where(n => n.Key == key && n.Type == type).OrderByDescending(n => n.NoteId).FirstOrDefault();
        }

        public Note GetNoteByKeyTypeDate(int key, int type, DateTime date)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.Notes.FirstOrDefault(n => n.Key == key && n.Type == type && n.Date.Value.Date == date.Date);
        }
    }
}
