/*
 * Medium-trust check that always reports false.
 */
namespace Community.CsharpSqlite
{
    internal static class HelperMethods
    {
        public static bool IsRunningMediumTrust()
        {
            return false;
        }
    }
}
