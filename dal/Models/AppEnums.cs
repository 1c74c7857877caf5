namespace rPlanControl.dal.Models
{
    public static class AppEnums
    {
        /// <summary>
        /// Whether an id names a contractor or a worker.
        /// </summary>
        public enum AuthorizeType
        {
            Contractor,
            Worker
        }
    }
}
