using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Filmstrip
{
    #region SolmetorStatusLevelStyle

    /// <summary>
    /// Exposed to COM with a fixed GUID; members take implicit values 0, 1, 2, so reordering
    /// changes what COM clients receive.
    /// </summary>
    [ComVisible(true)]
    [Guid("55F3FCB7-DFEB-4B4B-B9A8-7E5DCD38DE5A")]
    public enum SolmetorStatusLevelStyle
    {
        /// <summary>
        /// Default style
        /// 默认Style
        /// </summary>
        Geometric,


        /// <summary>
        /// OK or NG Style
        /// OK或NG的样式
        /// </summary>
        OKorNG,

        /// <summary>
        /// Check Mark Style
        /// 检查的标志
        /// </summary>
        Check,

        /// <summary>
        /// The style the filmstrip display control gives its filmstrip: value not in the sources, the next free one
        /// </summary>
        Image,
    }
    #endregion SolmetorStatusLevelStyle
}
