// Stand-in for Boo's runtime: the string additions that converted UnityScript code calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string left, int right) => left + right;
        public static string op_Addition(string left, string right) => left + right;
    }
}
