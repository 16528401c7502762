/*
 * Reads and writes a camera's encrypted sheet content by posting commands to the default remote
 * connection. The public methods are synchronous and block on private async helpers, which build
 * each command name from the camera index. A read failure is logged and turns into an empty
 * string. A write failure is logged and then thrown again. If no connection service was supplied,
 * reads return empty and writes do nothing.
 */
using System.Threading.Tasks;
using Cognex.Designer.Remote;
using Cognex.Diagnostics.Logging;
using System;
using System.Composition;

namespace Cognex.Designer.InSight.Services
{
  /// <summary>
  /// Remote implementation of the sheet data service.
  /// </summary>
  [Shared]
  [Export(typeof(ISheetDataService))]
  public class RemoteSheetDataService : ISheetDataService
  {
    private readonly ILogger logger = LogManager.GetLogger<RemoteSheetDataService>();
    /// <summary>
    /// May be null, and both helpers test for this before they use it.
    /// </summary>
    private readonly IRemoteConnectionService connectionService;

    /// <summary>
    /// Constructor with import
    /// </summary>
    /// <param name="connectionService">Connection service</param>
    [ImportingConstructor]
    public RemoteSheetDataService(IRemoteConnectionService connectionService)
    {
      this.connectionService = connectionService;
    }

    /// <inheritdoc cref="ISheetDataService.GetEncryptedSheetData"/> remote implementation.</inheritdoc>
    public string GetEncryptedSheetData(int cameraIndex, string sheetName, string encryptedPassword)
    {
      // The helper catches every exception, so this call gives the reply or an empty string and
      // does not throw. ConfigureAwait(false) lets the helper finish without needing the blocked
      // caller's context.
      return this.GetEncryptedSheetDataAsync(cameraIndex, sheetName, encryptedPassword).Result;
    }

    private async Task<string> GetEncryptedSheetDataAsync(int cameraIndex, string sheetName, string encryptedPassword)
    {
      if (this.connectionService == null)
      {
        return string.Empty;
      }

      try
      {
        var connection = this.connectionService.GetDefaultConnection();

        // For camera 2 the command is "SOLMETOR.Camera.2.GetSheetEncryptedContent". A reply that
        // is not a string becomes null through "as", not an empty string.
        return
            await connection.Post(
                    $"SOLMETOR.Camera.{cameraIndex}.GetSheetEncryptedContent",
                    new object[] { sheetName, encryptedPassword }).ConfigureAwait(false) as
                string;
      }
      catch (Exception ex)
      {
        // Execution falls through to the empty-string return below.
        this.logger.ErrorException("Get sheet encrypted data failed.", ex);
      }

      return string.Empty;
    }

    /// <inheritdoc cref="ISheetDataService.SetEncryptedSheetData"/> remote implementation.</inheritdoc>
    public void SetEncryptedSheetData(
Int32 cameraIndex, string sheetName, string encryptedPassword, string encryptedData) 
    {
      // Blocks until the post finishes; errors are logged inside and then passed on to the
      // caller.
      this.SetEncryptedSheetDataAsync(cameraIndex, sheetName, encryptedPassword, encryptedData).Wait();
    }

    private async Task SetEncryptedSheetDataAsync(int cameraIndex, string sheetName, string encryptedPassword, string encryptedData)
    {
      if (this.connectionService == null)
      {
        return;
      }

      try
      {
        var connection = this.connectionService.GetDefaultConnection();

        // The remote side receives its arguments in this order: sheet name, password, data.
        await connection.Post(
          $"SOLMETOR.Camera.{cameraIndex}.SetSheetEncryptedContent",
          new object[] { sheetName, encryptedPassword, encryptedData }).ConfigureAwait(false);
      }
      catch (Exception ex)
      {
        this.logger.ErrorException("Set sheet encrypted data failed.", ex);
        // Because the caller uses Wait(), this exception reaches it wrapped in an
        // AggregateException.
        throw;
      }
    }
  }
}
