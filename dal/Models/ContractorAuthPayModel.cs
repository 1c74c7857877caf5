/*
 * Plain data with no behaviour; WorkId is nullable, while Date, Status, General, Specific and
 * LastChangeBy are value types.
 */
namespace rPlanControl.dal.Models
{
    /// <summary>
    /// One AuthPayLog row of a contractor.
    /// </summary>
    public class ContractorAuthPayModel
    {
        public string ContractorName { get; set; }
        public int? WorkId { get; set; }
        public DateTime Date { get; set; }
        public int Status { get; set; }
        public int General { get; set; }
        public int Specific { get; set; }
        public int LastChangeBy { get; set; }
    }
}
