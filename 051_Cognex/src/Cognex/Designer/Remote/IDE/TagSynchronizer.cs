/*
 * Mirrors tag values between the IDE and a remote connection and serves them through
 * ITagValueProvider. Start fetches tag descriptors over the connection, keys them by name in
 * _remoteTagsMap, and subscribes a RemoteTagsHandler whose per-tag events update stored values and
 * whose batch events raise TagValueChanged. Values sent by the embedded browser are converted to
 * the registered tag's data type and kept in _localTags. Reads look in the remote map first, then
 * the local one; writes go out as a Put for remote tags or through UpdateLocalTagCallback for
 * local ones.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.IDE.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.WebHMI.IDE.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.IDE
{
    [Export(typeof(ITagValueProvider))]
    [TypeName("TagMirror")]
    [Export(typeof(ILocalTagsInEmbeddedBrowser))]
    [Export(typeof(ITagSynchronizer))]
    [Shared]
    public class TagSynchronizer : ITagSynchronizer, ITagValueProvider, ILocalTagsInEmbeddedBrowser
    {

        private DefaultJsonSerializer _serializer = new DefaultJsonSerializer();
        private readonly ILogger mLog;
        private readonly IHostApplication _hostApplication;
        private readonly IDevEnvModeProvider _devEnvModeProvider;

        private IRemoteConnection _connection;
        /// <summary>
        /// Replaced as a whole on each successful sync, never merged, so tags missing from the
        /// latest descriptor list disappear.
        /// </summary>
        private Dictionary<string, TagDescriptor> _remoteTagsMap;
        /// <summary>
        /// Emptied at every Start, so browser-set values do not survive a restart.
        /// </summary>
        private readonly Dictionary<string, object> _localTags = new Dictionary<string, object>();
        private bool _isRunning;
        private RemoteTagsHandler _tagsChangedHandler;

        private Action<string, object> _updateLocalTagCallback;

        /// <summary>
        /// SetTagValue calls this for local tags; while it is null, writes to local tags are
        /// dropped.
        /// </summary>
        public Action<string, object> UpdateLocalTagCallback
        {
            get { return _updateLocalTagCallback; }
            set { _updateLocalTagCallback = value; }
        }

        #region ILocalTagsInEmbeddedBrowser implementation
        /// <summary>
        /// Only names registered in Host.Register as an ITag are accepted. String values are parsed
        /// as JSON and keep the raw string if parsing fails; other values are logged as an error
        /// but are still stored.
        /// </summary>
        public void LocalTagChangedInEmbeddedBrowser(string tagName, object newValue)
        {
            ITag tag = null;
            if (Host.Register.Exists(tagName))
                tag = Host.Register.GetComponent(tagName) as ITag;
            if (tag == null)
                return;

            if (newValue is string)
            {
                try
                {
                    newValue = _serializer.DeserializeObject((string)newValue);
                }
                catch { }
            }
            else
            {
                mLog.Error("Change undefined tag");
            }

            if (newValue != null)
            {
                // For example, when the parsed value's type differs from tag.DataType, ChangeType
                // converts it. On InvalidCastException the unconverted value is stored.
                if (tag.DataType != newValue.GetType())
                {
                    try
                    {
                        newValue = ConvertEx.ChangeType(newValue, tag.DataType, null, false);
                    }
                    catch(InvalidCastException)
                    {
                    }
                }
            }
            // A null value is also stored, and listeners are told about this one tag.
            _localTags[tagName] = newValue;
            OnValueChange(new[] { tagName });
        }
        #endregion

        #region ITagValueProvider

        public bool NotifiesValueChange
        {
            get
            {
                return true;
            }
        }

        public event EventHandler<IEnumerable<string>> TagValueChanged;

        /// <summary>
        /// If a name exists in both maps, the remote descriptor's value is returned.
        /// </summary>
        public object GetTagValue(string path)
        {
            if (_remoteTagsMap.ContainsKey(path))
                return _remoteTagsMap[path].CurrentValue;
            if (_localTags.ContainsKey(path))
                return _localTags[path];

            return null;
        }

        public void SetTagValue(string path, object value)
        {
            if (_remoteTagsMap.ContainsKey(path))
            {
                // Skips the Put when the value equals the current one; a null current value always
                // sends. The map itself changes only when the handler reports the change back
                // through OnTagChanged.
                if (_remoteTagsMap[path].CurrentValue != null && _remoteTagsMap[path].CurrentValue.Equals(value))
                    return;

                // The returned task is not awaited, so SetTagValue returns before the Put
                // completes.
                UpdateRemoteTag(path, value);
            }
            else if (_localTags.ContainsKey(path))
            {
                if (_updateLocalTagCallback == null)
                    return;

                _updateLocalTagCallback(path, value);
            }
        }

        #endregion

        #region ITagSynchronizer

        public void Start()
        {
            // Calling Stop first disposes any existing handler before a new one is created.
            if (_isRunning)
                Stop();

            _localTags.Clear();

            if (_connection == null)
            {
                mLog.Error("Failed to start remote tags");
                return;
            }

            SyncRemoteTagValues();
            var remoteTagNames = _remoteTagsMap.Values.Select(t => t.Name).ToArray();
            // The handler is given the names from the map that was just fetched.
            _tagsChangedHandler = new RemoteTagsHandler(_connection, _devEnvModeProvider, remoteTagNames);
            _tagsChangedHandler.TagChanged += OnTagChanged;
            _tagsChangedHandler.TagsChanged += OnTagsChanged;
            _isRunning = true;
        }

        private void OnTagsChanged(object sender, IEnumerable<string> paths)
        {
            OnValueChange(paths);
        }

        public void Stop()
        {
            if (_isRunning)
            {
                StopSynchronizationThread();
                _isRunning = false;
            }
        }

        /// <summary>
        /// Event handlers are removed before Dispose so that no events reach this instance
        /// afterward.
        /// </summary>
        private void StopSynchronizationThread()
        {
            _tagsChangedHandler.TagChanged -= OnTagChanged;
            _tagsChangedHandler.TagsChanged -= OnTagsChanged;
            _tagsChangedHandler.Dispose();
        }

        /// <summary>
        /// Start followed by Stop in finally creates the handler and disposes it right away. The
        /// net effect is one descriptor fetch and one TagValueChanged for all remote tags.
        /// Exceptions are logged, and Stop still runs.
        /// </summary>
        public void SyncOnce()
        {
            try
            {
                if (_devEnvModeProvider.Mode == DevEnvMode.Edit || _devEnvModeProvider.Mode == DevEnvMode.DryRun || _devEnvModeProvider.Mode == DevEnvMode.CoachingPreview)
                {
                    Start();
                }
            }
            catch (Exception e)
            {
                mLog.Error("Failed to sync tags in an embedded browser: " + e.Message);
                return;
            }
            finally
            {
                Stop();
            }
        }

        private void SyncRemoteTagValues()
        {
            // Fetches only in Edit, DryRun and CoachingPreview modes; in other modes the existing
            // map stays as it is.
            if (_devEnvModeProvider.Mode != DevEnvMode.Edit && _devEnvModeProvider.Mode != DevEnvMode.DryRun && _devEnvModeProvider.Mode != DevEnvMode.CoachingPreview)
            {
                return;
            }
            try
            {
                Task<object> task = _connection.Get("getTagDescriptors");
                // Blocks the calling thread until the connection answers.
                task.Wait();
                lock (_remoteTagsMap)
                {
                    // Each result element is cast to TagDescriptor. Duplicate names make
                    // ToDictionary throw, which the general catch logs, and the previous map is
                    // kept.
                    _remoteTagsMap = (task.Result as object[]).Select(t => t as TagDescriptor).ToDictionary(t => t.Name, t => t);
                    // Every remote tag name is reported as changed.
                    OnValueChange(_remoteTagsMap.Keys);
                }
            }
            catch (NotConnectedException)
            {
            }
            catch (Exception e)
            {
                mLog.ErrorException("Failed to update remote tags.", e);
            }
        }

        public Task UpdateRemoteTag(string tagName, object value)
        {
            // For example, tag "Speed" is written to "setTag/Speed/".
            return _connection.Put("setTag/" + tagName + "/", value);
        }

        private void OnTagChanged(object sender, RemoteTagsHandler.RemoteTagChangedEventArgs e)
        {
            if (!_remoteTagsMap.ContainsKey(e.Name))
                return;

            object value;
            try
            {
                // The incoming value is converted to the type named by the descriptor's DataType;
                // a null value passes through unconverted.
                value = ((e.Value != null) ? ConvertEx.ChangeType(e.Value, SystemTypeResolver.TypeFromName(_remoteTagsMap[e.Name].DataType), null, false) : null);
            }
            catch (Exception exn)
            {
                mLog.ErrorException("couldn't apply change on " + e.Name, exn);
                return;
            }

            var oldVal = _remoteTagsMap[e.Name].CurrentValue;
            // Reference equality is checked first, and Equals second. No TagValueChanged is raised
            // here; listeners learn of changes from TagsChanged through OnTagsChanged.
            if (oldVal == value)
                return;

            if (oldVal == null || !oldVal.Equals(value))
                _remoteTagsMap[e.Name].CurrentValue = value;

        }

        private void OnApplicationShuttingDown(object sender, EventArgs e)
        {
            Stop();
        }

        private void OnValueChange(IEnumerable<string> tagPaths)
        {
            if (TagValueChanged != null)
            {
                TagValueChanged(this, tagPaths);
            }
        }
        #endregion
    }
}
