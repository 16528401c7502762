// The designer core's local strings that part 214's code reads (no part holds them; written from the callers).
namespace Cognex.Designer.Core.StringRes
{
    public class Local
    {
        internal Local() { }

        public static string ObjectNotFound => "The object was not found.";
    }
}
