/*
 * Declares callbacks that report designer events, such as selection, property edits, moves,
 * resizes, rotations, drops and page switches, mostly naming items by GUID string. It also
 * requests editing commands such as clipboard, undo, grouping, z-order, rename and script editing.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    public interface IDesignerToJs
    {
        void OnStarted();
        void ItemSelected(string guid);
        void ItemDeselected(string guid);
        void SelectionCleared();
        void ItemPropertyChanged(string guid, string propertyName, object propertyValue);
        void ItemPropertyChangeWithQueue(string guid, string propertyName, object propertyValue);
        void ItemsMoved(object args);
        void ItemsResized(object args);
        void ItemsRotated(object guid, decimal r);
        void ItemEndPointsMoved(string guid, decimal x1, decimal y1, decimal x2, decimal y2);
        void ItemDropped(string type, decimal x, decimal y, string parentGuid);
        void FileDropped(string name, string data, decimal x, decimal y);
        void ParentChanged(object args);
        void PageSwitched(string newPageName);
        void Copy();
        void Paste();
        void Cut();
        void Delete();
        bool IsClipboardEmpty();
        void Undo();
        void Redo();
        void ToggleLock();
        void GroupControls();
        void UngroupControls();
        void GroupOrUngroupControls();
        void Export();
	    void SendBackward(string guid);
		void BringForward(string guid);
		void SendToBottom(string guid);
		void BringToTop(string guid);
		void Rename(string guid, string newname);
        /// <summary>
        /// Returns whether name is acceptable as the short name of the item with this guid, so a
        /// rename can be checked before Rename is called.
        /// </summary>
        bool IsShortNameValid(string guid, string name);
        void ReplaceTags();
        void EditScript(string guid, string scriptName);

        void ConsoleMessage(string message, decimal logLevel);

        void LocalTagChanged(string name, string value);
        void ZoomChanged(decimal level, decimal index);
        /// <summary>
        /// Returns text in JSON form; the method name says it holds strings.
        /// </summary>
        string GetStringsAsJson();
    }
}
