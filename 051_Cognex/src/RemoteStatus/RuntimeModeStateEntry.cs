/*
 * Tracks whether the remote runtime is running, paused or stopped and exposes that as an icon
 * path, a status message and a tooltip for data binding. The constructor builds the tag names to
 * watch, fills the icon table and subscribes to mode and tag-value change events. Each relevant
 * event calls UpdateStatus, which derives a State from the environment mode and the runtime-state
 * tag and then pushes the results through the change-notifying setters. The displayed values
 * change only when the constructor or one of these events runs UpdateStatus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.Remote.IDE.Properties;
using Cognex.Designer.Remote.Modes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace RemoteStatus
{
    internal class RuntimeModeStateEntry : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// The numeric values double as keys into _imageSources, so every member needs a matching
        /// entry there.
        /// </summary>
        private enum State
        {
            Running = 0,
            Stopped = 1,
            Paused = 2
        }

        private string _toolTipText;
        private string _statusMessage;
        private string _imageSource;
        /// <summary>
        /// Kept between calls; when the mode is neither Edit nor Runtime, UpdateStatus returns
        /// early and the last state and bound values stay as they were.
        /// </summary>
        private State _state;

        private readonly string _offline = Resources.Offline;
        private readonly string _paused = Resources.Paused;
        private readonly string _online = Resources.Online;

        private readonly string _runtimeState = string.Empty;
        private readonly string _internalTagsSubset = string.Empty;
        private readonly string _externalTagsSubset = string.Empty;
        private readonly string _additionalStatusTag = string.Empty;
        /// <summary>
        /// Shared prefix for every watched tag name; the constructor appends subset and tag names
        /// to it.
        /// </summary>
        private readonly string _modeTagPrefix = ReservedNames.ReservedModesNamespaceName + "." + ReservedNames.ModesCategoryName;

        private readonly IDevEnvModeProvider _modeProvider;
        private readonly ITagValueProvider _tagProvider;
        private readonly SystemRootService _startupController;

        private readonly Dictionary<int, string> _imageSources = new Dictionary<int, string>();

        public RuntimeModeStateEntry()
        {
            // Names are built before subscribing and calling UpdateStatus, since both the event
            // filter and UpdateStatus read them.
            _runtimeState = _modeTagPrefix + ReservedNames.TagsSubSetName + ReservedNames.RuntimeStateTagName;
            // The internal and external names end with a dot, so in the change filter they match
            // any tag under that subset rather than a single name.
            _internalTagsSubset = _modeTagPrefix + ReservedNames.InternalTagsSubSetName + ".";
            _externalTagsSubset = _modeTagPrefix + ReservedNames.ExternalTagsSubSetName + ".";
            _additionalStatusTag = _modeTagPrefix + StringLookup.Strings.KNGstKNBOL(1240);

            _imageSources.Add((int)State.Running, StringLookup.Strings.KNGstKNBOL(638));
            _imageSources.Add((int)State.Paused, StringLookup.Strings.KNGstKNBOL(804));
            _imageSources.Add((int)State.Stopped, "pack://application:,,,/Cognex.Designer.Remote.IDE;component/Sidebar/SidebarEntries/RuntimeMode/Resources/RuntimeModeStateIcon_Stopped.png");

            _modeProvider = Locator.Current.GetInstanceOrDefault<IDevEnvModeProvider>();
            _modeProvider.ModeChanged += DevModelEnvModeProvider_ModeChanged;

            _tagProvider = Locator.Current.GetInstanceOrDefault<ITagValueProvider>();
            _tagProvider.TagValueChanged += TagValueProvider_TagValueChanged;
            UpdateStatus();
        }

        private void TagValueProvider_TagValueChanged(object sender, IEnumerable<string> e)
        {
            // Changed tag names are matched by substring, so any tag whose name contains one of
            // the two subset prefixes or one of the two full names triggers a refresh. Other tag
            // changes are ignored.
            if (e.Any(x => x.Contains(_externalTagsSubset) || x.Contains(_additionalStatusTag) || x.Contains(_internalTagsSubset) || x.Contains(_runtimeState)))
                UpdateStatus();
        }

        private void DevModelEnvModeProvider_ModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            UpdateStatus();
        }

        public string ToolTipText
        {
            get => _toolTipText;
            private set
            {
                // Null and unchanged values are dropped, so PropertyChanged is raised only on real
                // changes. An empty string is still accepted; the other two properties use the
                // same guard.
                if (value != null && value != _toolTipText)
                {
                    _toolTipText = value;
                    OnPropertyChanged(nameof(ToolTipText));
                }
            }
        }

        public string StatusMessage
        {
            get => _statusMessage;
            private set
            {
                if (value != null && value != _statusMessage)
                {
                    _statusMessage = value;
                    OnPropertyChanged(nameof(StatusMessage));
                }
            }
        }

        public string ImageSource
        {
            get => _imageSource;
            private set
            {
                if (value != null && value != _imageSource)
                {
                    _imageSource = value;
                    OnPropertyChanged(nameof(ImageSource));
                }
            }
        }

        private void UpdateStatus()
        {
            var runtimeStatus = string.Empty;
            switch (_modeProvider.Mode)
            {
                case DevEnvMode.Edit:
                    _state = State.Stopped;
                    break;
                case DevEnvMode.Runtime:
                    {
                        var runtimeState = _tagProvider.GetTagValue(_runtimeState);
                        // A missing runtime-state value counts as running; only a value of false
                        // leads to the paused branch.
                        if (runtimeState == null || (bool)runtimeState)
                        {
                            _state = State.Running;
                        }
                        else
                        {
                            _state = State.Paused;

                            var internalValue = _tagProvider.GetTagValue(_internalTagsSubset);
                            var externalValue = _tagProvider.GetTagValue(_externalTagsSubset);
                            var additionalValue = _tagProvider.GetTagValue(_additionalStatusTag);

                            // Each present value adds one formatted line, in the order internal,
                            // additional, external, with a newline only between lines. For
                            // example, if only the internal and external values exist, the result
                            // is two lines.
                            if (internalValue != null)
                                runtimeStatus += string.Format(StringLookup.Strings.KNGstKNBOL(1368), (bool)internalValue);

                            if (additionalValue != null)
                            {
                                runtimeStatus += string.IsNullOrEmpty(runtimeStatus) ? string.Empty : Environment.NewLine;
                                runtimeStatus += string.Format(StringLookup.Strings.KNGstKNBOL(1414), (bool)additionalValue);
                            }

                            if (externalValue != null)
                            {
                                runtimeStatus += string.IsNullOrEmpty(runtimeStatus) ? string.Empty : Environment.NewLine;
                                runtimeStatus += string.Format(StringLookup.Strings.KNGstKNBOL(1470), (bool)externalValue);
                            }
                        }
                    }
                    break;
                default:
                    // Any other mode leaves the image, message and tooltip unchanged.
                    return;
            }

            ImageSource = _imageSources[(int)_state];

            switch (_state)
            {
                case State.Running:
                    ToolTipText = _online;
                    StatusMessage = _online;
                    break;
                case State.Stopped:
                    ToolTipText = _offline;
                    StatusMessage = _offline;
                    break;
                case State.Paused:
                    // In the paused state the tooltip carries the detail lines while the message
                    // stays the generic paused text. If none of the three tags has a value, the
                    // tooltip becomes an empty string.
                    ToolTipText = runtimeStatus;
                    StatusMessage = _paused;
                    break;
            }
        }
    }
}
