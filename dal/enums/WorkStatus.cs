namespace rPlanControl.dal.enums
{
    public enum WorkStatus
    {
        Pending = 0,
        Execution = 1,
        Finished = 2
    }
}
