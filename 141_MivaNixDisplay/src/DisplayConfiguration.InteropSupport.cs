/*
 * Binds the static DisplayConfiguration settings and its Changed event to a native library through
 * platform invoke. Each getter entry point returns an InstanceData status and delivers its value
 * through an out parameter, and each setter takes the new value as an argument. The wrappers in
 * DisplayConfiguration pass that status to ThrowIfError before using any out value. Strings go in
 * as UTF-8 and come back as raw pointers, which Conversion.GetString turns into managed strings.
 * The nested ChangedEvent class links the managed Changed event to the native subscribe and
 * unsubscribe calls, and it keeps its callback delegate in a field for as long as the handler
 * exists.
 */
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.Display
{
    public sealed partial class DisplayConfiguration
    {
        private partial class InteropSupport
        {
            /// <summary>
            /// Every DllImport in this class resolves against this file name.
            /// PolarizedShapeHelper's InteropSupport declares the same name, so both classes bind
            /// to one native module.
            /// </summary>
            private const string LibraryName_ = "MivaNix.Display.Core.ffi.dll";

            /// <summary>
            /// The handle size comes back as a 32-bit int, and the getter in DisplayConfiguration
            /// returns it unchanged once the status has been checked.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_GraphicHandleSize")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_GraphicHandleSize
            (
                [Out] out int _OutResult_
            );

            /// <summary>
            /// The font name arrives as a native pointer, not a managed string.
            /// DisplayConfiguration passes it to Conversion.GetString to get the text.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_SansSerifFontName")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_SansSerifFontName
            (
                [Out] out nint _OutResult_
            );

            /// <summary>
            /// MarshalAs I1 reads the flag as a single byte. Without it the marshaler would use the
            /// default four-byte Win32 BOOL layout for bool.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_AntialiasingEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_AntialiasingEnabled
            (
                [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );

            /// <summary>
            /// Color32 is copied back by value through the out parameter, so its managed layout has
            /// to match the native struct field for field.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_DefaultBackColor")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_DefaultBackColor
            (
                [Out] out Color32 _OutResult_
            );

            /// <summary>
            /// Follows the same by-value Color32 out pattern as the back color getter.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_DefaultGridColor")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_DefaultGridColor
            (
                [Out] out Color32 _OutResult_
            );

            /// <summary>
            /// This is the third color getter. The status is returned and the color is written to
            /// the out struct.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_DefaultSubPixelGridColor")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_DefaultSubPixelGridColor
            (
                [Out] out Color32 _OutResult_
            );

            /// <summary>
            /// A one-byte bool read, with the same I1 marshaling reason as AntialiasingEnabled.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_GraphicLabelScalingEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_GraphicLabelScalingEnabled
            (
                [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );

            /// <summary>
            /// A one-byte bool read. DisplayConfiguration returns it unchanged after ThrowIfError.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_SingleTouchPanEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_SingleTouchPanEnabled
            (
                [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );

            /// <summary>
            /// A one-byte bool read that follows the same status-then-out pattern.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_AutoBringToFrontEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_AutoBringToFrontEnabled
            (
                [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );

            /// <summary>
            /// A one-byte bool read, consistent with the other flag getters.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_RotationHandleAtBottomEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_RotationHandleAtBottomEnabled
            (
                [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );

            /// <summary>
            /// The language comes back as a native pointer, and DisplayConfiguration converts it
            /// with Conversion.GetString, as it does for the font name.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_UserInterfaceLanguage")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_UserInterfaceLanguage
            (
                [Out] out nint _OutResult_
            );

            /// <summary>
            /// Suspension state is reported as an int, not a bool. DisplayConfiguration exposes it
            /// unchanged through the read-only ChangedEventSuspended property.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Get_ChangedEventSuspended
            (
                [Out] out int _OutResult_
            );

            /// <summary>
            /// The size is passed by value, and managed code makes no range check before this call.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_GraphicHandleSize")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_GraphicHandleSize
            (
                int newSize
            );

            /// <summary>
            /// LPUTF8Str converts the managed string to a null-terminated UTF-8 buffer for the
            /// duration of the call. A null string is passed as a null pointer.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_SansSerifFontName")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_SansSerifFontName
            (
                [MarshalAs(UnmanagedType.LPUTF8Str)] string newFontName
            );

            /// <summary>
            /// The flag is sent as a single byte (I1) to match the getter's marshaling.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_AntialiasingEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_AntialiasingEnabled
            (
                [MarshalAs(UnmanagedType.I1)] bool newEnabled
            );

            /// <summary>
            /// Color32 is passed by value, so the native side gets a copy, not a reference to the
            /// caller's struct.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_DefaultBackColor")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_DefaultBackColor
            (
                Color32 newColor
            );

            /// <summary>
            /// Passes the grid color by value, following the same pattern as the back color setter.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_DefaultGridColor")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_DefaultGridColor
            (
                Color32 newColor
            );

            /// <summary>
            /// Passes the sub-pixel grid color by value.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_DefaultSubPixelGridColor")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_DefaultSubPixelGridColor
            (
                Color32 newColor
            );

            /// <summary>
            /// A one-byte bool write.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_GraphicLabelScalingEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_GraphicLabelScalingEnabled
            (
                [MarshalAs(UnmanagedType.I1)] bool newEnabled
            );

            /// <summary>
            /// A one-byte bool write.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_SingleTouchPanEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_SingleTouchPanEnabled
            (
                [MarshalAs(UnmanagedType.I1)] bool newEnabled
            );

            /// <summary>
            /// A one-byte bool write.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_AutoBringToFrontEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_AutoBringToFrontEnabled
            (
                [MarshalAs(UnmanagedType.I1)] bool newEnabled
            );

            /// <summary>
            /// A one-byte bool write.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_RotationHandleAtBottomEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_RotationHandleAtBottomEnabled
            (
                [MarshalAs(UnmanagedType.I1)] bool newEnabled
            );

            /// <summary>
            /// The language is sent as UTF-8 text, with the same marshaling as the font name
            /// setter.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Set_UserInterfaceLanguage")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Set_UserInterfaceLanguage
            (
                [MarshalAs(UnmanagedType.LPUTF8Str)] string newLanguage
            );

            /// <summary>
            /// ResumeAndRaiseChangedEvent calls this. It takes no arguments and reports only an
            /// InstanceData status.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_ResumeAndRaiseChangedEvent_();

            /// <summary>
            /// SuspendChangedEvent calls this. Like its resume counterpart, it returns only a
            /// status.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_SuspendChangedEvent_();

            /// <summary>
            /// Each Member_Get_Sf entry point returns a long through its out parameter. The managed
            /// constants with the same names in DisplayConfiguration are distinct powers of two
            /// from 1 to 4096, so they combine as bit flags: SfGraphicHandleSize |
            /// SfAntialiasingEnabled gives 1 | 4 = 5.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfGraphicHandleSize")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfGraphicHandleSize
            (
                [Out] out long _OutResult_
            );

            /// <summary>
            /// Returns a long, like every other Member_Get_Sf entry point.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfSansSerifFontName")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfSansSerifFontName
            (
                [Out] out long _OutResult_
            );

            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfAntialiasingEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfAntialiasingEnabled
            (
                [Out] out long _OutResult_
            );

            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfUserInterfaceLanguage")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfUserInterfaceLanguage
            (
                [Out] out long _OutResult_
            );

            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfDefaultBackColor")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfDefaultBackColor
            (
                [Out] out long _OutResult_
            );

            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfDefaultGridColor")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfDefaultGridColor
            (
                [Out] out long _OutResult_
            );

            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfDefaultSubPixelGridColor")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfDefaultSubPixelGridColor
            (
                [Out] out long _OutResult_
            );

            /// <summary>
            /// Keyboard focus handling has no Get or Set entry point in this class, so only its Sf
            /// value is reachable here.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfHandleKeyboardFocusEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfHandleKeyboardFocusEnabled
            (
                [Out] out long _OutResult_
            );

            /// <summary>
            /// Handle icons also have no Get or Set entry point here, only this Sf value.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfGraphicHandleIcons")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfGraphicHandleIcons
            (
                [Out] out long _OutResult_
            );

            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfGraphicLabelScalingEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfGraphicLabelScalingEnabled
            (
                [Out] out long _OutResult_
            );

            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfSingleTouchPanEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfSingleTouchPanEnabled
            (
                [Out] out long _OutResult_
            );

            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfAutoBringToFrontEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfAutoBringToFrontEnabled
            (
                [Out] out long _OutResult_
            );

            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_Member_Get_SfRotationHandleAtBottomEnabled")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_Member_Get_SfRotationHandleAtBottomEnabled
            (
                [Out] out long _OutResult_
            );

            /// <summary>
            /// Registers a native callback for one event source and subscriber id. The delegate is
            /// marshaled to a function pointer that stays valid only while the managed delegate is
            /// reachable.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_ChangedEvent_Subscribe
            (
                nint instance,
                long subscriberId,
                DisplayConfigurationChangedEventCallback callback,
                nint releaseGCHandle
            );

            /// <summary>
            /// Removes the registration identified by the same instance and subscriber id pair that
            /// was given to the subscribe call.
            /// </summary>
            [DllImport(LibraryName_, EntryPoint = "MivaNix_Display_DisplayConfiguration_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Display_DisplayConfiguration_ChangedEvent_Unsubscribe
            (
                nint instance,
                long subscriberId
            );
            /// <summary>
            /// Adapts the native change callback to InteropEventHandler, turning each native
            /// notification into a Raise call with a managed sender and arguments.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// This is an instance field so the delegate handed to native code is not garbage
                /// collected while native code may still invoke it.
                /// </summary>
                DisplayConfigurationChangedEventCallback callback;
                /// <summary>
                /// Builds the callback once per handler instance, so every registration made
                /// through this instance shares one delegate.
                /// </summary>
                public ChangedEvent()
                {
                    // The anonymous delegate captures this instance, which lets the native
                    // callback reach the instance's Raise method.
                    callback = delegate (InstanceData sender, InstanceData arg0)
                    {
                        // sender is converted to a plain object and arg0 to ChangedEventArgs, both
                        // through Conversion.GetObject from the InstanceData values supplied by
                        // native code.
                        Raise(
                        Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                /// <summary>
                /// eventSource, subscriberId and releaseGCHandleFP are forwarded unchanged. This
                /// class adds only the stored callback.
                /// </summary>
                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    var result = InteropSupport.MivaNix_Display_DisplayConfiguration_ChangedEvent_Subscribe
                    (
                        eventSource,
                        subscriberId,
                        callback,
                        releaseGCHandleFP
                    );
                    // The native status is checked here, before Subscribe returns to its caller.
                    result.ThrowIfError();
                }

                /// <summary>
                /// Only eventOwner and subscriberId identify the registration. The callback is not
                /// passed, so removal depends on these two values matching what was subscribed.
                /// </summary>
                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    var result = InteropSupport.MivaNix_Display_DisplayConfiguration_ChangedEvent_Unsubscribe
                    (
                        eventOwner,
                        subscriberId
                    );
                    // As in Subscribe, the status is checked before returning.
                    result.ThrowIfError();
                }
            }
        }
    }
}
