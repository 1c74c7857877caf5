namespace rPlanControl.dal
{
    /// <summary>
    /// The int codes of Worker.WorkerType and DocumentType.WorkerType.
    /// </summary>
    public enum WorkerType
    {
        Employee = 1,
        Freelancer = 2
    }
}
