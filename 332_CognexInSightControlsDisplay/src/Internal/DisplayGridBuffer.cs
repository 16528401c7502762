using System;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The off-screen buffer the grid is drawn into, the size of the grid's bounds. A new buffer is
    /// made when the size changes; while the grid is hidden, or its bounds are empty or unbounded,
    /// the buffer is degenerate and nothing is drawn into it.
    /// </summary>
    internal sealed class DisplayGridBuffer : DynamicValueComputed
    {
        private readonly DisplayGridDimensions mGridDimensions;
        private readonly DisplayDefaultFormat mDefaultFormat;
        private readonly DisplayShowGridNow mShowGridNow;
        private ISolmetorImageBuffer mValue;
        private bool mIsDegenerate = true;

        public DisplayGridBuffer(DisplayGridDimensions gridDimensions, DisplayDefaultFormat defaultFormat, DisplayShowGridNow showGridNow)
            : base(gridDimensions, defaultFormat, showGridNow)
        {
            mGridDimensions = gridDimensions;
            mDefaultFormat = defaultFormat;
            mShowGridNow = showGridNow;
        }

        public ISolmetorImageBuffer Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        public bool IsDegenerate
        {
            get
            {
                Validate();
                return mIsDegenerate;
            }
        }

        protected override void Update()
        {
            Size size = mGridDimensions.GridBounds.Size;
            bool degenerate = !mShowGridNow.Value || size.Width <= 0 || size.Height <= 0 || mGridDimensions.Unbounded;

            if (!degenerate && (mValue == null || mValue.Size.Width != size.Width || mValue.Size.Height != size.Height))
            {
                DisposeBuffer();
                mValue = SolmetorImageBuffer.CreateNew(size, SolmetorPixelFormat.Format32bppRgb);
            }

            if (mValue != null && !degenerate)
                mValue.DefaultFont = mDefaultFormat.Value.ScaledFont;

            mIsDegenerate = degenerate;
            OnChanged();
        }

        private void DisposeBuffer()
        {
            IDisposable disposable = mValue as IDisposable;
            if (disposable != null)
                disposable.Dispose();
            mValue = null;
        }

        internal override void Dispose()
        {
            DisposeBuffer();
            base.Dispose();
        }
    }
}
