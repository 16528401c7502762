/*
 * Resolves a workspace name to the camera address where it lives, using the remote connection.
 * Name-to-address results are cached in remoteWorkspaceInfos. When the name is missing from the
 * cache, or the value now read at its cached address no longer matches, the whole cache is
 * rebuilt. The rebuild lists every camera, then each acquire setting on that camera, then each
 * cell in that setting, and reads each cell's value as a workspace name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Extensions;
using Cognex.InSight.Remoting.Serialization;
using Cognex.Designer.Remote;
using ResourceStrings;

namespace WorkspaceSync
{
	internal partial class WorkspaceSynchronizer
	{
		public async Task<CameraAddress> FindWorkspaceAddressAsync(IRemoteConnection connection, string workspaceName)
		{
			// A cached address is reused only after a fresh remote read confirms it still holds
			// this name.
			if (this.remoteWorkspaceInfos.ContainsKey(workspaceName))
			{
				string storedName = await WorkspaceSynchronizer.GetRemoteFileLocationAsync(connection, this.remoteWorkspaceInfos[workspaceName]);
				if (storedName == workspaceName)
				{
					return this.remoteWorkspaceInfos[workspaceName];
				}
			}
			// Because the cache is cleared before the remote calls, a failure during the rebuild
			// leaves the cache empty.
			this.remoteWorkspaceInfos.Clear();
			object obj = await ((Task<object>)connection.Get("ViDiWorkspaces"));
			object[] array = obj as object[];
			// Every camera is queried at the same time, and the code waits for all of them to
			// finish.
			IEnumerable<CameraRecord>[] enumerable = await ((from camera in array.Cast<SolmetorCogCameraInfo>() select WorkspaceSynchronizer.GetCameraRecordsAsync(connection, camera.Name)).WhenAll<IEnumerable<CameraRecord>>());
			// When two cells report the same workspace name, the first location found is kept.
			this.remoteWorkspaceInfos = enumerable.SelectMany((IEnumerable<CameraRecord> locations) => locations).GroupBy((CameraRecord locInfo) => locInfo.Name).ToDictionary((IGrouping<string, CameraRecord> group) => group.Key, (IGrouping<string, CameraRecord> group) => group.First().Address);
			// If no cell reports this name, the default value is returned.
			return this.remoteWorkspaceInfos.GetValueOrDefault(workspaceName);
		}

		public static async Task<IEnumerable<CameraRecord>> GetCameraRecordsAsync(IRemoteConnection connection, string cameraName)
		{
			List<CameraRecord> records = new List<CameraRecord>();
			object[] names = (object[])(await ((Task<object>)connection.Get(cameraName + StringTable.TkjBg7Hqw1(10616))));
			foreach (string value in names)
			{
				object[] cells = (object[])(await ((Task<object>)connection.Post(string.Concat(cameraName, "\\AcquireSettings\\", value, "\\Values"), new object[]
				{
					"",
					"String"
				})));
				foreach (SolmetorCogCell solmetorCogCell in cells)
				{
					CameraAddress locInfo = new CameraAddress(cameraName, value, solmetorCogCell.Location);
					string text = await WorkspaceSynchronizer.GetRemoteFileLocationAsync(connection, locInfo);
					// An empty value, including one from a failed read, means the cell holds no
					// workspace, so it is skipped.
					if (string.IsNullOrEmpty(text))
					{
						continue;
					}
					records.Add(new CameraRecord(locInfo, text));
				}
			}
			return records;
		}

		public static async Task<string> GetRemoteFileLocationAsync(IRemoteConnection connection, CameraAddress location)
		{
			string result;
			try
			{
				// The path has the form camera\AcquireSettings\setting\Values\location\Value.
				result = (string)(await ((Task<object>)connection.Get(string.Concat(new string[]
				{
					location.PrimaryValue,
					"\\AcquireSettings\\",
					location.SecondaryValue,
					"\\Values\\",
					location.TertiaryValue,
					"\\Value"
				}))));
			}
			catch (Exception)
			{
				// Any exception is turned into an empty string instead of being passed up to the
				// caller.
				result = string.Empty;
			}
			return result;
		}
	}
}
