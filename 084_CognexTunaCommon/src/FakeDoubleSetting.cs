/*
 * Numeric fake setting over double values that satisfies IDoubleSetting.
 */
using System.Runtime.CompilerServices;
using Cognex.Tako.Common;
 
namespace Cognex.Tuna.Common
{
    public partial class FakeDoubleSetting : FakeNumericSetting<double>, IDoubleSetting
    {
        /// <summary>
        /// Chains to the constructor that takes a double, passing zero.
        /// </summary>
        [MethodImpl]
        public FakeDoubleSetting() 
            : this(0d)
        {
        }
    }
}
