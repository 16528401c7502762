/*
 * Downloads two diagnostic pages from a locally running service's web interface. Each page is
 * saved under logs/codemeter/ with the last segment of its URL path as the file name. Both
 * downloads share one HttpClient and run concurrently, and the client is disposed only after both
 * have finished.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Cognex.SupportUtility.Framework;

namespace Cognex.SupportUtility.Actions
{
  public class RetrieveCodeMeterLogsAction : ActionToPerformBase
  {
    public override ActionInfo ActionInfo { get; } = new ActionInfo { Category = Category.Iscve };

    public override async Task<ActionResults> PerformAction(ActionsResponder responder)
    {
      var client = new HttpClient();
      try
      {
        // Each download catches its own exceptions, so one failing page does not stop the other,
        // and this WhenAll normally completes without error.
        await Task.WhenAll
        (
          DownloadToFile("http://localhost:22352/diagnosis/events.html"),
          DownloadToFile("http://localhost:22352/container.html")
        );
      }
      finally
      {
        client.Dispose();
      }
      return ActionResults.Empty;

      async Task DownloadToFile(String url)
      {
        Uri uri = new Uri(url);
        // A URL whose path ends in /container.html produces the file name container.html.
        var fileName = Path.GetFileName(uri.LocalPath);

        responder.Log(this, $"Downloading {uri}");
        try
        {
          using (Stream events = await client.GetStreamAsync(uri))
          using (Stream fileStream = responder.GetFileStream("logs/codemeter/" + fileName))
          {
            await events.CopyToAsync(fileStream);
          }
        }
        catch (Exception e)
        {
          // The failure is logged and not rethrown, so the runner still logs this action as
          // executed without error.
          responder.LogException(this, $"Download Failed", e);
        }
      }
    }
  }
}
