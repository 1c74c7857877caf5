namespace rPlanControl.dal.Models
{
    public class TreeDropDown
    {
    }
}
