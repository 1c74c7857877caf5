/*
 * Forwards subcontractor reads, edits and deletes, contractor-to-work lookups and email lookups to
 * one data-access object built from the shared configuration. Each method returns that object's
 * result unchanged and rethrows any exception it raises. Some lists come back as ASP.NET Core MVC
 * SelectListItem values for view drop-downs, and the hierarchies come back as TreeDropDown lists.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Mvc.Rendering;
using rPlanControl.dal.Entities;
using rPlanControl.dal.ManagersDAO;
using rPlanControl.dal.Models;

namespace rPlanControl.bll
{
    public class ContractistesService : BaseService
    {
        private readonly ContractistesDAO contractistesDAO;

        public ContractistesService(IConfiguration configuration) : base(configuration)
        {
            contractistesDAO = new ContractistesDAO(_configuration);
        }


        public List<SubContractor> GetAll() {
            try
            {
                return contractistesDAO.GetAll();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        
        }

        /// <summary>
        /// Returns a list for the id, unlike GetSubContractorById, which returns a single
        /// SubContractor for the same kind of id.
        /// </summary>
        public List<SubContractor> GetById(int id)
        {
            try
            {
                return contractistesDAO.GetById(id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        public SubContractor GetSubContractorById(int id)
        {
            try
            {
                return contractistesDAO.GetSubContractorById(id);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void SubContractorEdit(SubContractor subContractor)
        {
            try
            {
                contractistesDAO.SubContractorEdit(subContractor);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Deletes by id without calling CheckWorkExist or GetContractorWorkToDelete, so callers
        /// that need those checks must run them first.
        /// </summary>
        public void SubContractorDelete(int Id)
        {
            try
            {
                contractistesDAO.SubContractorDelete(Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The id is passed as given, and the returned list depends entirely on the data-access
        /// object.
        /// </summary>
        public List<SubContractor> SubContractorDropDown(int id)
        {
            try
            {
                return contractistesDAO.SubContractorDropDown(id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public List<TreeDropDown> GetContractorHierarchy()
        {
            try
            {
                return contractistesDAO.GetContractorHierarchy();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The work id narrows the contractor tree, and GetContractorWorkHierarchyByContractor
        /// narrows it further by contractor.
        /// </summary>
        public List<TreeDropDown> GetContractorWorkHierarchy(int workId)
        {
            try
            {
                return contractistesDAO.GetContractorWorkHierarchy(workId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// IsActive defaults to null and is passed on as null, which leaves any active filter to
        /// the data-access object.
        /// </summary>
        public List<SelectListItem> GetContractorWork(int Id, bool? IsActive = null)
        {
            try
            {
                return contractistesDAO.GetContractorWork(Id, IsActive);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the data-access object's answer for the id as is.
        /// </summary>
        public bool CheckWorkExist(int Id)
        {
            try
            {
                return contractistesDAO.CheckWorkExist(Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns drop-down items for the id as the data-access object builds them.
        /// </summary>
        public List<SelectListItem> GetContractorWorkToDelete(int Id)
        {
            try
            {
                return contractistesDAO.GetContractorWorkToDelete(Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The email string is passed unchanged, with no trimming or case folding here.
        /// </summary>
        public SubContractor GetSubContractorByEmail(string email)
        {
            try
            {
                return contractistesDAO.GetSubContractorByEmail(email);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes no input, and the id comes from the data-access object.
        /// </summary>
        public int GetSyvinorID()
        {
            try
            {
                return contractistesDAO.GetSyvinorID();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the work id first and the contractor id second, in the same order as the
        /// data-access call.
        /// </summary>
        public List<TreeDropDown> GetContractorWorkHierarchyByContractor(int workId, int contractorId)
        {
            try
            {
                return contractistesDAO.GetContractorWorkHierarchyByContractor(workId, contractorId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the contractor's email strings exactly as the data-access object lists them.
        /// </summary>
        public List<string> GetContractorEmailList(int contractorId)
        {
            try
            {
                return contractistesDAO.GetContractorEmailList(contractorId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
