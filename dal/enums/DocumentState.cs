namespace rPlanControl.dal.enums
{
    /// <summary>
    /// The State of a contractor's or worker's copy of a document; a copy counts once it is
    /// handed in or approved.
    /// </summary>
    public enum DocumentState
    {
        Pending = 0,
        HandedIn = 1,
        Approved = 2
    }
}
