/*
 * Numeric fake setting over long values that satisfies IIntegerSetting.
 */
using System.Runtime.CompilerServices;
using Cognex.Tako.Common;
 
namespace Cognex.Tuna.Common
{
    public partial class FakeIntegerSetting : FakeNumericSetting<long>, IIntegerSetting
    {
        /// <summary>
        /// Chains to the constructor that takes a long, passing zero.
        /// </summary>
        [MethodImpl]
        public FakeIntegerSetting() 
            : this(0L)
        {
        }
    }
}
