using Cognex.InSight;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.IO;

namespace Cognex.InSight.Controls.Filmstrip
{
    /// <summary>
    /// Sets filmstrip display options.
    /// </summary>
    [ComVisible(true), Guid("63238FAA-800B-43CC-8F66-C7D35B8AD820")]
    public class SolmetorFilmstripResultsQueueOptions
    {
        /// <summary>
        /// Limits applied by the PauseDelay setter; for example, 0 is stored as 1 and 300 is stored
        /// as 120.
        /// </summary>
        public const int MinPauseDelay = 1;     // in seconds
        public const int MaxPauseDelay = 120;   // in seconds

        SolmetorResultsQueueDisplayAction mDisplayAction = SolmetorResultsQueueDisplayAction.Nothing;
        int mPauseDelay = 5;                    // in seconds
        /// <summary>
        /// The default path is built when the object is constructed, so it depends on
        /// Explorer.Options being available at that point.
        /// </summary>
        string mSavePath = Path.Combine(Cognex.Explorer.Options.ISEWriteDirectory, "Sensor Images");
        bool mShowFilmstrip = true;
        SolmetorStatusLevelStyle mLedStyle;
        bool mUseSystemColors = true;

        /// <summary>
        /// When a new image is selected, pause the display for this many seconds.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PauseDelay
        {
            get { return mPauseDelay; }
            set
            {
                // The change check compares the value before it is clamped, so when the value is
                // already 120, setting 500 clamps back to 120 and still raises Changed.
                if (this.mPauseDelay != value)
                {
                    if (value < SolmetorFilmstripResultsQueueOptions.MinPauseDelay)
                    {
                        value = SolmetorFilmstripResultsQueueOptions.MinPauseDelay;
                    }
                    if (value > SolmetorFilmstripResultsQueueOptions.MaxPauseDelay)
                    {
                        value = SolmetorFilmstripResultsQueueOptions.MaxPauseDelay;
                    }
                    this.mPauseDelay = value;
                    if (this.Changed != null)
                    {
                        // A null argument is passed instead of EventArgs.Empty, so handlers must
                        // not dereference their event arguments.
                        this.Changed(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets how to display images.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorResultsQueueDisplayAction DisplayAction
        {
            get { return mDisplayAction; }
            set
            {
                if (mDisplayAction != value)
                {
                    mDisplayAction = value;
                    if (this.Changed != null)
                    {
                        this.Changed(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indiciating where to save images if  the user selects a menu option 
        ///  from the context menu.  See the DisplayAction enum.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SavePath
        {
            get { return mSavePath; }
            set
            {
                // SavePath changes raise no Changed event, and the value is not validated.
                mSavePath = value;
            }
        }

        /// <summary>
        /// Specifies whether the filmstrip should be displayed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowFilmstrip
        {
            get
            {
                return mShowFilmstrip;
            }
            set
            {
                if (mShowFilmstrip != value)
                {
                    mShowFilmstrip = value;
                    if (this.Changed != null)
                    {
                        this.Changed(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Determines how the pass/fail LED should look.  Fancy/Simple refers to the 
        /// edges of the LED - fancy beveling or a simple thin line around the LED to 
        /// set it apart from the background.  UseColors indicates whether pass and fail LEDs\
        /// will be displayed in different (green and red) colors or they will be the same color.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorStatusLevelStyle LedStyle
        {
            get { return mLedStyle; }
            set
            {
                if (mLedStyle != value)
                {
                    mLedStyle = value;
                    if (this.Changed != null)
                    {
                        this.Changed(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// UseSystemColors changes raise no Changed event either, so listeners are not told when
        /// this value changes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseSystemColors
        {
            get { return mUseSystemColors; }
            set { mUseSystemColors = value; }
        }

        public event System.EventHandler Changed;
    }
}
