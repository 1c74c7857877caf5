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
            throw new NotImplementedException();
        }

        public Note GetNoteByKeyType(int key, int type, DateTime? d)
        {
            throw new NotImplementedException();
        }

        public Note GetNoteByKeyTypeDate(int key, int type, DateTime date)
        {
            throw new NotImplementedException();
        }
    }
}
