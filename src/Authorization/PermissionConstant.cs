/*
 * Numeric permission ids in three groups (home page, menus, buttons), each a distinct integer from
 * 1 to 6.
 */
namespace rPlanControl.bll.Authorization
{
    public static class PermissionConstant
    {
        //Home
        public static int VIEW_HOME_PAGE = 1;

        //Menus
        public static int VIEW_MENU1 = 2;
        public static int VIEW_MENU2 = 3;

        //Buttons
        public static int ADD_CUSTOMER = 4;
        public static int EDIT_CUSTOMER = 5;
        public static int UPLOAD_DOCUMENTO = 6;


    }
}
