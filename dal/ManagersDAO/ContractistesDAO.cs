using Microsoft.AspNetCore.Mvc.Rendering;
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
            throw new NotImplementedException();
        }

        public List<SubContractor> GetById(int id)
        {
            throw new NotImplementedException();
        }

        public SubContractor GetSubContractorById(int id)
        {
            throw new NotImplementedException();
        }

        public void SubContractorEdit(SubContractor subContractor)
        {
            throw new NotImplementedException();
        }

        public void SubContractorDelete(int id)
        {
            throw new NotImplementedException();
        }

        public List<SubContractor> SubContractorDropDown(int id)
        {
            throw new NotImplementedException();
        }

        public List<TreeDropDown> GetContractorHierarchy()
        {
            throw new NotImplementedException();
        }

        public List<TreeDropDown> GetContractorWorkHierarchy(int workId)
        {
            throw new NotImplementedException();
        }

        public List<SelectListItem> GetContractorWork(int id, bool? isActive)
        {
            throw new NotImplementedException();
        }

        public bool CheckWorkExist(int id)
        {
            throw new NotImplementedException();
        }

        public List<SelectListItem> GetContractorWorkToDelete(int id)
        {
            throw new NotImplementedException();
        }

        public SubContractor GetSubContractorByEmail(string email)
        {
            throw new NotImplementedException();
        }

        public int GetSyvinorID()
        {
            throw new NotImplementedException();
        }

        public List<TreeDropDown> GetContractorWorkHierarchyByContractor(int workId, int contractorId)
        {
            throw new NotImplementedException();
        }

        public List<string> GetContractorEmailList(int contractorId)
        {
            throw new NotImplementedException();
        }
    }
}
