/*
 * Defines two designer HMI pieces: a serializable selection-box item that carries a name, a value
 * and a set of expression bindings, and a slider element that wraps an inner slider control named
 * editSlider. The item rebuilds its live bindings on load. Its OnDeserializing callback first
 * recreates the collection and factory, and then the Bindings setter passes each stored descriptor
 * through AddBinding. The slider forwards its range, step, tab and value properties to editSlider.
 * Init hooks ValueChanged once, so each change raises a Value notification and then runs the
 * "Executed" script.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.HMI.Controls.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.Bindings;
using Cognex.Designer.Scripting;
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Controls;
using BindableAttribute = Cognex.Designer.Core.BindableAttribute;
using CategoryAttribute = Cognex.Designer.Core.CategoryAttribute;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

namespace Cognex.Designer.HMI.Controls
{
    [DataContract(Name = "SelectionBoxItem")]
    [Cognex.Designer.Core.DisplayName(typeof(Properties.Resources), "SelectionBoxItem")]
    public class SelectionBoxItem : IBindableObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the binding descriptors for this item; Enabled reads and writes its flag directly
        /// rather than keeping a copy.
        /// </summary>
        private BindingCollection bindings = new BindingCollection();

        /// <summary>
        /// Builds the live binding object for each property and expression pair, always with this
        /// item as the bound object.
        /// </summary>
        private ControlBindingFactory factory = new ControlBindingFactory();

        private string name;

        private string value;

        /// <summary>
        /// The getter returns a descriptor array built from the collection. The setter ignores null
        /// and hands each descriptor's property name and expression to AddBinding, which makes a
        /// fresh binding; the Binding field of the incoming descriptors is not used, and bindings
        /// already held are not removed first.
        /// </summary>
        [DataMember]
        public BindingDescriptor[] Bindings
        {
            get
            {
                return bindings.ToDescriptorArray();
            }
            set
            {
                if (value == null)
                {
                    return;
                }

                BindingDescriptor[] array = value;
                for (int i = 0; i < array.Length; i++)
                {
                    BindingDescriptor bindingDescriptor = array[i];
                    AddBinding(bindingDescriptor.BoundPropertyName, bindingDescriptor.Expression);
                }
            }
        }

        /// <summary>
        /// Not a data member, so it is not written out and after deserialization takes whatever
        /// default the new collection has.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return bindings.Enabled;
            }
            set
            {
                bindings.Enabled = value;
            }
        }

        [Category(typeof(Properties.Resources), "Appearance")]
        [Bindable]
        [DisplayName(typeof(Properties.Resources), "DisplayedName")]
        [DataMember]
        [Editable(false)]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                OnPropertyChanged("Name");
            }
        }

        [Category(typeof(Properties.Resources), "Appearance")]
        [DataMember]
        [DisplayName(typeof(Properties.Resources), "Value")]
        [Editable(false)]
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores the descriptor together with the binding the factory just created, so later
        /// lookups by property name can reach the live binding.
        /// </summary>
        public void AddBinding(string propertyName, ExpressionData expression)
        {
            IBinding binding = factory.CreateControlBinding(this, propertyName, expression);
            BindingDescriptor item = new BindingDescriptor
            {
                BoundPropertyName = propertyName,
                Expression = expression,
                Binding = binding
            };
            bindings.Add(item);
        }

        public BindingDescriptor GetBinding(string name)
        {
            return bindings.GetBinding(name);
        }

        public void RemoveBinding(string propertyName)
        {
            bindings.Remove(propertyName);
        }

        /// <summary>
        /// Returns fixed text whatever Name or Value hold.
        /// </summary>
        public override string ToString()
        {
            return "WPFSelectionBoxItem";
        }

        /// <summary>
        /// Callers pass the property name explicitly; the attribute only fills it in when the
        /// argument is left out. Nothing is raised when no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Running before the members are filled lets the Bindings setter, itself a data member,
        /// add to a new collection instead of a null field.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // The data contract serializer skips the field initializers above.
            bindings = new BindingCollection();
            factory = new ControlBindingFactory();
        }
    }

    [Category(typeof(Properties.Resources), "UserInputs", "User Inputs")]
    [DisplayName(typeof(Properties.Resources), "Slider")]
    [Cognex.Designer.Core.Description(typeof(Properties.Resources), "EnablesTheUserToChooseBetweenARangeOfValuesBy")]
    [TypeName("WPFSlider")]
    public partial class Slider : Element
    {
        /// <summary>
        /// Keeps Init from subscribing to ValueChanged twice, which would raise each notification
        /// and run each script twice.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Affects only what the Value getter reports; editSlider still holds the unrounded value.
        /// </summary>
        private bool integerStep = false;
        
        /// <summary>
        /// InitializeComponent must run first so editSlider exists before Init attaches its
        /// handler.
        /// </summary>
        public Slider() : base()
        {
            InitializeComponent();
            Init();
        }
        
        /// <summary>
        /// The "Executed" point is tied to the ValueChanged event and declares sender and e to
        /// match the array that OnValueChanged passes to RunScript. The three mouse points come
        /// from the base element.
        /// </summary>
        protected override ScriptablePoint[] GetAllScriptPoints()
        {
            ArgumentDescriptor arg = new ArgumentDescriptor("sender", typeof(object));
            ArgumentDescriptor arg2 = new ArgumentDescriptor("e", typeof(EventArgs));
            ArgumentDescriptor[] scriptArguments = new ArgumentDescriptor[]
            {
                arg,
                arg2
            };
            ScriptablePoint eventScriptPoint = new ScriptablePoint("Executed", "ValueChanged", Cognex.Designer.HMI.Controls.Properties.Resources.RunsTheScriptWhenTheSliderValueHasChanged, scriptArguments, typeof(void), false);
            return new ScriptablePoint[]
            {
                eventScriptPoint,
                MouseMoveScriptPoint,
                MouseEnterScriptPoint,
                MouseLeaveScriptPoint
            };
        }

        [DisplayName(typeof(Properties.Resources), "IntegerStep")]
        [Editable(false)]
        [Category(typeof(Properties.Resources), "Behavior")]
        public bool IntegerStep
        {
            get
            {
                return this.integerStep;
            }
            set
            {
                this.integerStep = value;
            }
        }

        [DisplayName(typeof(Properties.Resources), "LargeChange")]
        [Editable(false)]
        [Category(typeof(Properties.Resources), "Behavior")]
        public double LargeChange
        {
            get
            {
                return this.editSlider.LargeChange;
            }
            set
            {
                this.editSlider.LargeChange = value;
            }
        }

        /// <summary>
        /// Passed straight to editSlider with no check against MinimumValue here; how a crossed
        /// range is handled is up to that control.
        /// </summary>
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "MaximumValue")]
        [Bindable]
        [Editable(false)]
        public double MaximumValue
        {
            get
            {
                return this.editSlider.Maximum;
            }
            set
            {
                this.editSlider.Maximum = value;
            }
        }

        [Cognex.Designer.Core.Editable(false)]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [Bindable]
        [DisplayName(typeof(Properties.Resources), "MinimumValue")]
        public double MinimumValue
        {
            get
            {
                return this.editSlider.Minimum;
            }
            set
            {
                this.editSlider.Minimum = value;
            }
        }

        [Editable(false)]
        [Category(typeof(Properties.Resources), "Behavior")]
        [DisplayName(typeof(Properties.Resources), "SmallChange")]
        public double SmallChange
        {
            get
            {
                return this.editSlider.SmallChange;
            }
            set
            {
                this.editSlider.SmallChange = value;
            }
        }

        [Bindable]
        [Category(typeof(Properties.Resources), "Behavior")]
        [DisplayName(typeof(Properties.Resources), "TabIndex")]
        [Editable(false)]
        public int TabOrder
        {
            get
            {
                return this.editSlider.TabIndex;
            }
            set
            {
                this.editSlider.TabIndex = value;
            }
        }

        [DisplayName(typeof(Properties.Resources), "Value")]
        [Editable(false)]
        [Cognex.Designer.Core.Internal.Attributes.Dispatcher("UI")]
        [Bindable]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [Published]
        public double Value
        {
            get
            {
                // The int cast truncates toward zero, so 3.7 reads as 3 and -2.5 reads as -2.
                if (this.IntegerStep)
                {
                    return (int)this.editSlider.Value;
                }
                return this.editSlider.Value;
            }
            set
            {
                // If this assignment makes editSlider raise ValueChanged, OnValueChanged notifies
                // again and runs the script, so a change made from code can notify twice.
                this.editSlider.Value = value;
                OnPropertyChanged("Value");
            }
        }

        protected override void SetFocus()
        {
            this.editSlider.Focus();
        }

        /// <summary>
        /// Notifies first so bindings hold the new Value before the script runs. The array order
        /// must match the sender and e descriptors declared in GetAllScriptPoints.
        /// </summary>
        private void OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            OnPropertyChanged("Value");
            RunScript("Executed", new object[]
            {
                sender,
                e
            });
        }

        private void Init()
        {
            if (this.initialized)
            {
                return;
            }
            // The flag is set before the handler is attached, so a second call returns at once.
            this.initialized = true;
            this.editSlider.ValueChanged += this.OnValueChanged;
        }
    }
}
