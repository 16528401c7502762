/*
 * Abstract base for stored container configuration. It holds a file name that must not be null or
 * empty, plus window size, location, maximized state and language. The last four are tagged with
 * IncludeConfigAttribute to mark them as stored configuration. The Language setter checks its
 * input against the static list of supported codes.
 */
using System;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild.Controls.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  /// <summary>
  /// Marks a property as part of the stored configuration
  /// </summary>
  [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
  public sealed class IncludeConfigAttribute : Attribute
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public IncludeConfigAttribute ()
    {
    }
  }

  /// <summary>
  /// Base Config class for standard containers
  /// </summary>
  public abstract class CogConfigBase
  {
    /// <summary>
    /// supported languages
    /// </summary>
    public static string[] suppportedLangs = new string[] {"en", "zh-Hans", "de", "ja", "ko"};
    /// <summary>
    /// Gets and sets the filename 
    /// </summary>
    private string _fileName;

    public string FileName
    {
      get {return _fileName;}
      set 
      {
        // Whitespace-only names pass this check; only null and the empty string are rejected, and
        // the stored name stays unchanged.
        if (value == string.Empty  || 
            value == null) 
        {
          throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkConfigBaseInvalidFilename"));
        }
          
        _fileName = value;
      }
    }

    #region Config State
    protected Size _size;

    [IncludeConfig]
    public Size Size
    {
        get { return _size; }
        set { _size = value; }
    }

    protected Point _point;

    [IncludeConfig]
    public Point Location
    {
        get { return _point; }
        set { _point = value; }
    }

    protected bool _maximized;

    [IncludeConfig]
    public bool Maximized
    {
        get { return _maximized; }
        set { _maximized = value; }
    }
    /// <summary>
    /// language
    /// </summary>
    protected string _lang;

    [IncludeConfig]
    public string Language
    {
        set 
        {
            // Setting the current value again does nothing, so setting null before any language is
            // set leaves it null.
            if (value == _lang) return;
            // A bare "zh" is widened, e.g. setting "zh" makes the getter return "zh-Hans".
            if (value == "zh")
            {
                _lang = "zh-Hans";
                return;
            }
            foreach ( string lang in suppportedLangs )
            {
              if (lang == value)
              {
                _lang = value;
                return;
              }
            }
            // Anything unsupported falls back to English, e.g. "fr" or "EN" both store "en"; so
            // does null once a language has been set.
            _lang = "en";
        }
        get { return _lang; }
    }

    #endregion
  }
}
