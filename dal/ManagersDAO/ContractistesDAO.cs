using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.Entities;
using rPlanControl.dal.Models;

namespace rPlanControl.dal.ManagersDAO
{
    public class ContractistesDAO : BaseDAO
    {
        public ContractistesDAO(IConfiguration configuration) : base(configuration)
        {
        }

        public List<SubContractor> GetAll()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.Where(s => !s.IsDeleted).OrderBy(s => s.Name).ToList();
        }

        /// <summary>
        /// The contractor of that id as a list: empty when there is none.
        /// </summary>
        public List<SubContractor> GetById(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.Where(s => s.SubContractorId == id).ToList();
        }

        public SubContractor GetSubContractorById(int id)
        {
            return Find<SubContractor>(id);
        }

        public void SubContractorEdit(SubContractor subContractor)
        {
            Save(subContractor, subContractor.SubContractorId);
        }

        public void SubContractorDelete(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            context.SubContractors.Where(s => s.SubContractorId == id).ExecuteUpdate(s => s.SetProperty(c => c.IsDeleted, true));
        }

        /// <summary>
        /// The contractors directly under that one.
        /// </summary>
        public List<SubContractor> SubContractorDropDown(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.Where(s => s.ParentId == id && !s.IsDeleted).OrderBy(s => s.Name).ToList();
        }

        /// <summary>
        /// The contractors nested along SubContractor.ParentId, from the company down.
        /// </summary>
        public List<TreeDropDown> GetContractorHierarchy()
        {
            using var context = new rPlanControlContext(_configuration);
            var nodes = context.SubContractors.Where(s => !s.IsDeleted).OrderBy(s => s.Name)
                .Select(s => new Node(s.SubContractorId, s.ParentId, s.Name)).ToList();
            return Tree(nodes, n => n.ParentId == null);
        }

        /// <summary>
        /// The contractors of one work nested along WorkContractor.ParentId, the id of the
        /// contractor above each on that work.
        /// </summary>
        public List<TreeDropDown> GetContractorWorkHierarchy(int workId)
        {
            return Tree(WorkNodes(workId), n => n.ParentId == null);
        }

        /// <summary>
        /// That contractor's branch of the work's hierarchy.
        /// </summary>
        public List<TreeDropDown> GetContractorWorkHierarchyByContractor(int workId, int contractorId)
        {
            return Tree(WorkNodes(workId), n => n.Id == contractorId);
        }

        /// <summary>
        /// The works of the contractor; isActive, when given, filters WorkContractor.IsActive.
        /// </summary>
        public List<SelectListItem> GetContractorWork(int id, bool? isActive)
        {
            using var context = new rPlanControlContext(_configuration);
            return (from wc in context.WorkContractors
                    join w in context.Works on wc.WorkId equals w.WorkId
                    where wc.SubContractorId == id && (isActive == null || wc.IsActive == isActive)
                    orderby w.Name
                    select new SelectListItem(w.Name, w.WorkId.ToString())).ToList();
        }

        /// <summary>
        /// True when the contractor is on some work.
        /// </summary>
        public bool CheckWorkExist(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.WorkContractors.Any(wc => wc.SubContractorId == id);
        }

        /// <summary>
        /// The contractor's works on which none of its workers is still assigned.
        /// </summary>
        public List<SelectListItem> GetContractorWorkToDelete(int id)
        {
            using var context = new rPlanControlContext(_configuration);
            return (from wc in context.WorkContractors
                    join w in context.Works on wc.WorkId equals w.WorkId
                    where wc.SubContractorId == id
                        && !context.WorkWorkers.Any(ww => ww.WorkId == wc.WorkId && ww.SubContractorId == id && !ww.IsRemoved)
                    orderby w.Name
                    select new SelectListItem(w.Name, w.WorkId.ToString())).ToList();
        }

        public SubContractor GetSubContractorByEmail(string email)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.FirstOrDefault(s => s.Email == email && !s.IsDeleted);
        }

        /// <summary>
        /// The id of the company itself, the contractor with no parent; 0 when there is none.
        /// </summary>
        public int GetSyvinorID()
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.Where(s => s.ParentId == null && !s.IsDeleted)
                .OrderBy(s => s.SubContractorId).Select(s => s.SubContractorId).FirstOrDefault();
        }

        /// <summary>
        /// The contractor's address and those of the users linked to it.
        /// </summary>
        public List<string> GetContractorEmailList(int contractorId)
        {
            using var context = new rPlanControlContext(_configuration);
            return context.SubContractors.Where(s => s.SubContractorId == contractorId).Select(s => s.Email)
                .Concat(context.Users.Where(u => u.SubContractorId == contractorId && !u.IsDeleted).Select(u => u.Email))
                .Where(e => e != null).Distinct().ToList();
        }

        private record Node(int Id, int? ParentId, string Title);

        private List<Node> WorkNodes(int workId)
        {
            using var context = new rPlanControlContext(_configuration);
            return (from wc in context.WorkContractors
                    join s in context.SubContractors on wc.SubContractorId equals s.SubContractorId
                    where wc.WorkId == workId
                    orderby s.Name
                    select new Node(s.SubContractorId, wc.ParentId, s.Name)).ToList();
        }

        private static List<TreeDropDown> Tree(List<Node> nodes, Func<Node, bool> isRoot)
        {
            return nodes.Where(isRoot)
                .Select(n => new TreeDropDown { Id = n.Id, Title = n.Title, Subs = Tree(nodes, c => c.ParentId == n.Id) })
                .ToList();
        }
    }
}
