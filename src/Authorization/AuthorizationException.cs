/*
 * Exception type that carries no message, inner exception or extra data.
 */
namespace rPlanControl.bll.Authorization
{
    public class AuthorizationException : Exception
    {
        public AuthorizationException()
        {
        }
    }
}
