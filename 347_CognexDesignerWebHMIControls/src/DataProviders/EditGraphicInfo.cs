/*
 * Identifies a graphic to edit, either by component URL or by component path plus graphic name,
 * and derives its display name, connection state and string form from that. Data starting with the
 * component URL base is kept as the URL; other data is split at the last colon into path and name.
 * Two instances are equal when their display names match or their URLs match.
 */
using System;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    [TypeConverter(typeof(EditGraphicInfoConverter))]
    public class EditGraphicInfo
    {
        private HandleProxy _handleProxy;
        private string _displayName;
        /// <summary>
        /// Shared placeholder built once by the static constructor, with the empty-graphic name and
        /// an empty URL.
        /// </summary>
        public static readonly EditGraphicInfo EmptyGraphicInfo;
        public string Name { get; private set; }
        public string Url { get; private set; }

        public string DisplayName
        {
            get
            {
                // With a handle proxy, formats the proxy name together with the display name,
                // falling back to Name; without one, returns Name alone.
                return _handleProxy != null
                ? String.Format(Properties.Resources.EditGraphicNameFormat, _handleProxy.Name, _displayName ?? Name)
                : Name;
            }
        }

        public bool IsConnected
        {
            get
            {
                // True only when a URL is set and a handle proxy also exists; an empty URL is
                // never connected.
                return !String.IsNullOrEmpty(Url)
                    ? _handleProxy != null
                    : false;
            }
        }

        static EditGraphicInfo()
        {
            EmptyGraphicInfo = new EditGraphicInfo();
        }

        private EditGraphicInfo()
        {
            Name = Properties.Resources.EditGraphicEmpty;
            Url = String.Empty;
        }

        public EditGraphicInfo(string data)
        {
            if (data.StartsWith(BaseWebhmiRefs.ComponentUrlBase, StringComparison.Ordinal))
            {
                Url = data;
                return;
            }

            // Splits at the last colon, so "a:b:c" gives path "a:b" and name "c"; data without a
            // colon leaves Name and Url null.
            int index = data.LastIndexOf(":", StringComparison.Ordinal);
            if (index >= 0)
            {
                var path = data.Substring(0, index);
                var name = data.Substring(index + 1);
                ConnectTo(path, name);
            }
        }

        /// <summary>
        /// A graphic of the component: named by name, shown by displayName (as the component's
        /// sheet decorates it).
        /// </summary>
        public EditGraphicInfo(Handle handle, string name, string displayName)
        {
            ConnectTo(handle.Name, name);
            _displayName = displayName;
        }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(this.Url))
            {
                return this.Url;
            }
            return this.DisplayName;
        }

        public void ConnectTo(string url)
        {
            Url = url;
        }

        public void ConnectTo(string path, string name)
        {
            // Replaces any earlier proxy and leaves Url unchanged.
            _handleProxy = new HandleProxy(path, null);
            Name = name;
        }

        public void Disconnect()
        {
            // Clears only the URL; the handle proxy and Name are kept, so DisplayName does not
            // change.
            Url = string.Empty;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((EditGraphicInfo)obj);
        }

        /// <summary>
        /// Returns a constant, since instances compare equal by DisplayName or by Url, so no
        /// field-based hash can agree with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        protected bool Equals(EditGraphicInfo other)
        {
            return (!String.IsNullOrEmpty(this.DisplayName) && !String.IsNullOrEmpty(other.DisplayName)
                        && String.Equals(this.DisplayName, other.DisplayName))
                      || String.Equals(this.Url, other.Url);
        }
    }
}
