namespace Cognex.Designer.VisionPro.Common.Internal.Telemetry
{
    /// <summary>
    /// Names of the telemetry events that the common part queues (the splash window's tip link, Splash).
    /// </summary>
    public static class TelemetryEvents
    {
        public const string SplashScreenInformation = nameof(SplashScreenInformation);
    }
}
