using Cognex.Common;
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// abstrac class for LiteUITrackBar control wrapper.
    /// </summary>
    public abstract class BaseLiteUITrackBarContainer : IDisposable
    {
        /// <summary>
        /// Initializes an instance of the <see cref="BaseLiteUITrackBarContainer"/> class.
        /// </summary>
        public BaseLiteUITrackBarContainer(bool isPercentageMode)
        {
            // Not a Control itself: it owns this track bar, forwards properties to it, and fixes
            // percentage mode at construction.
            mTrackBar = new LiteUITrackBar { IsPercentageMode = isPercentageMode };
        }

        /// <summary>
        /// Gets the <see cref="RadTrackBarElement"/> of the track bar.
        /// </summary>
        /// <returns><see cref="RadTrackBarElement"/>The track bar element.</returns>
        public RadTrackBarElement TrackBarElement
        {
            get
            {
                return mTrackBar.TrackBarElement;
            }
        }

        /// <summary>
        /// Gets or sets the name of the container instance.
        /// </summary>
        public string Name
        {
            get
            {
                return mTrackBar.Name;
            }
            set
            {
                mTrackBar.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets location.
        /// </summary>
        public Point Location
        {
            get
            {
                return mTrackBar.Location;
            }
            set
            {
                mTrackBar.Location = value;
            }
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public Size Size
        {
            get
            {
                return mTrackBar.Size;
            }
            set
            {
                mTrackBar.Size = value;
            }
        }

        /// <summary>
        /// Gets or sets anchor.
        /// </summary>
        public AnchorStyles Anchor
        {
            get
            {
                return mTrackBar.Anchor;
            }
            set
            {
                mTrackBar.Anchor = value;
            }
        }

        /// <summary>
        /// Gets or sets a tag used to identify the control when event happens.
        /// </summary>
        public object Tag
        {
            get
            {
                return mTrackBar.Tag;
            }
            set
            {
                mTrackBar.Tag = value;
            }
        }

        /// <summary>
        /// Suppresses notification pending the value of the return <see cref="IDisposable"/>.
        /// </summary>
        /// <returns>A <see cref="IDisposable"/> which when disposed ends notification suppression.</returns>
        public IDisposable SuspendNotifications()
        {
            // Each call pairs one BeginSuspend with one EndSuspend when the result is disposed.
            // For example: using (c.SuspendNotifications()) { c.Value = 5; }. What gets suppressed
            // is up to the subclass.
            BeginSuspend();
            return new UsingStatement(EndSuspend);
        }

        /// <summary>
        /// Add to parent.
        /// </summary>
        /// <param name="parent">the <see cref="Control"/> to add trackbar as child.</param>
        public void AddToParent(Control parent)
        {
            // The track bar has no parent until this is called. Adding it to a second parent moves
            // it out of the first.
            parent.Controls.Add(mTrackBar);
        }

        /// <summary>
        /// Get the preferred width.
        /// </summary>
        /// <returns>The preferred width.</returns>
        public int GetPreferredWidth()
        {
            // Measured from the track bar's current content, not from Size.
            return mTrackBar.PreferredSize.Width;
        }

        /// <summary>
        /// Gets or set the dock style.
        /// </summary>
        public DockStyle Dock
        {
            get
            {
                return mTrackBar.Dock;
            }
            set
            {
                mTrackBar.Dock = value;
            }
        }

        /// <summary>
        /// Gets the track bar.
        /// </summary>
        public LiteUITrackBar TrackBar
        {
            get
            {
                return mTrackBar;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control's enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return mTrackBar.Enabled;
            }
            set
            {
                mTrackBar.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public float Value
        {
            get
            {
                return mTrackBar.Value;
            }
            set
            {
                // Value, Minimum and Maximum are floats, so callers working in integers must
                // convert.
                mTrackBar.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        public float Minimum
        {
            get
            {
                return mTrackBar.Minimum;
            }
            set
            {
                mTrackBar.Minimum = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        public virtual float Maximum
        {
            // Virtual so a subclass can adjust or constrain the range it exposes.
            get
            {
                return mTrackBar.Maximum;
            }
            set
            {
                mTrackBar.Maximum = value;
            }
        }

        /// <summary>
        /// The title may be omitted. The caption is passed as given.
        /// </summary>
        public void SetToolTip(string caption, string title = null)
        {
            mTrackBar.SetToolTip(caption, title);
        }
        
        public void HideToolTip()
        {
            mTrackBar.HideToolTip();
        }

        public void UpdateIndicatorColor()
        {
            mTrackBar.UpdateIndicatorColor();
        }

        /// <summary>
        /// Only an explicit Dispose releases the track bar, which also detaches it from its parent.
        /// Dispose(false) does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                mTrackBar.Dispose();
            }
        }

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Subclasses decide what these suspend; SuspendNotifications relies on both being
        /// implemented.
        /// </summary>
        public abstract void BeginSuspend();
        public abstract void EndSuspend();
        /// <summary>
        /// Created once in the constructor and never replaced, so subclasses can use it directly.
        /// </summary>
        protected readonly LiteUITrackBar mTrackBar;
    }
}
