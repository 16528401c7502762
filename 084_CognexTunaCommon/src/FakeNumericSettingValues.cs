using System.Runtime.CompilerServices;

namespace Cognex.Tuna.Common
{
    public partial class FakeDoubleSetting
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FakeDoubleSetting(double val)
            : base(val)
        {
        }

        /// <summary>
        /// A fake double setting that starts at val and allows values from min to max.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FakeDoubleSetting(double val, double min, double max)
            : base(val)
        {
            Min = min;
            Max = max;
        }
    }

    public partial class FakeIntegerSetting
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FakeIntegerSetting(long val)
            : base(val)
        {
        }
    }
}
