/*
 * Sets a thread's resource-lookup culture and formatting culture to the same CultureInfo in one
 * call.
 */
using System.Globalization;
using System.Threading;

namespace Cognex.Common
{
    public static class ThreadExtensions
    {
        public static void SetThreadCulture(this Thread thread, CultureInfo cultureInfo)
        {
            thread.CurrentUICulture = cultureInfo;
            thread.CurrentCulture = cultureInfo;
        }
    }
}
