/*
 * Keeps the project's Tags folder and a remote controller's persistent tags in step, using project
 * local storage received through constructor injection. Pulling asks the controller for its tag
 * paths, then fetches each tag's content by file name and overwrites the matching local .json
 * file. Pushing first posts the workspace path, then uploads each local file whose name matches a
 * registered persistent MemoryTag and deletes files left without a matching tag. Both copy-time
 * estimates come from the total size of the Tags folder. Per-file errors are logged and the loop
 * moves on to the next file.
 */
using System;
using System.Composition;
using System.IO;
using System.Threading.Tasks;
using Cognex.Diagnostics.Logging;
using System.Linq;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Utils.IO;

namespace Cognex.Designer.Remote.IDE
{
    #region IRemoteSynchronizer implementation
    [Shared]
    [Export(typeof (IRemoteSynchronizer))]
    public class PersistentTagSynchronizer : IRemoteSynchronizer
    {
        private readonly IProjectLocalStorage _projectLocalStorage;
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(PersistentTagSynchronizer));

        [ImportingConstructor]
        public PersistentTagSynchronizer(IProjectLocalStorage projectLocalStorages)
        {
            _projectLocalStorage = projectLocalStorages;
        }

        public TimeSpan GetEstimatedCopyFromControllerTime()
        {
            var estimate = GetEstimatedCopyToControllerTime();
            // A missing Tags folder, or files totalling under 1000 bytes, gives a zero estimate,
            // so copying from the controller gets a 100 ms floor instead.
            if (estimate.TotalMilliseconds == 0)
            {
                estimate = TimeSpan.FromMilliseconds(100);
            }
            return estimate;
        }

        public void CopyFilesFromController(IRemoteConnection connection)
        {
            try
            {
                // Result blocks until the post completes, and the reply must be an object array of
                // strings; any other shape throws into the outer catch, which skips every tag.
                var paths = (object[])connection.Post(RemoteRestNames.Post.GetPersistentTags, ProjectProxy.WellKnownPaths.Tags).Result;
                foreach (string path in paths)
                {
                    try
                    {
                        // Only the bare name is kept and becomes both the content key and the
                        // local file name, so "dir/Speed.dat" becomes Tags/Speed.json.
                        var name = Path.GetFileNameWithoutExtension(path);
                        var projectPath = _projectLocalStorage.GetAbsoluteProjectPath(ProjectProxy.WellKnownPaths.Tags);
                        if (!Directory.Exists(projectPath))
                            // directory should always exist, no harm in doing an extra check
                        {
                            Directory.CreateDirectory(projectPath);
                        }
                        var dstFilePath = Path.Combine(projectPath, name + ".json");
                        // The whole destination path is checked, not just the name; a longer one
                        // throws, is logged below, and that tag is skipped.
                        if(dstFilePath.Length > 255)
                            throw new ApplicationException("The file path " + Environment.NewLine + dstFilePath + " exceeds maximum file name length (255)!");
                        // The content is fetched before the old file is deleted, so a failed fetch
                        // leaves the existing local file unchanged.
                        var contents = (string)connection.Post(RemoteRestNames.Post.GetPersistentTagContent, GetPersistentTagKey(name)).Result;

                        // Delete control-IP persistent tags if needed
                        string error;
                        // If the old file cannot be removed, its error text is thrown, so nothing
                        // is written and the old contents stay.
                        if (!FileHelper.TryForceDelete(dstFilePath, out error))
                        {
                            throw new Exception(error);
                        }
                        File.WriteAllText(dstFilePath, contents);
                    }
                    catch (Exception e)
                    {
                        _logger.ErrorException(@"Exception copying persistent tag from controller to "+path+@"", e);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.ErrorException(@"Exception copying persistent tags from controller", e);
            }
        }

        public TimeSpan GetEstimatedCopyToControllerTime()
        {
            var directory = _projectLocalStorage.GetAbsoluteProjectPath(ProjectProxy.WellKnownPaths.Tags);
            if (!Directory.Exists(directory))
            {
                return TimeSpan.Zero;
            }
            // This allows one millisecond per 1000 bytes, using integer division over top-level
            // files only, so 2500 bytes in total gives 2 ms.
            return TimeSpan.FromMilliseconds(Directory.EnumerateFiles(directory).Sum(f => new FileInfo(f).Length) / 1000);
        }

        public async Task CopyFilesToController(IRemoteConnection connection)
        {
            try
            {
                //first make sure controller knows where to save the files
                await connection.Post(CoreProxy.Post.SetWorkspacePath, ProjectProxy.WellKnownPaths.Tags);
            }
            catch (Exception e)
            {
                // A failure here is only logged, and the upload below still runs.
                _logger.ErrorException(@"Exception copying persistent tag and tag group file to the control", e);
            }

            #region copy persistent tag files

            var directory = _projectLocalStorage.GetAbsoluteProjectPath(ProjectProxy.WellKnownPaths.Tags);
            if (!Directory.Exists(directory))
            {
                // With no local folder there is nothing to upload or delete.
                return;
            }
            foreach (string file in Directory.EnumerateFiles(directory))
            {
                try
                {
                    var tagName = Path.GetFileNameWithoutExtension(file);
                    //Only synchronize tags that are authored in the designer
                    //otherwise a tag added and authored on the control-IP side will be wiped out
                    // by the IDE on start (when the persistent tags are sychronized) since no corresponding tag
                    //will be present in the designer
                    //See bugs 90109 and 90353
                    if (Register.Exists(tagName))
                    {
                        var tag = Register.GetComponent(tagName) as MemoryTag;
                        // A registered component that is not a MemoryTag leaves its file untouched
                        // and unsent.
                        if (tag != null)
                        {
                            // The registered name must equal the file name exactly under an
                            // ordinal, case-sensitive comparison; otherwise the file is treated as
                            // stale and deleted.
                            if (string.Compare(tag.Name, tagName, StringComparison.Ordinal) == 0)
                            {
                                // A matching tag that is not persistent keeps its file but is not
                                // uploaded.
                                if (tag.IsPersistent)
                                {
                                    var json = File.ReadAllText(file);
                                    await connection.Post(RemoteRestNames.Post.SetPersistentTag, GetPersistentTagKey(tagName), json);
                                }
                            }
                            else
                            {
                                string error;
                                // The delete result is ignored, so a file that cannot be removed
                                // stays and is checked again on the next upload.
                                FileHelper.TryForceDelete(file, out error);
                            }
                        }
                    }
                    else
                    {
                        string error2;
                        FileHelper.TryForceDelete(file, out error2);
                    }
                }
                catch (Exception e)
                {
                    _logger.ErrorException(@"Exception when copying persistent tag file: ", e);
                }
            }

            #endregion
        }

        public void OnStart()
        {
            // Little hack: Create "Tags" folder before IP Editor is started so that synchronizer can write cold boot tags
            var tagsPath = _projectLocalStorage.GetAbsoluteProjectPath(ProjectProxy.WellKnownPaths.Tags);
            if (!Directory.Exists(tagsPath))
            {
                Directory.CreateDirectory(tagsPath);
            }
        }

        private static string GetPersistentTagKey(string tagName)
        {
            // The key is just the tag name, and both directions use it, so the pulled and pushed
            // entries share the same key.
            return string.Format("{0}", tagName);
        }
    }
    #endregion
}
