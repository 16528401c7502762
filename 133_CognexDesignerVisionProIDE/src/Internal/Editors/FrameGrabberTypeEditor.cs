/*
 * Supplies a combo box editor for values tagged "VProFrameGrabber", listing the ports reported by
 * the injected hardware service, showing each port by Name and storing its Path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Composition;
using System.Windows.Controls;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.VisionPro.Implementation.UI;
using Cognex.VisionPro.Implementation.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors
{
    [ExportTypeEditor("VProFrameGrabber")]
    internal class FrameGrabberTypeEditor : ComboBoxEditor
    {
        private readonly IVisionProHardware m_Hardware;

        [ImportingConstructor]
        public FrameGrabberTypeEditor(IVisionProHardware hardware)
        {
            m_Hardware = hardware;
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            // Ports are assigned before base.Attach, so the list is already filled when the
            // initial value is handed to the base class.
            Editor.ItemsSource = (IEnumerable)m_Hardware.Ports;

            base.Attach(initialValue, expectedDataType, options);
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();

            // Users see each port's Name, while the selected value kept by the editor is the
            // port's Path.
            Editor.DisplayMemberPath = "Name";

            Editor.SelectedValuePath = "Path";
        }

        protected override void SetValueDependencyProperty()
        {
            base.SetValueDependencyProperty();
        }
    }
}
