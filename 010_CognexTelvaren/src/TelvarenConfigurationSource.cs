/*
 * Application-wide configuration: UI type and application type flags, installed adapter path,
 * installed cultures and system manager assemblies, the current culture, and run-mode terminology.
 * A separate source sets the pixel formats used for rendering, the UI and conversion.
 */
using System;
using System.Globalization;

namespace Cognex.Telvaren
{
    /// <summary>
    /// Flags, so one value can combine kinds: Editor | Client is 0x9.
    /// </summary>
    [Flags]
    public enum ApplicationType
    {
        Unknown = 0x0,
        Editor = 0x1,
        OperatorInterface = 0x2,
        EasyBuilderType = 0x4,
        Client = 0x8,
        VisionView = 0x10
    }

    public interface ITelvarenConfigurationSource
    {
        UIType SystemUIType { get; set; }
        ApplicationType SystemApplicationType { get; set; }
        string InstalledAdapterPath { get; }
        CultureInfo[] InstalledCultures { get; }
        CultureInfo CurrentCulture { get; set; }
        string[] InstalledSystemManagerAssemblies { get; }
        string TelvarenSystemSystemManager { get; }
        bool UseRunModeTerminology { get; set; }
    }

    public interface ITelvarenImageConfigurationSource
    {
        Imaging.TelvarenPixelFormat ImageRenderFormat { get; set; }
        Imaging.TelvarenPixelFormat ImageUIFormat { get; set; }
        Imaging.TelvarenPixelFormat ImageConvertFormat { get; set; }
    }

    /// <summary>
    /// Flags, so Touchscreen | Mouse is 0x3 for a device that takes both.
    /// </summary>
    [Flags]
    public enum UIType
    {
        Unknown = 0x0,
        Touchscreen = 0x1,
        Mouse = 0x2,
        Gamepad = 0x4,
        Developer = 0x8,
        Regular = 0x10,
        SheetTab = 0x20
    }
}
