using System;

using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Design;
using Cognex.InSight.Internal;
using Cognex.Explorer;
using System.ComponentModel;

namespace Cognex.InSight.Controls.Display
{

  /// <summary>
  /// Holds the filmstrip display options. PauseDelay, DisplayAction, LedStyle and ShowFilmstrip
  /// raise Changed only when their value differs; SavePath and UseSystemColors never raise it.
  /// </summary>
  public class SolmetorFilmstripResultsQueueOptions
  {
    /// <summary>
    /// PauseDelay is clamped to this inclusive range rather than rejected.
    /// </summary>
    public const int MinPauseDelay = 1;
    public const int MaxPauseDelay = 120;

    /// <summary>
    /// This exposes overall settings for the filmstrip queue: pause delay,
    /// display action, and images save path.
    /// </summary>
    public SolmetorFilmstripResultsQueueOptions()
    {
    }

    // Pause delay state variable
    int mPauseDelay = 5;

    // Pause delay property gets/sets the pause delay.
    // Range of values gets restricted to between MinPauseDelay and MaxPauseDelay.
    // Causes the events of the structure to fire if the value changes.
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int PauseDelay
    {
      get
      {
        return mPauseDelay;
      }

      // The equality check runs before clamping, so an out-of-range value that clamps to the
      // stored bound is still assigned and still raises Changed.
      set
      {
        // only change if the value is different
        if (mPauseDelay != value)
        {

          // check out-of-bounds cases
          if (value < MinPauseDelay)
          {
            // Example: setting -3 stores 1 and setting 500 stores 120.
            value = MinPauseDelay;
          }
          if (value > MaxPauseDelay)
          {
            value = MaxPauseDelay;
          }

          mPauseDelay = value;

          // and send out an event
          if (Changed != null)
          {
            // Changed is raised with null event args, so handlers must not read e.
            Changed(this, null);
          }
        }
      }

    }

    // Display action state variable
    SolmetorResultsQueueDisplayAction mDisplayAction = SolmetorResultsQueueDisplayAction.Nothing;

    // Display action property gets/sets the display action.
    // Causes the events of the structure to fire if the value changes.
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorResultsQueueDisplayAction DisplayAction
    {
      get
      {
        return mDisplayAction;
      }

      set
      {
        // only change if the value is different
        if (mDisplayAction != value)
        {
          mDisplayAction = value;

          // and send out an event
          if (Changed != null)
          {
            Changed(this, null);
          }
        }
      }

    }

    // Save path state variable
    string mSavePath = System.IO.Path.Combine(Options.ISEWriteDirectory, "Sensor Images");

    // Save path property gets/sets the images save path.
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public string SavePath
    {
      get
      {
        return mSavePath;
      }

      // Stored as given with no comparison or notification; null is accepted.
      set
      {
          mSavePath = value;
      }

    }

    // Led style state variable
    SolmetorStatusLevelStyle mLedStyle;

    // LedStyle property gets/sets the LED style.
    // Causes the events of the structure to fire if the value changes.
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SolmetorStatusLevelStyle LedStyle
    {
      // LedStyle starts at the enum's default value because mLedStyle has no initializer.
      get
      {
        return mLedStyle;
      }

      set
      {
        // only change if the value is different
        if (mLedStyle != value)
        {
          mLedStyle = value;

          // and send out an event
          if (Changed != null)
          {
            Changed(this, null);
          }
        }
      }

    }

    // ShowFilmstrip state variable
    bool mShowFilmstrip = true;

    // ShowFilmstrip property gets/sets whether the filmstrip is shown.
    // Causes the events of the structure to fire if the value changes.
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public bool ShowFilmstrip
    {
      get
      {
        return mShowFilmstrip;
      }

      set
      {
        // only change if the value is different
        if (mShowFilmstrip != value)
        {
          mShowFilmstrip = value;

          // and send out an event
          if (Changed != null)
          {
            Changed(this, null);
          }
        }
      }

    }

    // UseSystemColors state variable
    bool mUseSystemColors = true;

    // UseSystemColors property gets/sets whether system colors are used.
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UseSystemColors
    {
      get
      {
        return mUseSystemColors;
      }

      // Changing this raises no Changed, so listeners are not told of it.
      set
      {
          mUseSystemColors = value;
      }

    }

    // event for changed
    public event EventHandler Changed;
  }
}
