/*
 * Fetches the pending script console output from the connected device as a string array, and
 * returns an empty array instead of null when there is nothing to show.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Async.Internal;
using Cognex.InSight.Internal;
using Cognex.Threading;
using Newtonsoft.Json;

namespace Cognex.InSight.Controls.Display.Scripting.Internal
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal class ScriptConsoleServiceModel: IScriptConsoleServiceModel
  {
    private readonly SolmetorInSight mInSight;
    private static readonly string[] sEmpty = new string[0];

    public ScriptConsoleServiceModel(SolmetorInSight insight)
    {
      if (insight == null)
        throw new ArgumentNullException("insight");
      mInSight = insight;
    }

    public async Task<string[]> GetConsoleLines()
    {
      // No request is made while the device is disconnected or during live acquisition. The shared
      // empty array is returned instead.
      if ((mInSight.State == SolmetorInSightState.NotConnected) || mInSight.LiveAcquisition)
        return sEmpty;

      string[] lines = null;

      try
      {
        // Posts to console/pull with a five-second timeout and parses the reply as a JSON array of
        // strings. Any exception is logged and the method returns the empty array. A missing
        // reply, or a JSON null, also gives the empty array.
        var response = await mInSight.GetInternalIsp().SystemResource.PostAsync("console/pull", null)
          .ToTask(TimeSpan.FromSeconds(5));

        if (response != null)
          lines = JsonConvert.DeserializeObject<string[]>(response.ToString());
      }
      catch (Exception exc)
      {
        ExceptionHelper.Log(exc);
      }
      return lines ?? sEmpty;
    }
  }
}
