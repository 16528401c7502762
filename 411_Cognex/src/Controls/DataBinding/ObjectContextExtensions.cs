using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using Cognex.Controls.ViewModel;
using Cognex.InSight.Controls.UI;
using Cognex.Reflection;
using Telerik.WinControls.UI;
using Button = Cognex.InSight.Controls.UI.Button;
using DropDownList = Cognex.InSight.Controls.UI.DropDownList;
using GridView = Cognex.InSight.Controls.UI.GridView;
using ListView = Cognex.InSight.Controls.UI.ListView;
using NumericEdit = Cognex.InSight.Controls.UI.NumericEdit;
using RadioButton = Cognex.InSight.Controls.UI.RadioButton;
using ValueRange = Cognex.Controls.ViewModel.ValueRange;

namespace Cognex.Controls.DataBinding
{
    /// <summary>
    /// Fluent extension methods that bind view-model properties to form controls. Each method
    /// throws ArgumentNullException on a null context, except those that delegate straight to
    /// another overload or take a bound property instead of a context.
    /// </summary>
    public static class ObjectContextExtensions
    {
        /// <summary>Create a two way binding between a property of a model and a property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TControl">The type for the target control.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="controlProperty">The result returned from the property expression using the control.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <param name="bindingMode">The mode for converting between bool <c>true/false</c> and <c>control-enabled/control-disabled</c>. Defaults to <c>Default</c> (i.e. no transformation).</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        /// <remarks>To bind <c>Control.Enabled</c> or <c>Control.Visible</c>, use <see cref="M:BindEnabled`2" />
        /// or <see cref="M:BindVisible`2" />.</remarks>
        public static ISealedControlContext<TModel, TControl> Bind<TModel, TControl>(this ISealedControlContext<TModel, TControl> context, Expression<Func<TControl, bool>> controlProperty, Expression<Func<TModel, bool>> modelProperty, BoolBindingMode bindingMode = BoolBindingMode.Default)
            where TModel : class, INotifyPropertyChanged
            where TControl : Control
        {
            // The BoundProperty that BindBool returns is dropped here, so callers of Bind cannot
            // set an update mode. The checked-state overloads call BindBool directly so that they
            // can.
            BindBool(context, controlProperty, modelProperty, bindingMode);
            return context;
        }

        /// <summary>
        /// Shared worker for every bool binding. It returns the BoundProperty so callers can
        /// configure it further, for example with an update mode.
        /// </summary>
        internal static BoundProperty<TModel, TControl, bool, bool> BindBool<TModel, TControl>(ISealedControlContext<TModel, TControl> context, Expression<Func<TControl, bool>> controlProperty, Expression<Func<TModel, bool>> modelProperty, BoolBindingMode bindingMode)
            where TModel : class, INotifyPropertyChanged
            where TControl : Control
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var ctx = ControlContext.ContextFrom(context);
            var binding = ctx.Bind(controlProperty, modelProperty);
            // In Inverted mode the parser and the formatter both negate. A model value of true
            // shows the control as false, and the control's false is written back as true, so a
            // round trip keeps the value.
            if (bindingMode == BoolBindingMode.Inverted)
            {
                binding.WithParser(Invert).WithFormatter(Invert);
            }

            return binding;
        }

