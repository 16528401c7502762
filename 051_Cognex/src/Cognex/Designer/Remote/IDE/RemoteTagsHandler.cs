using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.IDE
{
    /// <summary>
    /// Watches tags of the controller's runtime for one subscriber: each tag's path is listened to on the remote
    /// connection (the connection's listeners are keyed by path, as the project source listens to
    /// "EngineService.ProjectName"), and a value pushed for it is handed on as <see cref="TagChanged"/> and
    /// <see cref="TagsChanged"/>. Dispose removes the listeners. The tag synchronizer (part 051) and the remote
    /// sequence results (part 042) use it.
    /// </summary>
    public sealed class RemoteTagsHandler : IDisposable
    {
        /// <summary>One pushed tag value: the tag's path and the value the runtime sent.</summary>
        public class RemoteTagChangedEventArgs : EventArgs
        {
            public RemoteTagChangedEventArgs(string name, object value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; }

            public object Value { get; }
        }

        private static readonly ILogger Logger = LogManager.GetLogger(typeof(RemoteTagsHandler));

        private readonly IRemoteConnection connection;
        private readonly Dictionary<string, RemoteConnectionEventHandler> listeners = new Dictionary<string, RemoteConnectionEventHandler>();
        private bool disposed;

        /// <summary>The mode provider is the callers' (the values come while the runtime runs, in any mode).</summary>
        public RemoteTagsHandler(IRemoteConnection connection, IDevEnvModeProvider modeProvider, string[] tagNames)
        {
            this.connection = connection ?? throw new ArgumentNullException(nameof(connection));
            foreach (string name in (tagNames ?? new string[0]).Where(n => !string.IsNullOrEmpty(n)).Distinct())
            {
                string tag = name;
                RemoteConnectionEventHandler listener = (sender, e) => OnPushed(tag, e?.Args);
                listeners.Add(tag, listener);
                connection.AddListener(tag, listener).ContinueWith(t => Logger.ErrorException("Could not listen to the tag " + tag + ".", t.Exception),
                    System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            }
        }

        /// <summary>Part 042's form: its two flags are kept as given (no file says what they select).</summary>
        public RemoteTagsHandler(IRemoteConnection connection, IDevEnvModeProvider modeProvider, string[] tagNames, bool firstFlag, bool secondFlag)
            : this(connection, modeProvider, tagNames)
        {
        }

        /// <summary>Raised for each value the runtime pushes for a watched tag.</summary>
        public event EventHandler<RemoteTagChangedEventArgs> TagChanged;

        /// <summary>Raised after <see cref="TagChanged"/> with the paths whose values changed.</summary>
        public event EventHandler<IEnumerable<string>> TagsChanged;

        private void OnPushed(string name, object value)
        {
            if (disposed)
                return;
            TagChanged?.Invoke(this, new RemoteTagChangedEventArgs(name, value));
            TagsChanged?.Invoke(this, new[] { name });
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            foreach (var pair in listeners)
            {
                try
                {
                    connection.RemoveListener(pair.Key, pair.Value);
                }
                catch (Exception ex)
                {
                    Logger.ErrorException("Could not stop listening to the tag " + pair.Key + ".", ex);
                }
            }
            listeners.Clear();
        }
    }
}
