/*
 * Provides a WPF text box that shows and edits the short name of an IApplicationComponent and
 * commits renames through the application register. The Component property (set directly or
 * through the Component dependency property callback) copies the handle's ShortName into Text and,
 * once the control is loaded, listens to the handle's PropertyChanged to keep Text in sync. Focus
 * and typing move EditingState between Editing and EditingWithError based on
 * ObjectRegister.IsRenameValid. Return or losing focus commits a valid name, while Escape or an
 * invalid name on focus loss restores the current ShortName. Loaded and Unloaded attach and detach
 * the handle subscription.
 */
using System;
using System.Composition;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.ServiceLocator;
using System.Composition.Hosting;
using Cognex.Designer.Implementation;
using DragEventArgs = System.Windows.DragEventArgs;
using DragDropEffects = System.Windows.DragDropEffects;
using IDataObject = System.Windows.IDataObject;
using FrameworkElement = System.Windows.FrameworkElement;
using Application = System.Windows.Application;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{    
    public class ComponentNameBox : TextBox
    {
    /// <summary>
    /// This DependencyProperty enables an editable name box that changes the name of an IApplicationComponent
    /// </summary>
    private static readonly DependencyProperty ComponentProperty;

    /// <summary>
    /// This DependencyProperty indicate an editing sate of the component
    /// </summary>
    private static readonly DependencyProperty EditingStateProperty;

    /// <summary>
    /// Currently edited component
    /// </summary>
    private IApplicationComponent m_Component;

    /// <summary>
    /// Register of applications
    /// </summary>
    private readonly IRegister m_Register;

    /// <summary>
    /// Prepared rename method
    /// </summary>
    private readonly Action<IApplicationComponent, string> m_RenameAction;

    /// <summary>
    /// Mode provider
    /// </summary>
    private readonly IDevEnvModeProvider m_DevModeProvider;

    static ComponentNameBox()
    {
        ComponentProperty = DependencyProperty.Register("Component", typeof(IApplicationComponent),
            typeof(ComponentNameBox), new PropertyMetadata(null, ComponentPropertyChanged));

        EditingStateProperty =
            DependencyProperty.Register("EditingState", typeof(EditingStates), typeof(ComponentNameBox));
    }

    public ComponentNameBox()
    {
        m_Register = Locator.Current.GetInstance<IRegister>();
        // Renames go through this delegate, and both commit paths (Return and focus loss) call it.
        m_RenameAction = OnRenameComponent;
        m_DevModeProvider = Locator.Current.GetInstance<IDevEnvModeProvider>();

        KeyDown += OnKeyDown;
        GotKeyboardFocus += OnGotKeyboardFocus;
        MouseLeftButtonUp += ComponentNameBox_MouseLeftButtonUp;
        LostFocus += OnLostFocus;
        GotFocus += ComponentNameBox_GotFocus;
        TextChanged += ComponentNameBox_TextChanged;
        Loaded += ComponentNameBox_Loaded;
        Unloaded += ComponentNameBox_Unloaded;
    }

    /// <summary>
    /// Write-only switch that finds the nearest IBlockView ancestor and, if it also implements
    /// IInternalBlockMouseHandler, passes the value to it; with no such ancestor the call does
    /// nothing, including no Focus.
    /// </summary>
    public bool InternalMouseHandlerEnabled
    {
        set
        {
            //Set property - mouse handling by itself in BlockView
            var blockHandler = this.FindAncestor<IBlockView>() as IInternalBlockMouseHandler;
            if (blockHandler != null)
            {
                blockHandler.InternalMouseHandlerEnabled = value;

                // Only enabling takes focus, which in turn raises the focus handlers that set
                // EditingState to Editing.
                if (value)
                {
                    Focus();
                }
            }
        }
    }

    public IApplicationComponent Component
    {
        get { return m_Component; }
        set
        {
            // Detaching from the previous handle first keeps a replaced component from still
            // pushing its name changes into this box.
            if (m_Component?.Handle != null)
            {
                m_Component.Handle.PropertyChanged -= Handle_PropertyChanged;
            }

            m_Component = value;

            if (m_Component != null)
            {
                Text = m_Component.Handle.ShortName;
                // Before the control is loaded only Text is set; ComponentNameBox_Loaded attaches
                // the handler later, so the subscription exists only while loaded.
                if (IsLoaded)
                {
                    m_Component.Handle.PropertyChanged += Handle_PropertyChanged;
                }
            }
        }
    }
        public enum EditingStates
        {
            NotEditing,
            Editing,
            EditingWithError
        }
        public EditingStates EditingState
        {
            get { return (EditingStates)GetValue(EditingStateProperty); }
            set { SetValue(EditingStateProperty, value); }
        }
        /// <summary>
        /// Forwards binding or SetValue changes of the Component dependency property to the CLR
        /// setter, which does the unsubscribe, text copy and subscribe work.
        /// </summary>
        private static void ComponentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ComponentNameBox)d).Component = (IApplicationComponent)e.NewValue;
    }

        private void ComponentNameBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        //When edit box is hit and it's in Design mode shows cursor and coice to edit name of block 
        // It should be hit only in Design Mode
        if (m_DevModeProvider.Mode == DevEnvMode.Program)
        {
            //For hiting a text edit must be visible visible. This is done in InternalMouseHandlerEnabled property
            InternalMouseHandlerEnabled = true;
        }
    }

    private void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        //When edit box gets keyboard focus.Mainly for Resizable blocks
        EditingState = EditingStates.Editing;
    }

    private void ComponentNameBox_GotFocus(object sender, RoutedEventArgs e)
    {
        EditingState = EditingStates.Editing;
    }

        /// <summary>
        /// A null component counts as invalid, so Return does nothing and losing focus reverts
        /// Text. The error text filled in by IsRenameValid is not used here.
        /// </summary>
        private bool IsNameValid()
    {
        if (m_Component == null)
        {
            return false;
        }

        string error = null;
        return ObjectRegister.IsRenameValid(m_Register, m_Component, Text, ref error);
    }

        /// <summary>
        /// Static and resolves IRegister from the locator on each call instead of using m_Register.
        /// </summary>
        private static void OnRenameComponent(IApplicationComponent component, string newName)
    {
        Locator.Current.GetInstance<IRegister>().ChangeComponentName(component, newName);
    }
        /// <summary>
        /// Mirrors any property change on the handle back into Text, whatever property name the
        /// event carries.
        /// </summary>
        private void Handle_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        Text = m_Component == null ? null : m_Component.Handle?.ShortName;
    }

        private void OnKeyDown(object sender, KeyEventArgs e)
    {
        // With an invalid name Return is ignored: the box keeps focus and stays in its current
        // editing state.
        if (e.Key == Key.Return)
        {
            if (IsNameValid())
            {
                m_RenameAction(m_Component, (string)Text);

                EditingState = EditingStates.NotEditing;
                Keyboard.ClearFocus();
            }
        }

        // Escape discards the typed text by restoring the component's current ShortName and leaves
        // editing without renaming.
        if (e.Key == Key.Escape)
        {
            Text = m_Component?.Handle?.ShortName;
            EditingState = EditingStates.NotEditing;
            Keyboard.ClearFocus();
        }
    }

    private void OnLostFocus(object sender, RoutedEventArgs e)
    {
        // Leaving the box commits a valid name and reverts an invalid one, so Text never keeps a
        // name the register would reject.
        if (IsNameValid())
        {
            m_RenameAction(m_Component, (string)Text);
        }
        else
        {
            Text = m_Component?.Handle?.ShortName;
        }

        EditingState = EditingStates.NotEditing;

        // When the box is TextBox isn't editable (EditingStates.NotEditing) the 
        // mouse handlers could receive catched events (label can't be dragged for example)
        InternalMouseHandlerEnabled = false;
    }

    private void ComponentNameBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        // Only focused changes update the state, so Text set by code (component change, handle
        // updates, reverts) while unfocused leaves EditingState unchanged.
        if (IsFocused)
        {
            EditingState = IsNameValid() ? EditingStates.Editing : EditingStates.EditingWithError;
        }
    }

    private void ComponentNameBox_Loaded(object sender, RoutedEventArgs e)
    {
        if (m_Component?.Handle != null)
        {
            // Removing before adding keeps a handler that was already attached from being attached
            // twice when the control is loaded again.
            m_Component.Handle.PropertyChanged -= Handle_PropertyChanged;
            m_Component.Handle.PropertyChanged += Handle_PropertyChanged;
            Text = m_Component.Handle.ShortName;
        }
    }

    private void ComponentNameBox_Unloaded(object sender, RoutedEventArgs e)
    {
        // Detaching on unload stops handle updates while the control is out of the tree;
        // ComponentNameBox_Loaded attaches it again.
        if (m_Component?.Handle != null)
        {
            m_Component.Handle.PropertyChanged -= Handle_PropertyChanged;
        }
    }

    
}


}
