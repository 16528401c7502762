namespace Cognex.Designer.WebHMI.Controls {
    /// <summary>
    /// Connects C# to JS, that means it provides access to the whole WebHMI environment defined in C#.
    /// </summary>
    public interface IDesignerToJs {
        /// <summary>
        /// When the HMI was successfully started.
        /// </summary>
        void OnStarted();

        /// <summary>
        /// When the initialization of the HMI failed.
        /// </summary>
        void OnFailure();

        /// <summary>
        /// Will select a specific control.
        /// </summary>
        /// <param name="guid">Control GUID.</param>
        void ItemSelected(string guid);

        /// <summary>
        /// Will deselect a specific control.
        /// </summary>
        /// <param name="guid">Control GUID.</param>
        void ItemDeselected(string guid);

        /// <summary>
        /// Clears the selection.
        /// </summary>
        void SelectionCleared();

        /// <summary>
        /// Will update the value of a specific property of a specific control.
        /// </summary>
        /// <param name="guid">Control GUID.</param>
        /// <param name="propertyName">Property name.</param>
        /// <param name="propertyValue">New value.</param>
        void ItemPropertyChanged(string guid, string propertyName, object propertyValue);

        /// <summary>
        /// Set (or queue) for a property change.
        /// </summary>
        /// <param name="guid">Control GUID.</param>
        /// <param name="propertyName">Property name.</param>
        /// <param name="propertyValue">Property value.</param>
        void ItemPropertyChangeWithQueue(string guid, string propertyName, object propertyValue);

        /// <summary>
        /// Will move to a new location one or several controls.
        /// </summary>
        /// <param name="args">Object containing information about the move.</param>
        void ItemsMoved(object args);

        /// <summary>
        /// Will resize one or several controls to a new size given.
        /// </summary>
        /// <param name="args">Object containing information about the resize.</param>
        void ItemsResized(object args);

        /// <summary>
        /// Will rotate one or several controls to a new angle.
        /// </summary>
        /// <param name="guid">GUID of the element.</param>
        /// <param name="r">Angle to rotate to.</param>
        void ItemsRotated(object guid, decimal r);

        /// <summary>
        /// Will move the endpoints of a connection control.
        /// </summary>
        /// <param name="guid">GUID of the connection control.</param>
        /// <param name="x1">Left endpoint X.</param>
        /// <param name="y1">Left endpoint Y.</param>
        /// <param name="x2">Right endpoint X.</param>
        /// <param name="y2">Right endpoint Y.</param>
        void ItemEndPointsMoved(string guid, decimal x1, decimal y1, decimal x2, decimal y2);

        /// <summary>
        /// Occurs when element of type <paramref name="type"/> is dropped at coordinates <paramref name="x"/> and <paramref name="y"/>.
        /// </summary>
        /// <param name="type">Type of the element dropped.</param>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <param name="parentGuid">The guid of the parent page or container where the element was dropped.</param>
        void ItemDropped(string type, decimal x, decimal y, string parentGuid);

        /// <summary>
        /// Handles the event when the parent gets changed on several controls.
        /// </summary>
        /// <param name="args">Object describing the parent change</param>
        void ParentChanged(object args);

        /// <summary>
        /// Handles the event when a page has changed.
        /// </summary>
        /// <param name="newPageName">new page name</param>
        void PageSwitched(string newPageName);

        /// <summary>
        /// Will copy the selected items to the clipboard.
        /// </summary>
        void Copy();

        /// <summary>
        /// Will paste the items copied into the clipboard.
        /// </summary>
        void Paste();

        /// <summary>
        /// Will cut the selected items to the clipboard.
        /// </summary>
        void Cut();

        /// <summary>
        /// Will delete the selected items.
        /// </summary>
        void Delete();

        /// <summary>
        /// Gets whether the clipboard is empty.
        /// </summary>
        /// <returns>True if clipboard is empty, False otherwise.</returns>
        bool IsClipboardEmpty();

        /// <summary>
        /// Lock or unlock the selected elements.
        /// </summary>
        void ToggleLock();

        /// <summary>
        /// Groups the selected elements.
        /// </summary>
        void GroupControls();

        /// <summary>
        /// Ungroups the selected element.
        /// </summary>
        void UngroupControls();

        /// <summary>
        /// Export the page.
        /// </summary>
        void Export();

        /// <summary>
        /// Move an element backward in the z-order for its container.
        /// </summary>
        /// <param name="guid">Element identifier.</param>
        void SendBackward(string guid);

        /// <summary>
        /// Move an element forward in the z-order for its container.
        /// </summary>
        /// <param name="guid">Element identifier.</param>
        void BringForward(string guid);

        /// <summary>
        /// Move an element to the bottom of all elements in the z-order.
        /// </summary>
        /// <param name="guid">Element identifier.</param>
        void SendToBottom(string guid);

        /// <summary>
        /// Move an element to the top of all elements in the z-order.
        /// </summary>
        /// <param name="guid">Element identifier.</param>
        void BringToTop(string guid);

        /// <summary>
        /// This will rename an element.
        /// </summary>
        /// <param name="guid">Element identifier.</param>
        /// <param name="newname">New name.</param>
        void Rename(string guid, string newname);

        /// <summary>
        /// Check if the short name of guid is valid for its type.
        /// </summary>
        /// <param name="guid">Element identifier.</param>
        /// <param name="name">ShortName.</param>
        /// <returns>Check if the short name of the guid is valid as defined by the rules on the type.</returns>
        bool IsShortNameValid(string guid, string name);

        /// <summary>
        /// This will show the script editor and open pre-defined scripts.
        /// </summary>
        /// <param name="guid">The GUID of the element to find the script on.</param>
        /// <param name="scriptName">Script name.</param>
        void EditScript(string guid, string scriptName);

        /// <summary>
        /// Will write a message to the console window.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="logLevel">The severity or log level of the message.</param>
        void ConsoleMessage(string message, decimal logLevel);

        /// <summary>
        /// Event triggered when a local tag is changed.
        /// </summary>
        /// <param name="name">Tag's name.</param>
        /// <param name="value">Tag's new/updated value.</param>
        void LocalTagChanged(string name, string value);

        /// <summary>
        /// Event triggered when the zoom factor has been changed.
        /// </summary>
        /// <param name="level">actual zoom level (e.g. 1.5)</param>
        /// <param name="index">zoom level index</param>
        void ZoomChanged(decimal level, decimal index);

        /// <summary>
        /// Return all served strings as a serialized JSON structure.
        /// </summary>
        /// <returns>All served strings as a serialized JSON structure.</returns>
        string GetStringsAsJson();
    }
}
