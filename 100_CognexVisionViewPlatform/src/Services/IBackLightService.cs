/*
 * Controls the backlight: an active and an idle intensity given as percentages, an idle timeout in
 * seconds, and a support check.
 */
namespace Cognex.VisionView.Platform.Services
{
    public interface IBackLightService
    {
        void BacklightSetActiveIntensity(int percentage);
        int BacklightGetActiveIntensity();
        void BacklightSetIdleIntensity(int percentage);
        int BacklightGetIdleIntensity();
        void SetIdleTimeout(int seconds);
        int GetIdleTimeout();
        bool IsIntensitySupported();
    }
}
