/*
 * Saves notes and reads one note by key and type, with or without a date, through a NoteDAO
 * created in the constructor. Every method passes its arguments straight through and rethrows any
 * exception.
 */
using rPlanControl.dal.ManagersDAO;
using rPlanControl.dal.Models;
using Microsoft.AspNetCore.Http;
using rPlanControl.dal.Entities;
using System;
using Microsoft.Extensions.Configuration;

namespace rPlanControl.bll
{
    public class NoteService : BaseService
    {
        private readonly NoteDAO noteDAO;

        public NoteService(IConfiguration configuration) : base(configuration)
        {
            noteDAO = new NoteDAO(_configuration);
        }

        public bool SaveNote(Note note)
        {
            try
            {
                return noteDAO.SaveNote(note);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Note GetNoteByKeyType(int key, int type, DateTime? d = null) 
        {
            try
            {
                // The third argument defaults to null when omitted and is passed on as given,
                // while GetNoteByKeyTypeDate below requires a DateTime.
                return noteDAO.GetNoteByKeyType(key, type, d);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Note GetNoteByKeyTypeDate(int key, int type, DateTime date)
        {
            try
            {
                return noteDAO.GetNoteByKeyTypeDate(key, type, date);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
