/*
 * Receives calls that the embedded browser's script makes through COM and passes on the few the
 * host uses. Console messages go to the logger and page switches raise WebPageSwitched, both
 * posted to the WPF application dispatcher. Local tag changes go straight to a tag mirror fetched
 * once from the service locator. Of the remaining designer callbacks, IsClipboardEmpty and
 * IsShortNameValid answer true and GetStringsAsJson answers an empty string.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Internal;
using Cognex.ServiceLocator;
using Newtonsoft.Json;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    /// <summary>
    /// ComVisible exposes the public members to the browser's script. The FullTrust demand requires
    /// every caller on the stack to hold full trust.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class RuntimeToJSInterface : Controls.IDesignerToJs
    {
        /// <summary>
        /// Shared by all instances. It can be null, and LocalTagChanged's null-conditional call
        /// then drops the change.
        /// </summary>
        private static ILocalTagsInEmbeddedBrowser _tagMirror;

        public event EventHandler<string> WebPageSwitched;

        /// <summary>
        /// Runs once, before the type is first used, so a mirror registered after that point is not
        /// picked up.
        /// </summary>
        static RuntimeToJSInterface()
        {
            _tagMirror = Locator.Current.GetInstanceOrDefault<ILocalTagsInEmbeddedBrowser>();
        }

        /// <summary>
        /// Script numbers arrive as decimal, and the int cast truncates toward zero, so 2.9 is
        /// logged as level 2.
        /// </summary>
        public void ConsoleMessage(string message, decimal logLevel)
        {
            // Returns before logging happens. Messages are queued to the UI thread and run in call
            // order.
            this.BeginInvoke(
                () =>
                {
                    HMILogger.ConsoleMessage(message, (int)logLevel);
                });
        }

        /// <summary>
        /// Unlike the console and page-switch paths, this runs on the calling thread.
        /// </summary>
        public void LocalTagChanged(string name, string value)
        {
            _tagMirror?.LocalTagChangedInEmbeddedBrowser(name, value);
        }

        public void ParentChanged(object args)
        {
        }

        public void PageSwitched(string newPageName)
        {
            // The owner of the WebBrowser should handle this event to adjust the position of persistent controls in its canvas
            var webPageSwitched = this.WebPageSwitched;
            // The delegate is copied first, so an unsubscribe between this check and the posted
            // call cannot leave a null handler. With no subscribers, nothing is queued.
            if (webPageSwitched == null)
            {
                return;
            }
            this.BeginInvoke(
                () =>
                {
                    webPageSwitched(this, newPageName);
                });
        }

        public void OnStarted()
        {
        }

        public void OnFailure()
        {
        }

        #region IDesignerToJs

        public void ItemSelected(string guid)
        {
        }

        public void ItemDeselected(string guid)
        {
        }

        public void SelectionCleared()
        {
        }

        public void ItemPropertyChanged(string guid, string propertyName, object propertyValue)
        {
        }

        public void ItemPropertyChangeWithQueue(string guid, string propertyName, object propertyValue)
        {
        }

        public void ItemsMoved(object args)
        {
        }

        public void ItemsResized(object args)
        {
        }

        public void ItemsRotated(object guid, decimal r)
        {
        }

        public void ItemEndPointsMoved(
           string guid,
           decimal x1,
           decimal y1,
           decimal x2,
           decimal y2)
        {
        }

        public void FileDropped(string name, string data, decimal x, decimal y)
        {
        }

        public void ItemDropped(string type, decimal x, decimal y, string parentGuid)
        {
        }

        public void Copy()
        {
        }

        public void Paste()
        {
        }

        public void Cut()
        {
        }

        public void Delete()
        {
        }

        public bool IsClipboardEmpty()
        {
            return true;
        }

        public void Undo()
        {
        }

        public void Redo()
        {
        }

        public void ToggleLock()
        {
        }

        public void GroupOrUngroupControls()
        {
        }

        public void Export()
        {
        }

        public void SendBackward(string guid)
        {
        }

        public void BringForward(string guid)
        {
        }

        public void SendToBottom(string guid)
        {
        }

        public void BringToTop(string guid)
        {
        }

        public void Rename(string guid, string newname)
        {
        }

        public bool IsShortNameValid(string guid, string name)
        {
            return true;
        }

        public void ReplaceTags()
        {
        }

        public void EditScript(string guid, string scriptName)
        {
        }

        public void ZoomChanged(decimal level, decimal index)
        {
        }

        public string GetStringsAsJson()
        {
            return string.Empty;
        }

        public void GroupControls()
        {
        }

        public void UngroupControls()
        {
        }

        /// <summary>
        /// Posts without waiting, and needs a running WPF Application so that Application.Current
        /// is not null.
        /// </summary>
        private void BeginInvoke(Action action)
        {
            Application.Current.Dispatcher.BeginInvoke(action);
        }
        #endregion        
    }
}
