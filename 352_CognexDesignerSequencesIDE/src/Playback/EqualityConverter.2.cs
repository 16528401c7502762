/*
 * A multi-binding converter that reports whether its first two bound values are equal and ignores
 * any further values.
 */
using System;
using System.Windows.Data;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// 当传入的两个值相等时返回true，否则返回false。
    /// </summary>
    public partial class EqualityConverter : IMultiValueConverter
    {
        /// <summary>
        /// 当传入的两个值相等时返回true，否则返回false。
        /// </summary>
        /// <param name="values">两个值需要比较相等。</param>
        /// <param name="targetType">目标类型。</param>
        /// <param name="parameter">参数。</param>
        /// <param name="culture">本地化设置。</param>
        /// <returns>结果。</returns>
        public object Convert(object[] values, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            if (values.Length < 2)
            {
                return false;
            }
            // The first value's own Equals decides, so a null first value gives false even when
            // the second is also null.
            return values[0]?.Equals(values[1]) ?? false;
        }
    }
}
