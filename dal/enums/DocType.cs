namespace rPlanControl.dal.enums
{
    /// <summary>
    /// Whose copy a document id names: a contractor's or a worker's.
    /// </summary>
    public enum DocType
    {
        Contractor = 0,
        Worker = 1
    }
}
