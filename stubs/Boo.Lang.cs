// Plain stand-in for the Boo runtime (Boo.Lang.Runtime): the string concatenation that the
// converted scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string left, string right) => left + right;
        public static string op_Addition(string left, object right) => left + right;
    }
}
