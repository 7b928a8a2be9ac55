/*
 * Course state: Create (0) by default, Approve at 10.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum CourseState
    {
        Create = 0,
        Approve = 10
    }
}
