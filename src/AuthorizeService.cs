/*
 * Forwards authorization checks for records, workers, worker pay and contractor pay, plus the
 * contractor expiry lookup, to one data-access object built from the shared configuration. Each
 * method returns that object's result unchanged and rethrows any exception it raises.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Configuration;
using rPlanControl.dal.ManagersDAO;
using rPlanControl.dal.Models;

namespace rPlanControl.bll
{
    public class AuthorizeService : BaseService
    {
        private readonly AuthorizeDAO authorizeDAO;
        public AuthorizeService(IConfiguration configuration) : base(configuration)
        {
            authorizeDAO = new AuthorizeDAO(_configuration);
        }

        /// <summary>
        /// The id and its AuthorizeType are passed as given, and the returned int comes straight
        /// from the data-access call.
        /// </summary>
        public int Authorize(int id, AppEnums.AuthorizeType type)
        {
            try
            {
                return authorizeDAO.Authorize(id, type);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       
        public int AuthorizeWorker(int wid, int cid, int workId)
        {
            try
            {
                return authorizeDAO.AuthorizeWorker(wid, cid, workId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public int AuthorizeWorkerPay(int wid, int cid, int workId)
        {
            try
            {
                return authorizeDAO.AuthorizeWorkerPay(wid,cid,workId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// wid is optional and defaults to null, so a contractor can be checked without a worker;
        /// the null reaches the data-access call unchanged.
        /// </summary>
        public int AuthorizeContractorPay(int cid, int? wid = null)
        {
            try
            {
                return authorizeDAO.AuthorizeContractorPay(cid, wid);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The keys and lists are built by the data-access object, and nothing is filtered here.
        /// </summary>
        public Dictionary<string, List<string>> GetExpiryContractors()
        {
            try
            {
                return authorizeDAO.GetExpiryContractors();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
