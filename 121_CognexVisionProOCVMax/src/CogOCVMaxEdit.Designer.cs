using System;
using System.Runtime.CompilerServices;
using Cognex.VisionPro.Controls;
using System.Windows.Forms;

namespace Cognex.VisionPro.OCVMax
{
    public partial class CogOCVMaxEdit
    {
        internal virtual System.Windows.Forms.GroupBox polarityGroupBox
        {
            get { return _polarityGroupBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _polarityGroupBox = value; }
        }
        internal virtual System.Windows.Forms.RadioButton darkOnLightRadioButton
        {
            get { return _darkOnLightRadioButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(darkOnLightRadioButton_CheckedChanged);
                RadioButton obj = _darkOnLightRadioButton;
                if (obj != null)
                    obj.CheckedChanged -= handler;
                _darkOnLightRadioButton = value;
                obj = _darkOnLightRadioButton;
                if (obj != null)
                    obj.CheckedChanged += handler;
            }
        }
        internal virtual System.Windows.Forms.RadioButton lightOnDarkRadioButton
        {
            get { return _lightOnDarkRadioButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _lightOnDarkRadioButton = value; }
        }
        internal virtual System.Windows.Forms.GroupBox selectedFontGroupBox
        {
            get { return _selectedFontGroupBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _selectedFontGroupBox = value; }
        }
        internal virtual System.Windows.Forms.GroupBox selectedAlphabetGroupBox
        {
            get { return _selectedAlphabetGroupBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _selectedAlphabetGroupBox = value; }
        }
        internal virtual System.Windows.Forms.Button browseButton
        {
            get { return _browseButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(browseButton_Click);
                Button obj = _browseButton;
                if (obj != null)
                    obj.Click -= handler;
                _browseButton = value;
                obj = _browseButton;
                if (obj != null)
                    obj.Click += handler;
            }
        }
        internal virtual System.Windows.Forms.GroupBox selectedFontFileGroupBox
        {
            get { return _selectedFontFileGroupBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _selectedFontFileGroupBox = value; }
        }
        internal virtual System.Windows.Forms.TextBox selectedFontFileTextBox
        {
            get { return _selectedFontFileTextBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _selectedFontFileTextBox = value; }
        }
        internal virtual System.Windows.Forms.Button adjustPositionButton
        {
            get { return _adjustPositionButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(adjustPositionButton_Click);
                Button obj = _adjustPositionButton;
                if (obj != null)
                    obj.Click -= handler;
                _adjustPositionButton = value;
                obj = _adjustPositionButton;
                if (obj != null)
                    obj.Click += handler;
            }
        }
        internal virtual System.Windows.Forms.GroupBox noiseLevelGroupBox
        {
            get { return _noiseLevelGroupBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _noiseLevelGroupBox = value; }
        }
        internal virtual System.Windows.Forms.ComboBox noiseLevelComboBox
        {
            get { return _noiseLevelComboBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(noiseLevelComboBox_SelectedIndexChanged);
                ComboBox obj = _noiseLevelComboBox;
                if (obj != null)
                    obj.SelectedIndexChanged -= handler;
                _noiseLevelComboBox = value;
                obj = _noiseLevelComboBox;
                if (obj != null)
                    obj.SelectedIndexChanged += handler;
            }
        }
        internal virtual System.Windows.Forms.GroupBox registrationModeGroupBox
        {
            get { return _registrationModeGroupBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _registrationModeGroupBox = value; }
        }
        internal virtual System.Windows.Forms.CheckBox registrationModeCheckBox
        {
            get { return _registrationModeCheckBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(registrationModeCheckbox_CheckedChanged);
                CheckBox obj = _registrationModeCheckBox;
                if (obj != null)
                    obj.CheckedChanged -= handler;
                _registrationModeCheckBox = value;
                obj = _registrationModeCheckBox;
                if (obj != null)
                    obj.CheckedChanged += handler;
            }
        }
        internal virtual NumericUpDown addedCharacterSpacingXNumericUpDown
        {
            get { return _addedCharacterSpacingXNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(addedCharacterSpacingXNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(addedCharacterSpacingXNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(addedCharacterSpacingXNumericUpDown_KeyPress);
                NumericUpDown obj = _addedCharacterSpacingXNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _addedCharacterSpacingXNumericUpDown = value;
                obj = _addedCharacterSpacingXNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown addedCharacterSpacingYNumericUpDown
        {
            get { return _addedCharacterSpacingYNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(addedCharacterSpacingYNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(addedCharacterSpacingYNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(addedCharacterSpacingYNumericUpDown_KeyPress);
                NumericUpDown obj = _addedCharacterSpacingYNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _addedCharacterSpacingYNumericUpDown = value;
                obj = _addedCharacterSpacingYNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown spotSizeScaleNumericUpDown
        {
            get { return _spotSizeScaleNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(spotSizeScaleNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(spotSizeScaleNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(spotSizesScaleNumericUpDown_KeyPress);
                NumericUpDown obj = _spotSizeScaleNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _spotSizeScaleNumericUpDown = value;
                obj = _spotSizeScaleNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown addedStrokeWidthNumericUpDown
        {
            get { return _addedStrokeWidthNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(addedStrokeWidthNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(addedStrokeWidthNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(addedStrokeWidthNumericUpDown_KeyPress);
                NumericUpDown obj = _addedStrokeWidthNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _addedStrokeWidthNumericUpDown = value;
                obj = _addedStrokeWidthNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown spotSpacingScaleXNumericUpDown
        {
            get { return _spotSpacingScaleXNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(spotSpacingScaleXNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(spotSpacingScaleXNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(spotSpacingScaleXNumericUpDown_KeyPress);
                NumericUpDown obj = _spotSpacingScaleXNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _spotSpacingScaleXNumericUpDown = value;
                obj = _spotSpacingScaleXNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown spotSpacingScaleYNumericUpDown
        {
            get { return _spotSpacingScaleYNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(spotSpacingScaleYNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(spotSpacingScaleYNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(spotSpacingScaleYNumericUpDown_KeyPress);
                NumericUpDown obj = _spotSpacingScaleYNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _spotSpacingScaleYNumericUpDown = value;
                obj = _spotSpacingScaleYNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual Label addedCharacterSpacingXLabel
        {
            get { return _addedCharacterSpacingXLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _addedCharacterSpacingXLabel = value; }
        }
        internal virtual Label addedCharacterSpacingYLabel
        {
            get { return _addedCharacterSpacingYLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _addedCharacterSpacingYLabel = value; }
        }
        internal virtual Label spotSizeScaleLabel
        {
            get { return _spotSizeScaleLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spotSizeScaleLabel = value; }
        }
        internal virtual Label addedStrokeWidthLabel
        {
            get { return _addedStrokeWidthLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _addedStrokeWidthLabel = value; }
        }
        internal virtual Label spotSpacingScaleXLabel
        {
            get { return _spotSpacingScaleXLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spotSpacingScaleXLabel = value; }
        }
        internal virtual Label spotSpacingScaleYLabel
        {
            get { return _spotSpacingScaleYLabel; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _spotSpacingScaleYLabel = value; }
        }
        internal virtual System.Windows.Forms.Button textTrainButton
        {
            get { return _textTrainButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(textTrainButton_Click);
                Button obj = _textTrainButton;
                if (obj != null)
                    obj.Click -= handler;
                _textTrainButton = value;
                obj = _textTrainButton;
                if (obj != null)
                    obj.Click += handler;
            }
        }
        internal virtual System.Windows.Forms.TabPage imageParamsTabPage
        {
            get { return _imageParamsTabPage; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _imageParamsTabPage = value; }
        }
        internal virtual System.Windows.Forms.Button fontTrainButton
        {
            get { return _fontTrainButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(fontTrainButton_Click);
                Button obj = _fontTrainButton;
                if (obj != null)
                    obj.Click -= handler;
                _fontTrainButton = value;
                obj = _fontTrainButton;
                if (obj != null)
                    obj.Click += handler;
            }
        }
        internal virtual System.Windows.Forms.GroupBox searchModeGroupBox
        {
            get { return _searchModeGroupBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _searchModeGroupBox = value; }
        }
        internal virtual RadioButton positionShiftRadioButton
        {
            get { return _positionShiftRadioButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(positionShiftRadioButton_CheckedChanged);
                RadioButton obj = _positionShiftRadioButton;
                if (obj != null)
                    obj.CheckedChanged -= handler;
                _positionShiftRadioButton = value;
                obj = _positionShiftRadioButton;
                if (obj != null)
                    obj.CheckedChanged += handler;
            }
        }
        internal virtual RadioButton regionRadioButton
        {
            get { return _regionRadioButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(regionRadioButton_CheckedChanged);
                RadioButton obj = _regionRadioButton;
                if (obj != null)
                    obj.CheckedChanged -= handler;
                _regionRadioButton = value;
                obj = _regionRadioButton;
                if (obj != null)
                    obj.CheckedChanged += handler;
            }
        }
        internal virtual RadioButton wholeImageRadioButton
        {
            get { return _wholeImageRadioButton; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = new EventHandler(wholeImageRadioButton_CheckedChanged);
                RadioButton obj = _wholeImageRadioButton;
                if (obj != null)
                    obj.CheckedChanged -= handler;
                _wholeImageRadioButton = value;
                obj = _wholeImageRadioButton;
                if (obj != null)
                    obj.CheckedChanged += handler;
            }
        }
        internal virtual System.Windows.Forms.GroupBox additionSearchParamsGroupBox
        {
            get { return _additionSearchParamsGroupBox; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _additionSearchParamsGroupBox = value; }
        }
        internal virtual NumericUpDown angleMinNumericUpDown
        {
            get { return _angleMinNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(angleMinNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(angleMinNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(angleMinNumericUpDown_KeyPress);
                NumericUpDown obj = _angleMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _angleMinNumericUpDown = value;
                obj = _angleMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown uniformScaleMinNumericUpDown
        {
            get { return _uniformScaleMinNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(uniformScaleMinNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(uniformScaleMinNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(uniformScaleMinNumericUpDown_KeyPress);
                NumericUpDown obj = _uniformScaleMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _uniformScaleMinNumericUpDown = value;
                obj = _uniformScaleMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown scaleXMinNumericUpDown
        {
            get { return _scaleXMinNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(scaleXMinNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(scaleXMinNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(scaleXMinNumericUpDown_KeyPress);
                NumericUpDown obj = _scaleXMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _scaleXMinNumericUpDown = value;
                obj = _scaleXMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown scaleYMinNumericUpDown
        {
            get { return _scaleYMinNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(scaleYMinNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(scaleYMinNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(scaleYMinNumericUpDown_KeyPress);
                NumericUpDown obj = _scaleYMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _scaleYMinNumericUpDown = value;
                obj = _scaleYMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown shearMinNumericUpDown
        {
            get { return _shearMinNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(shearMinNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(shearMinNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(shearMinNumericUpDown_KeyPress);
                NumericUpDown obj = _shearMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _shearMinNumericUpDown = value;
                obj = _shearMinNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown shearMaxNumericUpDown
        {
            get { return _shearMaxNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(shearMaxNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(shearMaxNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(shearMaxNumericUpDown_KeyPress);
                NumericUpDown obj = _shearMaxNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _shearMaxNumericUpDown = value;
                obj = _shearMaxNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
        internal virtual NumericUpDown scaleYMaxNumericUpDown
        {
            get { return _scaleYMaxNumericUpDown; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler ValueChangedEventHandler = new EventHandler(scaleYMaxNumericUpDown_ValueChanged);
                EventHandler LostFocusEventHandler = new EventHandler(scaleYMaxNumericUpDown_LostFocus);
                KeyPressEventHandler KeyPressEventHandler = new KeyPressEventHandler(scaleYMaxNumericUpDown_KeyPress);
                NumericUpDown obj = _scaleYMaxNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged -= ValueChangedEventHandler;
                    obj.LostFocus -= LostFocusEventHandler;
                    obj.KeyPress -= KeyPressEventHandler;
                }
                _scaleYMaxNumericUpDown = value;
                obj = _scaleYMaxNumericUpDown;
                if (obj != null)
                {
                    obj.ValueChanged += ValueChangedEventHandler;
                    obj.LostFocus += LostFocusEventHandler;
                    obj.KeyPress += KeyPressEventHandler;
                }
            }
        }
    }
}
