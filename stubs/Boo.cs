// Stand-in for Boo's runtime (Boo.Lang), which no registry serves: only the operator the scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Boo's `+` with a string on one side joins both operands into one string.
        public static string op_Addition(object left, object right)
        {
            return string.Concat(left, right);
        }
    }
}
