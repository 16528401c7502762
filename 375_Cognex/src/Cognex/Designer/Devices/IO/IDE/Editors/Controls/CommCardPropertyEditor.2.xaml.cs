/*
 * Keeps the property grid in step with the editor's subject: on each subject change the base
 * handling runs first, then the grid shows the new active subject with element names hidden.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE.Controls;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Property displayer of the CommCard device.
    /// </summary>
    public partial class CommCardPropertyEditor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSubjectChanged() {
            base.OnSubjectChanged();
            properties.SelectedObject = this.ActiveSubject;
            properties.ElementNameVisibility = Visibility.Collapsed;
        }
    }
}
