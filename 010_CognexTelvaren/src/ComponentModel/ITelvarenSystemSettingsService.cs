/*
 * Loads and saves the system's settings on request.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenSystemSettingsService
  {
    void LoadSystemSettings();
    void SaveSystemSettings();
  }
}
