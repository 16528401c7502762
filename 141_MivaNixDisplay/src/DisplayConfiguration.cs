using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Display
{
    public sealed partial class DisplayConfiguration : IObject
    {
        /// <summary>
        /// Null is treated as disposed: the event accessors and GetHashCode throw
        /// ObjectDisposedException on it.
        /// </summary>
        InteropHandle _interopHandle;
        public IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Only this assembly creates instances, each wrapping a handle that already exists.
        /// </summary>
        internal DisplayConfiguration(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// The settings are static, but Changed subscriptions are made per instance, keyed by this
        /// handle.
        /// </summary>
        public event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException(nameof(Handle));

                // Subscriber id 0 is fixed. The remove accessor passes the same handle and id, so
                // the two must stay in step.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException(nameof(Handle));

                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }


        /// <summary>
        /// Each flag is a distinct power of two, so flags combine with bitwise OR. For example,
        /// SfGraphicHandleSize | SfAntialiasingEnabled = 1 | 4 = 5. The native Member_Get_Sf* entry
        /// points report the same flags, so keep these values equal to them.
        /// </summary>
        public const long SfGraphicHandleSize = 1;
        public const long SfSansSerifFontName = 2;
        public const long SfAntialiasingEnabled = 4;
        public const long SfUserInterfaceLanguage = 8;
        public const long SfDefaultBackColor = 16;
        public const long SfDefaultGridColor = 32;
        public const long SfDefaultSubPixelGridColor = 64;
        public const long SfHandleKeyboardFocusEnabled = 128;
        public const long SfGraphicHandleIcons = 256;
        public const long SfGraphicLabelScalingEnabled = 512;
        public const long SfSingleTouchPanEnabled = 1024;
        public const long SfAutoBringToFrontEnabled = 2048;
        public const long SfRotationHandleAtBottomEnabled = 4096;
        /// <summary>
        /// Gets or sets the size of the handles (in pixels)
        /// displayed in display graphics.
        /// Default value is 7.
        /// </summary>
        public static int GraphicHandleSize
        {
            get
            {
                // The native call returns a status and writes the value through the out parameter.
                // ThrowIfError runs before the value is returned, so a failed read throws instead
                // of returning whatever was written.
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_GraphicHandleSize(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                // No range check is done here. A value the native side rejects surfaces only as
                // the exception from ThrowIfError.
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_GraphicHandleSize(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the name of the font (typeface) used to display labels
        /// when MivaNix.Display.GraphicLabelStyle is set to FontAndBackColor
        /// (For more info. see MivaNix.Display.GraphicLabel.Style).
        /// The default is "Microsoft Sans Serif".
        /// </summary>
        /// <remarks>
        /// The selected font should have a corresponding value in MivaNix.Display.FontStyle
        /// and be available on the system or a MivaNix.VisionAPIException will be thrown.
        /// </remarks>
        public static string SansSerifFontName
        {
            get
            {
                // The native side hands back a pointer, not a string. Conversion.GetString turns
                // it into the managed string.
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_SansSerifFontName(out var _OutResult_);
                result.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                // The value is marshalled as UTF-8. A null string reaches native code as a null
                // pointer.
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_SansSerifFontName(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether antialiasing is used to enhance the on-screen
        /// appearance of graphics in MivaNix.Display.InteractiveGraphicsContainer
        /// and MivaNix.Display.GraphicsContainer.
        /// The default is true.
        /// </summary>
        public static bool AntialiasingEnabled
        {
            get
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_AntialiasingEnabled(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_AntialiasingEnabled(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the default background color of display and
        /// graphics container controls.
        /// </summary>
        public static Color32 DefaultBackColor
        {
            get
            {
                // Color32 crosses the boundary by value in both directions.
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_DefaultBackColor(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_DefaultBackColor(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the default grid color of display controls.
        /// </summary>
        public static Color32 DefaultGridColor
        {
            get
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_DefaultGridColor(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_DefaultGridColor(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the default sub-pixel grid color of display controls
        /// at high zooms.
        /// </summary>
        public static Color32 DefaultSubPixelGridColor
        {
            get
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_DefaultSubPixelGridColor(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_DefaultSubPixelGridColor(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether MivaNix.Display.GraphicLabelStyle.SolidBackColor and
        /// MivaNix.Display.GraphicLabelStyle.FontAndBackColor labels are scaled with
        /// a <see cref="MivaNix.Display.GraphicsContainer"/>.
        /// When it is set to <b>false</b> these type of labels will not grow or shrink
        /// as the user zooms in or out, which prevents them from cluttering
        /// or from overlapping with neighboring labels and other graphics.
        /// When it is set to <b>true</b> these type of labels will be sized proportionally according to the current zoom.
        /// MivaNix.Display.GraphicLabelStyle.Outline labels are always scaled with
        /// a <see cref="MivaNix.Display.GraphicsContainer"/>, regardless of this property.
        /// The default value is <b>false</b>.
        /// </summary>
        public static bool GraphicLabelScalingEnabled
        {
            get
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_GraphicLabelScalingEnabled(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_GraphicLabelScalingEnabled(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether single-touch gesture model is used to enhance support for touch input, by treating a single touch
        /// with the mouse-down and drag functionality from a pointing device instead of panning.
        /// The single-touch gesture model does not affect touch zoom functionality.
        /// The default value is <b>true</b>.
        /// </summary>
        public static bool SingleTouchPanEnabled
        {
            get
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_SingleTouchPanEnabled(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_SingleTouchPanEnabled(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether the graphic will be brought to the front of the stack when it is selected by the user.
        /// The default value is <b>false</b>.
        /// </summary>
        public static bool AutoBringToFrontEnabled
        {
            get
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_AutoBringToFrontEnabled(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_AutoBringToFrontEnabled(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether the Interactive Graphic rotation handle shall be moved to the bottom of the graphic.
        /// </summary>
        public static bool RotationHandleAtBottomEnabled
        {
            get
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_RotationHandleAtBottomEnabled(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_RotationHandleAtBottomEnabled(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the language that is used in tooltips and
        /// top-level dialogs in display controls.
        /// Users should specifcy a language value that is
        /// supported by Microsoft Windows (for example, "de" for German or "en-US" for U.S. English).
        /// The default is "en".
        /// </summary>
        public static string UserInterfaceLanguage
        {
            get
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_UserInterfaceLanguage(out var _OutResult_);
                result.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Set_UserInterfaceLanguage(value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// This is an int rather than a flag and has no setter. It changes only through
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent.
        /// </summary>
        static public int ChangedEventSuspended
        {
            get
            {
                var result = InteropSupport.MivaNix_Display_DisplayConfiguration_Get_ChangedEventSuspended(out var _OutResult_);
                result.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Resuming and raising Changed happen in one native call. Pair this with
        /// SuspendChangedEvent.
        /// </summary>
        static public void ResumeAndRaiseChangedEvent()
        {
            var result = InteropSupport.MivaNix_Display_DisplayConfiguration_ResumeAndRaiseChangedEvent_();
            result.ThrowIfError();
        }
        /// <summary>
        /// Pair this with ResumeAndRaiseChangedEvent, which is the only shown way back.
        /// </summary>
        static public void SuspendChangedEvent()
        {
            var result = InteropSupport.MivaNix_Display_DisplayConfiguration_SuspendChangedEvent_();
            result.ThrowIfError();
        }

        /// <summary>
        /// Returns the hash code for this instance based on
        /// the referenced object.
        /// </summary>
        public override int GetHashCode()
        {
            // On a disposed wrapper this throws, so Equals and the == operator throw instead of
            // returning false.
            if (Handle == null)
                throw new System.ObjectDisposedException(nameof(Handle));

            // The hash is derived from the native address, so two wrappers around the same native
            // object hash and compare equal.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Determines whether this instance references
        /// the same object as the specified object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is DisplayConfiguration other)) return false;
            // Another DisplayConfiguration is compared through its own GetHashCode and
            // native address against this wrapper's.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(DisplayConfiguration a, DisplayConfiguration b)
        {
            // Two nulls are equal, and a null a never equals a non-null b. For a non-null a,
            // Equals decides, and it throws if a is disposed.
            if (a is null)  return b is null;
            return a.Equals(b);
        }

        public static bool operator !=(DisplayConfiguration a, DisplayConfiguration b)
        {
            return !(a == b);
        }
    }
}
