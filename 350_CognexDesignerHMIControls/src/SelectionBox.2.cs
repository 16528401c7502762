using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Scripting;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using Cognex.Designer.HMI.Internal.Bindings;
using Cognex.Designer.HMI.Internal.Animations;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using System.Windows.Media;
using Cognex.Designer.HMI.AdvBrushes;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Type;
using Brush = System.Windows.Media.Brush;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.Scripting.Definition;
using System.Diagnostics;
using Cognex.Designer.Core.UserScripting.Definition;
using Cognex.Designer.HMI.Controls.Controls;
using Cognex.Designer.HMI.Controls.Primitives;
using Cognex.Designer.Core.ComponentModel.Extensions;
using Cognex.Designer.HMI.Controls.Extensions;
using Cognex.Designer.Scripting.Util;
using Cognex.Designer.Core.Util;
using Cognex.Designer.Scripting.WPF;
using Cognex.Designer.HMI.BaseControls.Controls;
using Cognex.Designer.HMI.BaseControls.Primitives;
using Xceed.Wpf.Toolkit;
using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
using BindableAttribute = Cognex.Designer.Core.BindableAttribute;
using CategoryAttribute = Cognex.Designer.Core.CategoryAttribute;
using DescriptionAttribute = Cognex.Designer.Core.DescriptionAttribute;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

namespace Cognex.Designer.HMI.Controls
{
    [TypeName("WPFSelectionBox")]
    [Description(typeof(Properties.Resources), "AllowsTheUserToSelectAnItemFromAPredefinedList")]
    [Category(typeof(Properties.Resources), "UserInputs", "User Inputs")]
    [DisplayName(typeof(Properties.Resources), "SelectionBox")]
    public class SelectionBox : Cognex.Designer.Core.Element, System.Windows.Markup.IComponentConnector
    {
        public new class ComboBoxType: ITypeList
        {
            public Type[] Types
            {
                get
                {
                    return new[] {
                        typeof(SelectionBoxItem),
                    };
                }
            }
        }

        #region eui_script_points
        protected override ScriptablePoint[] GetScriptPoints()
        {
            ArgumentDescriptor[] args = new ArgumentDescriptor[]
            {
                new ArgumentDescriptor("SelectedIndex", typeof (int)),
                new ArgumentDescriptor("SelectedItem", typeof (object)),
            };

            return new[] { new ScriptablePoint("SelectionChange", "EUI_API_HMI_CONTROL_SELECTION_BOX_SELECTIONCHANGED", Properties.Resources.ScriptCalledWheneverTheSelectedItemChanges, args) };
        }
        #endregion

        bool _contentLoaded;

        internal System.Windows.Controls.ComboBox cboSelection;

        protected override void InternalDisableComplete()
        {
            base.InternalDisableComplete();
            if (_selectionItems != null)
            {
                foreach (var selectionItem in _selectionItems)
                {
                    if (selectionItem != null)
                    {
                        selectionItem.Enabled = false;
                    }
                }
            }
        }

        #region Data
        
        bool _isLoaded;
        private BrushBase _foreground;
        private List<SelectionBoxItem> _selectionItems;

        [ExpandableAttribute]
        [TypeEditor("Brush")]
        [Editable(UpdateSourceTrigger.PropertyChanged)]
        [DisplayName(typeof(Properties.Resources), "FontColor")]
        [Category(typeof(Properties.Resources), "Appearance")]
        public BrushBase Foreground_
        {
            get
            {
                return _foreground;
            }
            set
            {
                _foreground = value;
                cboSelection.Foreground = _foreground.InternalBrush;
                OnPropertyChanged("Foreground_");
            }
        }
        #endregion

        public SelectionBox()
        {
            _selectionItems = new List<SelectionBoxItem>();
            InitializeComponent();
            Foreground_ = BrushUtility.ToAdvBrush(cboSelection.Foreground);
            HookEvents();
        }

#region Utility Functions

        /// <summary>
        /// Hooks up to the selection events of the combo box, once.
        /// </summary>
        void HookEvents()
        {
            if (_isLoaded)
                return;

            _isLoaded = true;

            cboSelection.SelectionChanged += selectionBox_SelectionChanged;
        }

#endregion

#region Public Properties

        [EditableAttribute(UpdateSourceTrigger.PropertyChanged)]
        [Bindable]
        [DisplayName(typeof(Properties.Resources), "FontSize")]
        [Category(typeof(Properties.Resources), "Appearance")]
        public double FontSize_
        {
            get { return cboSelection.FontSize; }
            set
            {
                cboSelection.FontSize = value;
            }
        }