        /// <summary>Create a two way binding between a property of a model and a property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TControl">The type for the target control.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <param name="bindingMode">The mode for converting between bool <c>true/false</c> and <c>control-enabled/control-disabled</c>. Defaults to <c>Default</c> (i.e. no transformation).</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, TControl> BindEnabled<TModel, TControl>(this ISealedControlContext<TModel, TControl> context, Expression<Func<TModel, bool>> modelProperty, BoolBindingMode bindingMode = BoolBindingMode.Default)
            where TModel : class, INotifyPropertyChanged
            where TControl : Control
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Enabled is bound through the general Bind, so BoolBindingMode.Inverted works here
            // too, for example to disable a control while a model flag is set.
            return context.Bind((TControl c) => c.Enabled, modelProperty, bindingMode);
        }

        /// <summary>Create a two way binding between a property of a model and a property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TControl">The type for the target control.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <param name="bindingMode">The mode for converting between bool <c>true/false</c> and <c>control-visible/control-hidden</c>. Defaults to <c>Default</c> (i.e. no transformation).</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, TControl> BindVisible<TModel, TControl>(this ISealedControlContext<TModel, TControl> context, Expression<Func<TModel, bool>> modelProperty, BoolBindingMode bindingMode = BoolBindingMode.Default)
            where TModel : class, INotifyPropertyChanged
            where TControl : Control
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Visible uses the same route as Enabled. Inverted mode hides the control when the
            // model value is true.
            return context.Bind((TControl c) => c.Visible, modelProperty, bindingMode);
        }

        /// <summary>Create a two way binding between a string property of a model and the <c>Control.Text</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TControl">The type for the target control.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, TControl> BindText<TModel, TControl>(this ISealedControlContext<TModel, TControl> context, Expression<Func<TModel, string>> modelProperty)
            where TModel : class, INotifyPropertyChanged
            where TControl : Control
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // The binding is two way, so edits typed into the control are written back to the
            // model string property.
            return context.Bind((TControl c) => c.Text, modelProperty);
        }

        /// <summary>Create a two way binding between a <c>decimal</c> property of a model and the <c>NumericEdit.Value</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, NumericEdit> BindValue<TModel>(this ISealedControlContext<TModel, NumericEdit> context, Expression<Func<TModel, decimal>> modelProperty)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // NumericEdit.Value is bound directly to a decimal model property.
            return context.Bind((NumericEdit c) => c.Value, modelProperty);
        }

        /// <summary>Create a two way binding between an <c>int</c> property of a model and the <c>NumericEdit.Value</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, NumericEdit> BindValue<TModel>(this ISealedControlContext<TModel, NumericEdit> context, Expression<Func<TModel, int>> modelProperty)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Same as the decimal overload, but the model property is an int, so the binding has
            // to convert between int and the control's Value.
            return context.Bind((NumericEdit c) => c.Value, modelProperty);
        }

        /// <summary>Create two way binding between two <c>int</c> properties of a model and the <c>NumericEdit.Minimum</c> and <c>NumericEdit.Maximum</c> properties of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="minimumProperty">The result returned from the property expression to the minimum property using the model.</param>
        /// <param name="maximumProperty">The result returned from the property expression to the maximum property using the model.</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, NumericEdit> BindRange<TModel>(this ISealedControlContext<TModel, NumericEdit> context, Expression<Func<TModel, int>> minimumProperty, Expression<Func<TModel, int>> maximumProperty)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Minimum is bound before Maximum, so the control's minimum is set first.
            context.Bind((NumericEdit c) => c.Minimum, minimumProperty);
            // Both limits are two-way bindings, so any change the control makes to Minimum or
            // Maximum is written back to the model's int properties.
            context.Bind((NumericEdit c) => c.Maximum, maximumProperty);
            return context;
        }

        /// <summary>Create binding between a <see cref="T:Cognex.Controls.ViewModel.ValueRange" /> property of a model and the <c>NumericEdit</c> properties of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="rangeProperty">The result returned from the property expression to the range property using the model.</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, NumericEdit> BindValueRange<TModel>(this ISealedControlContext<TModel, NumericEdit> context, Expression<Func<TModel, ValueRange>> rangeProperty)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Uses the underlying ControlContext because BindOneWay is not offered on the sealed
            // context.
            var ctx = ControlContext.ContextFrom(context);
            // The minimum and maximum are one way: the control never writes them back into the
            // ValueRange. Only Value is two way.
            ctx.BindOneWay((NumericEdit c) => c.Minimum, rangeProperty.To((ValueRange v) => v.Minimum));
            ctx.BindOneWay((NumericEdit c) => c.Maximum, rangeProperty.To((ValueRange v) => v.Maximum));
            // Value is bound after the limits, so by the time it is set the control already has
            // its bounds.
            context.Bind((NumericEdit c) => c.Value, rangeProperty.To((ValueRange v) => v.Value));
            return context;
        }

        /// <summary>Create a two way binding between a bool property of a model and the <c>CheckBox.Checked</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <param name="bindingMode">The mode for converting between bool <c>true/false</c> and <c>control-checked/control-unchecked</c>. Defaults to <c>Default</c> (i.e. no transformation).</param>
        /// <param name="updateMode">Specify when the the synchronization between model and control occurs.</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, Cognex.InSight.Controls.UI.CheckBox> BindChecked<TModel>(this ISealedControlContext<TModel, Cognex.InSight.Controls.UI.CheckBox> context, Expression<Func<TModel, bool>> modelProperty, BoolBindingMode bindingMode = BoolBindingMode.Default, DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnPropertyChanged)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // BindBool is called directly rather than through Bind, because the returned binding
            // is needed to apply updateMode.
            var binding = BindBool(context, (Cognex.InSight.Controls.UI.CheckBox c) => c.Checked, modelProperty, bindingMode);
            // The default, OnPropertyChanged, pushes each check change to the model right away
            // rather than on validation.
            binding.Configure(updateMode);

            return context;
        }

        /// <summary>Create a two way binding between a bool property of a model and the <c>CheckBox.Checked</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <param name="bindingMode">The mode for converting between bool <c>true/false</c> and <c>control-checked/control-unchecked</c>. Defaults to <c>Default</c> (i.e. no transformation).</param>
        /// <param name="updateMode">Specify when the the synchronization between model and control occurs.</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, CheckBox> BindChecked<TModel>(this ISealedControlContext<TModel, CheckBox> context, Expression<Func<TModel, bool>> modelProperty, BoolBindingMode bindingMode = BoolBindingMode.Default, DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnPropertyChanged)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // This is the same as the overload above, but for the other CheckBox type, not the one
            // in Cognex.InSight.Controls.UI.
            var binding = BindBool(context, (CheckBox c) => c.Checked, modelProperty, bindingMode);
            binding.Configure(updateMode);

            return context;
        }

        /// <summary>Create a two way binding between a bool property of a model and the <c>RadioButton.Checked</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <param name="bindingMode">The mode for converting between bool <c>true/false</c> and <c>control-checked/control-unchecked</c>. Defaults to <c>Default</c> (i.e. no transformation).</param>
        /// <param name="updateMode">Specify when the the synchronization between model and control occurs.</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, RadioButton> BindChecked<TModel>(this ISealedControlContext<TModel, RadioButton> context, Expression<Func<TModel, bool>> modelProperty, BoolBindingMode bindingMode = BoolBindingMode.Default, DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnPropertyChanged)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // The binding applies to one radio button. Each button in a group needs its own bool
            // model property.
            var binding = BindBool(context, (RadioButton c) => c.Checked, modelProperty, bindingMode);
            binding.Configure(updateMode);

            return context;
        }

        /// <summary>Attach a callback to a <c>Button.Click</c> event in the data context.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="callback">The callback to invoke as the button-clicked event handler.</param>
        public static void BindClick<TModel>(this ISealedControlContext<TModel, Button> context, Action callback)
            where TModel : class, INotifyPropertyChanged
        {
            // Wraps the parameterless callback in an EventHandler that ignores the sender and the
            // event args. A null callback is not rejected here; it fails only when the button is
            // clicked.
            BindClick(context, (object a, EventArgs e) => { callback(); });
        }

        /// <summary>Attach a callback to a <c>Button.Click</c> event in the data context.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="callback">The callback to invoke as the button-clicked event handler.</param>
        public static void BindClick<TModel>(this ISealedControlContext<TModel, Button> context, EventHandler callback)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            var ctx = ControlContext.ContextFrom(context);
            // The button is cast to Control so that Click is attached through the Control event.
            Button button = ctx.Control;
            ((Control)button).Click += callback;
        }

        /// <summary>Create a one way binding between an <c>IEnumerable&lt;T&gt;</c> property of a model and the <c>ListView.DataSource</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TListType">The list item data type.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelList">The result returned from the list expression using the model.</param>
        /// <returns>Returns a <see cref="T:Cognex.Controls.DataBinding.BoundProperty`4" /> on which additional configuration may be performed.</returns>
        public static BoundProperty<TModel, ListView, object, IEnumerable<TListType>> BindDataSource<TModel, TListType>(this ISealedControlContext<TModel, ListView> context, Expression<Func<TModel, IEnumerable<TListType>>> modelList)
            where TModel : class, INotifyPropertyChanged
        {
            // The cast picks the overload that takes a display property and passes null, so
            // DisplayMember is left unchanged.
            return BindDataSource(context, modelList, (Expression<Func<TListType, object>>)null);
        }

        /// <summary>Create a one way binding between an <c>IEnumerable&lt;T&gt;</c> property of a model and the <c>ListView.DataSource</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TListType">The list item data type.</typeparam>
        /// <typeparam name="TDisplayProperty">The return type for the display property function.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelList">The result returned from the list expression using the model.</param>
        /// <param name="displayProperty">The property to retrieve from each item in the list. This property will be used as the <c>DisplayMember</c> for the list view.</param>
        /// <returns>Returns a <see cref="T:Cognex.Controls.DataBinding.BoundProperty`4" /> on which additional configuration may be performed.</returns>
        public static BoundProperty<TModel, ListView, object, IEnumerable<TListType>> BindDataSource<TModel, TListType, TDisplayProperty>(this ISealedControlContext<TModel, ListView> context, Expression<Func<TModel, IEnumerable<TListType>>> modelList, Expression<Func<TListType, TDisplayProperty>> displayProperty)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var ctx = ControlContext.ContextFrom(context);
            // When displayProperty is null, the list view keeps whatever DisplayMember it already
            // had.
            if (displayProperty != null)
            {
                // Only the property name is stored. The control reads it from each item by name,
                // so the expression must be a simple property access.
                ctx.Control.DisplayMember = PropertyHelper.GetPropertyInfo(displayProperty).Name;
            }

            // ListView.DataSource is typed object, which is why the BoundProperty's control-value
            // type is object.
            return ctx.Bind((ListView t) => t.DataSource, modelList);
        }

        /// <summary>Create a two way binding between a property of a model and the <c>DropDownList.SelectedValue</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TValue">The property data type.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelProperty">The result returned from the property expression using the model.</param>
        /// <returns>Returns the context so that additional binding information may be specified.</returns>
        public static ISealedControlContext<TModel, DropDownList> BindSelectedValue<TModel, TValue>(this ISealedControlContext<TModel, DropDownList> context, Expression<Func<TModel, TValue>> modelProperty)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var ctx = ControlContext.ContextFrom(context);
            var binding = ctx.Bind((DropDownList c) => c.SelectedValue, modelProperty);
            // Whatever null selection the binding stands for maps to default(TValue): 0 for int,
            // or null for reference types.
            binding.SetNullValue(default(TValue));
            // Each change of selection is written to the model at once.
            binding.Configure(DataSourceUpdateMode.OnPropertyChanged);
            return context;
        }

        /// <summary>Create a one way binding between an <c>IEnumerable&lt;T&gt;</c> property of a model and the <c>DropDownList.DataSource</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TValueDisplayItem">The item data type. The type must implement <see cref="T:Cognex.Controls.ViewModel.IValueDisplayItem" />.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelList">The result returned from the list expression using the model.</param>
        /// <returns>Returns a <see cref="T:Cognex.Controls.DataBinding.BoundProperty`4" /> on which additional configuration may be performed.</returns>
        public static BoundProperty<TModel, DropDownList, object, IEnumerable<TValueDisplayItem>> BindValueDisplayItems<TModel, TValueDisplayItem>(this ISealedControlContext<TModel, DropDownList> context, Expression<Func<TModel, IEnumerable<TValueDisplayItem>>> modelList)
            where TModel : class, INotifyPropertyChanged
            where TValueDisplayItem : IValueDisplayItem
        {
            // IValueDisplayItem supplies both members: Display becomes DisplayMember and Value
            // becomes ValueMember.
            return context.BindDataSource(modelList, (TValueDisplayItem i) => i.Display, (TValueDisplayItem i) => i.Value);
        }

        /// <summary>Create a one way binding between an <c>IEnumerable&lt;T&gt;</c> property of a model and the <c>DropDownList.DataSource</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TListType">The list item data type.</typeparam>
        /// <typeparam name="TDisplayProperty">The return type for the display property function.</typeparam>
        /// <typeparam name="TValueProperty">The return type for the value property function.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelList">The result returned from the list expression using the model.</param>
        /// <param name="displayProperty">The property to retrieve from each item in the list. This property will be used as the <c>DisplayMember</c> for the combo box.</param>
        /// <param name="valueProperty">The property to retrieve from each item in the list. This property will be used as the <c>ValueMember</c> for the combo box.</param>
        /// <returns>Returns a <see cref="T:Cognex.Controls.DataBinding.BoundProperty`4" /> on which additional configuration may be performed.</returns>
        public static BoundProperty<TModel, DropDownList, object, IEnumerable<TListType>> BindDataSource<TModel, TListType, TDisplayProperty, TValueProperty>(this ISealedControlContext<TModel, DropDownList> context, Expression<Func<TModel, IEnumerable<TListType>>> modelList, Expression<Func<TListType, TDisplayProperty>> displayProperty = null, Expression<Func<TListType, TValueProperty>> valueProperty = null)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var ctx = ControlContext.ContextFrom(context);
            // Either member may be null. A null member leaves the control's existing setting as it
            // is.
            if (displayProperty != null)
            {
                ctx.Control.DisplayMember = PropertyHelper.GetPropertyInfo(displayProperty).Name;
            }

            if (valueProperty != null)
            {
                ctx.Control.ValueMember = PropertyHelper.GetPropertyInfo(valueProperty).Name;
            }

            // The member names are set before the data source is bound, so they are in place when
            // the data source is assigned.
            return ctx.Bind((DropDownList t) => t.DataSource, modelList);
        }

        /// <summary>Attach a callback to a <c>ListView.CurrentItemChanged</c> event in the data context.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TListType">The type for each list item.</typeparam>
        /// <param name="property">The in-progress binding context.</param>
        /// <param name="action">The callback to invoke as the current-item-changed event handler.</param>
        public static void BindCurrentItemChanged<TModel, TListType>(this BoundProperty<TModel, ListView, object, IEnumerable<TListType>> property, Action<TListType> action)
            where TModel : class, INotifyPropertyChanged
        {
            // The handler is never detached, so it stays for as long as the list view lives.
            ListView list = ControlContext.ContextFrom(property).Control;
            list.CurrentItemChanged += delegate(object e, ListViewItemEventArgs d)
            {
                // The cast throws if DataBoundItem is not a TListType. If the event comes with no
                // current item, d.Item is null and the action is not invoked.
                if (d.Item == null)
                {
                    return;
                }

                action((TListType)d.Item.DataBoundItem);
            };
        }

        /// <summary>Sets the property to retrieve from each item in the list and use as the <c>DisplayMember</c> for the list view.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TListType">The type for each list item.</typeparam>
        /// <typeparam name="TProperty">The type for the display member.</typeparam>
        /// <param name="property">The in-progress binding context.</param>
        /// <param name="displayProperty">The display member delegate.</param>
        /// <returns>Returns the <see cref="T:Cognex.Controls.DataBinding.BoundProperty`4" /> with the display member set.</returns>
        public static BoundProperty<TModel, ListView, object, IEnumerable<TListType>> BindDisplayProperty<TModel, TListType, TProperty>(this BoundProperty<TModel, ListView, object, IEnumerable<TListType>> property, Expression<Func<TListType, TProperty>> displayProperty)
            where TModel : class, INotifyPropertyChanged
        {
            // This sets DisplayMember after the binding already exists. It can also be used
            // instead of the displayProperty argument.
            ListView list = ControlContext.ContextFrom(property).Control;
            list.DisplayMember = PropertyHelper.GetPropertyInfo(displayProperty).Name;
            return property;
        }

        /// <summary>Create a one way binding between an <c>IEnumerable&lt;T&gt;</c> property of a model and the <c>GridView.DataSource</c> property of a control.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TGridItemType">The grid item data type.</typeparam>
        /// <param name="context">The in-progress binding context.</param>
        /// <param name="modelList">The result returned from the list expression using the model.</param>
        /// <returns>Returns a <see cref="T:Cognex.Controls.DataBinding.BoundProperty`4" /> on which additional configuration may be performed.</returns>
        public static BoundProperty<TModel, GridView, object, IEnumerable<TGridItemType>> BindDataSource<TModel, TGridItemType>(this ISealedControlContext<TModel, GridView> context, Expression<Func<TModel, IEnumerable<TGridItemType>>> modelList)
            where TModel : class, INotifyPropertyChanged
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var ctx = ControlContext.ContextFrom(context);
            // Grid columns are not configured here. The grid derives them from the data source, or
            // they are set up elsewhere.
            return ctx.Bind((GridView t) => t.DataSource, modelList);
        }

        /// <summary>Attach a callback to a <c>GridView.CurrentRowChanged</c> event in the data context.</summary>
        /// <typeparam name="TModel">The type for the source model.</typeparam>
        /// <typeparam name="TListType">The type for each list item.</typeparam>
        /// <param name="property">The in-progress binding context.</param>
        /// <param name="action">The callback to invoke as the current-row-changed event handler.</param>
        public static void BindCurrentItemChanged<TModel, TListType>(this BoundProperty<TModel, GridView, object, IEnumerable<TListType>> property, Action<TListType> action)
            where TModel : class, INotifyPropertyChanged
        {
            GridView grid = ControlContext.ContextFrom(property).Control;
            // The handler is never detached. Moving to an empty or new row can give a null
            // CurrentRow or DataBoundItem.
            grid.CurrentRowChanged += delegate(object e, CurrentRowChangedEventArgs d)
            {
                // A null CurrentRow skips the action. A DataBoundItem of the wrong type makes
                // the cast throw.
                if (d.CurrentRow == null)
                {
                    return;
                }

                action((TListType)d.CurrentRow.DataBoundItem);
            };
        }

        /// <summary>
        /// Used as both parser and formatter for inverted bool bindings.
        /// </summary>
        private static bool Invert(bool value)
        {
            return !value;
        }
    }
}
