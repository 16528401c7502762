/*
 * A combo-box type editor whose list of video formats depends on a parent editor's value. When the
 * parent editor is set, its current value is copied into ParentValue and ParentValue is bound to
 * the parent editor. Setting ParentValue looks up the camera port of that name in the located
 * IVisionProHardware service and loads its video formats.
 */
using System;
using System.Windows.Controls;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.VisionPro.Internal.Devices;

namespace Cognex.Designer.VisionPro.IDE
{
    internal class VideoFormatTypeEditor : ComboBoxEditor
    {
        public VideoFormatTypeEditor()
            : base()
        {
        }

        private object _parentValue;
        public object ParentValue
        {
            get
            {
                return _parentValue;
            }
            set
            {
                // Every assignment reloads the list and resets the selection, even when the value
                // is unchanged.
                _parentValue = value;
                OnParentValueChanged();
            }
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();
        }

        protected override void ParentEditorChanged()
        {
            base.ParentEditorChanged();
            try
            {
                if (ParentEditor != null)
                    ParentValue = ((ITypeEditor)ParentEditor).GetEditorValue();
            }
            finally
            {
                // The binding is made in finally, so it is attempted even when reading the
                // parent's value throws.
                if (ParentEditor != null)
                    ((ITypeEditor)ParentEditor).Bind(this, "ParentValue");
            }
        }

        private void OnParentValueChanged()
        {
            try
            {
                Editor.ItemsSource = Cognex.ServiceLocator.Locator.Current.GetInstance<IVisionProHardware>(null).GetCameraPort(Convert.ToString(ParentValue)).VideoFormats;
                Editor.SelectedIndex = 0;
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                // An unknown port name or a rejected argument empties the combo box instead of
                // letting the exception escape.
                Editor.ItemsSource = null;
            }
            catch (ArgumentException)
            {
                Editor.ItemsSource = null;
            }
        }
    }
}