        [EditableAttribute(UpdateSourceTrigger.PropertyChanged)]
        [DisplayName(typeof(Properties.Resources), "HorizontalAlignment")]
        [Category(typeof(Properties.Resources), "Appearance")]
        public System.Windows.HorizontalAlignment HorizontalTextAlignment
        {
            get { return cboSelection.HorizontalContentAlignment; }
            set
            {
                cboSelection.HorizontalContentAlignment = value;
            }
        }

        [EditableAttribute(UpdateSourceTrigger.PropertyChanged)]
        [Bindable]
        [DisplayName("IsReadOnly")]
        [Category(typeof(Properties.Resources), "Appearance")]
        public bool IsReadOnly
        {
            get { return cboSelection.IsReadOnly; }
            set
            {
                cboSelection.IsReadOnly = value;
            }
        }

        [TypeEditor("Collection", typeof(ComboBoxType))]
        [Editable(UpdateSourceTrigger.PropertyChanged)]
        [DisplayName(typeof(Properties.Resources), "Items")]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        public SelectionBoxItem[] Items
        {
            get { return _selectionItems.ToArray(); }
            set
            {
                if (value == null)
                {
                    value = new SelectionBoxItem[] {};
                }

                _selectionItems = new List<SelectionBoxItem>(value);

                cboSelection.DisplayMemberPath = "Name";
		        cboSelection.SelectedValuePath = "Value";
                cboSelection.Items.Clear();

                if (_selectionItems != null)
                {
                    foreach (SelectionBoxItem item in _selectionItems)
                    {
                        cboSelection.Items.Add(item);
                    }
                }
            }
        }

        [Editable(UpdateSourceTrigger.PropertyChanged)]
        [Bindable]
        [Cognex.Designer.Core.Internal.Attributes.Dispatcher("UI")]
        [Category(typeof(Properties.Resources), "Behavior")]
        [DisplayName(typeof(Properties.Resources), "SelectedIndex__2")]
        [Published]
        public int SelectedIndex
        {
            get { return cboSelection.SelectedIndex; }

            set
            {
                if (value == cboSelection.SelectedIndex)
                {
                    return;
                }

                cboSelection.SelectedIndex = value;

                if (IsReadOnly)
                {
                    return;
                }

                OnPropertyChanged("SelectedIndex");
            }
        }

        [Editable(UpdateSourceTrigger.PropertyChanged)]
        [Bindable]
        [Cognex.Designer.Core.Internal.Attributes.Dispatcher("UI")]
        [Category(typeof(Properties.Resources), "Behavior")]
        [DisplayName(typeof(Properties.Resources), "SelectedItem")]
        [Published]
        public string SelectedItem
        {
            get { return Convert.ToString(cboSelection.SelectedValue); }
            set
            {
                if (string.Equals(Convert.ToString(cboSelection.SelectedValue), value))
                {
                    return;
                }

                cboSelection.SelectedValue = value;

                if (IsReadOnly)
                {
                    return;
                }

                OnPropertyChanged("SelectedItem");
            }
        }

        [Editable(UpdateSourceTrigger.PropertyChanged)]
        [Bindable]
        [DisplayName(typeof(Properties.Resources), "TabIndex")]
        [Category(typeof(Properties.Resources), "Behavior")]
        public int TabOrder
        {
            get { return cboSelection.TabIndex; }
            set
            {
                cboSelection.TabIndex = value;
            }
        }

        [EditableAttribute(UpdateSourceTrigger.PropertyChanged)]
        [DisplayName(typeof(Properties.Resources), "VerticalAlignment")]
        [Category(typeof(Properties.Resources), "Appearance")]
        public System.Windows.VerticalAlignment VerticalTextAlignment
        {
            get { return cboSelection.VerticalContentAlignment; }
            set
            {
                cboSelection.VerticalContentAlignment = value;
            }
        }

        #endregion

        #region IPowerEditable

        protected override void InternalEnableComplete()
        {
            base.InternalEnableComplete();
            if (_selectionItems != null)
            {
                foreach (var selectionItem in _selectionItems)
                {
                    if (selectionItem != null)
                    {
                        selectionItem.Enabled = true;
                    }
                }
            }
        }

        protected override void SetFocus()
        {
            cboSelection.Focus();
        }

        #endregion

#region Event Handlers

        void selectionBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsReadOnly)
            {
                OnPropertyChanged("SelectedIndex");
                OnPropertyChanged("SelectedItem");
            }

            RunScript("SelectionChange", SelectedIndex, SelectedItem);
        }

#endregion

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "8.0.19.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Cognex.Designer.HMI.Controls;component/selectionbox.xaml", System.UriKind.Relative);

#line 1 "..\..\selectionbox.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

#line default
#line hidden
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "8.0.19.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.cboSelection = ((System.Windows.Controls.ComboBox)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
