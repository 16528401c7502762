using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Defines the interface between the Snippet and the UI Implementation for the
    /// View used to select Default Format Buffer Elements
    /// </summary>
    public interface ISelectFormatBufferView
    {
        /// <summary>
        /// Selected Format elements from this interface
        /// </summary>
        List<FormatElement> SelectedFormatStrings { get; }

        /// <summary>
        /// Get and Set the title for this form
        /// </summary>
        string DisplayTitle { get; set; }

        /// <summary>
        /// Provide the dialog result via this property
        /// </summary>
        DialogResult DialogResult { get; }

        /// <summary>
        /// Gets the reference to the UI element for this dialog
        /// </summary>
        Form Dialog { get; }

        /// <summary>
        /// Allows the setup of the Format Buffer window passing in a list of elements
        /// </summary>
        /// <param name="elements">Possible elements that can be in the format buffer</param>
        void Setup(List<FormatElement> elements);
       
        /// <summary>
        /// Allows single or multiple selection of format items
        /// </summary>
        FormatBufferSelectionMode SelectionMode { get; set; }
    }
}
