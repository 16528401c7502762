/*
 * Defines an editor for a WebPage that is shown from a Source address. It creates, loads and
 * deletes controls, and it addresses each existing control by a GUID string for selection,
 * property access, reparenting and stacking order. Additions and removals are reported as events,
 * and the Adapter exposes the hosting view.
 */
using Cognex.Designer.WebHMI.Controls;
using System;
using System.ComponentModel;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    public interface IWebEditor : IDisposable
    {
        /// <summary>
        /// Enabled is write-only, so callers cannot read its current state back.
        /// </summary>
        bool Enabled { set; }
        bool ShowGrid { get; set; }
        Uri Source { get; set; }
        WebPage Page { get; set; }
        IWebEditorAdapter Adapter { get; }

        void CreateControl(IWebElement element, Point location, string parentGuid);
        void LoadControl(WebElement element);
        void LoadControls(IWebElement[] elements);
        void LoadControl(WebElement element, Point offset);
        void LoadControls(IWebElement[] element, Point offset);
        void DeleteControl(IWebElement webElement);
        void DeleteControls(IWebElement[] guid);
        void RefreshEmbeddedPages();
        void RemoveEventHandlers(IWebElement webElement);
        void AddEventHandlers(IWebElement webElement);
        void ChangeControlParent(string guid, string newParentGuid);
        void SetControlProperty(string guid, string propertyName, object value);
        /// <summary>
        /// There are two property getters: this one takes a reflection PropertyInfo and returns
        /// object, while the generic one takes a name and returns T.
        /// </summary>
        object GetControlProperty(string guid, System.Reflection.PropertyInfo prop);
        T GetControlProperty<T>(string guid, string propName);
        void SelectControl(string guid);
        void SelectControls(string[] guids);
        void DeselectControl(string guid);
        void ClearSelection();
        bool IsControlSelected(string guid);
        int GetZIndex(string guid);
        void SetZIndex(string guid, int index);
        /// <summary>
        /// A batch form of SetZIndex that takes the guids and the indices as separate arrays.
        /// </summary>
        void SetZIndices(string[] guids, int[] indices);
        /// <summary>
        /// These four moves correspond to the four ZOrderCommand values.
        /// </summary>
        void BringForward(string guid);
        void SendBackward(string guid);
        void BringToTop(string guid);
        void SendToBottom(string guid);
        void ZoomIn();
        void ZoomOut();
        void ZoomToFit();
        void ZoomTo100Percent();
        double GetZoomValue();
        void SetZoomIndex(int index);
        /// <summary>
        /// Unlike the other zoom members, OnZoomChanged receives both a zoom level and an index,
        /// while ZoomChanged carries its own event args.
        /// </summary>
        void OnZoomChanged(double level, int index);
        event EventHandler<WebElementRemovedEventArgs> WebElementRemoved;
        event EventHandler<WebElementAddedEventArgs> WebElementAdded;
        event EventHandler StartupCompleted;
        event EventHandler<ZoomChangedEventArgs> ZoomChanged;
        void SetPageProperty(string propertyName, object value);
        T GetPageProperty<T>(string propertyName);
        void GoToElement(string element);
        bool IsGroupInEditMode(string guid);
    }
}
