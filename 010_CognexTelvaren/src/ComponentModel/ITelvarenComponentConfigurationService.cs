/*
 * Opens a configuration editor on a container object under a caption. The derived interface adds
 * an EditConfigurationComplete event so callers learn when editing ends.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{

  public interface ITelvarenComponentConfigurationService
  {
    void EditConfiguration(object container);
    string EditConfigurationCaption { get; }
  }

  public interface ITelvarenComponentConfigurationWithNotifyService : ITelvarenComponentConfigurationService
  {
    event EventHandler EditConfigurationComplete;
  }
}
