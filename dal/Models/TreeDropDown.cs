namespace rPlanControl.dal.Models
{
    /// <summary>
    /// One contractor in a hierarchical choice list, with the contractors under it.
    /// </summary>
    public class TreeDropDown
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public List<TreeDropDown> Subs { get; set; }
    }
}
