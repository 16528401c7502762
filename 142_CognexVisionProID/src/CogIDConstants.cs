using System;

namespace Cognex.VisionPro.ID
{
    /// <summary>The symbologies that the ID tool reads and that a result names.</summary>
    public enum CogIDSymbologyConstants
    {
        I2Of5 = 1, Code39 = 2, Code128 = 4, UpcEan = 8, Codabar = 16, Code93 = 32, PDF417 = 64, DataMatrix = 128,
        QRCode = 256, DataBar = 512, Pharmacode = 1024, Postnet = 2048, Planet = 4096, FourState = 8192,
        EANUCCComposite = 16384,
    }

    /// <summary>Whether a decoded symbol was mirrored.</summary>
    public enum CogIDMirroredConstants
    {
        False = 0,
        True = 1,
        Unknown = 2,
    }

    /// <summary>The letter grade of a process control metric.</summary>
    public enum CogIDProcessControlMetricsGradeConstants
    {
        A = 0, B = 1, C = 2, D = 3, F = 4,
    }

    /// <summary>The QR Code models to search for (combinable).</summary>
    [Flags]
    public enum CogIDQRCodeModelConstants
    {
        Model1 = 1,
        Model2 = 2,
        Micro = 4,
        Model2AndMicro = Model2 | Micro,
        All = Model1 | Model2 | Micro,
    }

    /// <summary>The GS1 DataBar types to search for (combinable).</summary>
    [Flags]
    public enum CogIDDataBarTypeConstants
    {
        GS1DataBar = 1,
        GS1DataBarLimited = 2,
        GS1DataBarExpanded = 4,
        DataBar = GS1DataBar,
        Limited = GS1DataBarLimited,
        Expanded = GS1DataBarExpanded,
        All = GS1DataBar | GS1DataBarLimited | GS1DataBarExpanded,
    }
}
