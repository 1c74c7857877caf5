/*
 * Entity for a contractor's worker; FullName joins Name and Surname, and AuthorizeContractorPay
 * and GetExpiryContractors skip rows with IsDeleted set.
 */
namespace rPlanControl.dal.Entities
{
    public class Worker
    {
        public int WorkerId { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Dninumber { get; set; }
        public int SubContractorId { get; set; }
        public int? WorkerType { get; set; }
        public string Email { get; set; }
        public int Autorizat { get; set; }
        public string Foto { get; set; }
        public string FotoDni { get; set; }
        public bool IsDeleted { get; set; }
    }
}
