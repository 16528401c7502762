using System;
using System.ComponentModel;
using System.Collections;

using Cognex.VisionProUI.Implementation.Internal;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Used to help components require multi-threaded capabilities.
	/// </summary>
	public class RegisterComponentImpl
	{
    /// <summary>
    /// Initializes this object.
    /// </summary>
    /// <param name="parent">The parent component.</param>
    /// <exception cref="ArgumentNullException">Passed a
    /// Null reference.</exception>
    public RegisterComponentImpl(IMultiThreadedComponent parent)
    {
      // Every Push method reads its values from the parent, so a parent must exist from
      // construction on.
      if (parent == null) {
        throw new ArgumentNullException();
      }
      _mParent = parent;
    }

    /// <summary>
    /// Call this when the parent component's DelegateQueue property
    /// changes to push the queue into the registered components.
    /// </summary>
    public void PushDelegateQueueToComponents()
    {
      // All registered components get the queue, whatever flags they were registered with.
      foreach (ComponentHelper component in _mComponents) {
        component.MComponent.DelegateQueue = _mParent.DelegateQueue;
      }
    }

    /// <summary>
    /// Call this when the parent component's electric delegate
    /// property changes to push the delegate into the registered
    /// composite edit components.
    /// </summary>
    public void PushElectricDelegateToComponents()
    {
      // This push needs both parent and child to be edit controls. It ignores MPassElectric; only
      // the indicator push checks that flag.
      IEditControl parentEdCtrl = _mParent as IEditControl;
      if (parentEdCtrl != null) {
        foreach (ComponentHelper ch in _mComponents) {
          IEditControl component = ch.MComponent as IEditControl;
          if (component != null) {
            component.ElectricDelegate = parentEdCtrl.ElectricDelegate;
          }
        }
      }
    }

    /// <summary>
    /// Call this when the delegate queuing property changes to push
    /// it into the registered components.
    /// </summary>
    public void PushEnableDelegateQueuingToComponents()
    {
      foreach (ComponentHelper ch in _mComponents) {
        // Only components registered with passEdQing get this flag. Registration does not copy it,
        // so a child first receives it on the next change.
        if (ch.MPassEdQing) {
          ch.MComponent.EnableDelegateQueuing = _mParent.EnableDelegateQueuing;
        }
      }
    }

    /// <summary>
    /// Call this when the parent component's LoopSafeDelegateQueue
    /// property changes to push the queue into the registered
    /// components.
    /// </summary>
    public void PushLoopSafeDelegateQueueToComponents()
    {
      foreach (ComponentHelper component in _mComponents) {
        component.MComponent.LoopSafeDelegateQueue =
          _mParent.LoopSafeDelegateQueue;
      }
    }

    /// <summary>
    /// Call this when the safe flag property changes to push that flag
    /// into the registered components.
    /// </summary>
    public void PushSafeFlagToComponents()
    {
      foreach (ComponentHelper component in _mComponents) {
        component.MComponent.SafeFlag = _mParent.SafeFlag;
      }
    }

    /// <summary>
    /// Call this when the parent component's electric indicator
    /// property changes to push the delegate into the registered
    /// composite edit components.
    /// </summary>
    public void PushShowElectricIndicatorsToComponents()
    {
      IEditControl parentEdCtrl = _mParent as IEditControl;
      if (parentEdCtrl != null) {
        foreach (ComponentHelper ch in _mComponents) {
          // Only children registered with passElectric follow the parent's indicator setting.
          if (ch.MPassElectric) {
            IEditControl component = ch.MComponent as IEditControl;
            if (component != null) {
              component.ShowElectricIndicators =
                parentEdCtrl.ShowElectricIndicators;
            }
          }
        }
      }
    }

    /// <summary>
    /// Call this when the parent component's tool tips property changes
    /// to push the property value into the registered composite edit
    /// components.
    /// </summary>
    public void PushShowToolTipsToComponents()
    {
      IEditControl parentEdCtrl = _mParent as IEditControl;
      if (parentEdCtrl != null) {
        foreach (ComponentHelper ch in _mComponents) {
          IEditControl component = ch.MComponent as IEditControl;
          if (component != null) {
            component.ShowToolTips = parentEdCtrl.ShowToolTips;
          }
        }
      }
    }

    /// <summary>
    /// Call this when the subject in use property changes to push that
    /// property into the registered components.
    /// </summary>
    public void PushSubjectInUseToComponents()
    {
      foreach (ComponentHelper component in _mComponents) {
        component.MComponent.SubjectInUse = _mParent.SubjectInUse;
      }
    }

    /// <summary>
    /// Searches for the <see cref="ComponentHelper"/> object for the
    /// passed component.
    /// </summary>
    /// <param name="component">The component for which to search.</param>
    /// <returns>The corresponding <see cref="ComponentHelper"/> object or
    /// null if not found.</returns>
    private ComponentHelper FindComponentHelper(IMultiThreadedComponent
                                                component)
    {
      // Matches by reference and returns the first helper found. Returns null when the component
      // was never registered.
      ComponentHelper foundCh = null;
      foreach (ComponentHelper ch in _mComponents) {
        if (ch.MComponent == component) {
          foundCh = ch;
          break;
        }
      }
      return foundCh;
    }

    /// <summary>
    /// Registers the passed component.
    /// </summary>
    /// <param name="component">The component to register.</param>
    /// <remarks>
    /// Component's electric delegate will only be set if
    /// component is an object of type <see cref="IEditControl"/>.
    /// </remarks>
    public void RegisterComponent(IMultiThreadedComponent component)
    {
      // Only edit controls get the indicator setting. Queuing is always passed on.
      RegisterComponent(component, component is IEditControl, true);
    }

    /// <summary>
    /// Registers the passed component.
    /// </summary>
    /// <param name="component">The component to register.</param>
    /// <param name="passElectric">Whether to pass the electric
    /// delegate property to this component, if it is an edit control.</param>
    /// <param name="passEdQing">Whether to pass the edit queuing
    /// property to this component.</param>
    /// <remarks>
    /// Component's electric delegate will only be set if
    /// component is an object of type <see cref="IEditControl"/>.
    /// </remarks>
    public void RegisterComponent(IMultiThreadedComponent component,
      bool passElectric, bool passEdQing)
    {
      // Nothing stops a component from being registered twice. Each push then reaches it twice,
      // and one unregister removes only the first helper.
      _mComponents.Add(new ComponentHelper(component, passElectric,
                                           passEdQing));
      // Copy the parent's current values now, so the child is in step before the next push.
      component.DelegateQueue = _mParent.DelegateQueue;
      component.LoopSafeDelegateQueue = _mParent.LoopSafeDelegateQueue;
      component.SafeFlag = _mParent.SafeFlag;
      // Tool tips and the electric delegate are copied to every edit-control child. Indicators are
      // copied only when passElectric is set.
      if (component is IEditControl && _mParent is IEditControl) {
        IEditControl childCtrl = (IEditControl)component;
        IEditControl parentCtrl = (IEditControl)_mParent;
        childCtrl.ElectricDelegate = parentCtrl.ElectricDelegate;
        childCtrl.ShowToolTips = parentCtrl.ShowToolTips;
        if (passElectric) {
          childCtrl.ShowElectricIndicators = parentCtrl.
                                             ShowElectricIndicators;
        }
      }
    }

    /// <summary>
    /// Removes the passed component's dependence on its parent.
    /// </summary>
    /// <param name="component">The component to unregister.</param>
    public void UnregisterComponent(IMultiThreadedComponent component)
    {
      // For a component that was never registered, the helper is null and ArrayList.Remove finds
      // nothing to remove. The component is still reset below.
      _mComponents.Remove(FindComponentHelper(component));
      // Fresh queues and a new flag cut the child off from the objects it shared with the parent.
      // Tool tips and indicator settings keep their last values.
      component.DelegateQueue = new Queue();
      component.LoopSafeDelegateQueue = new Queue();
      if (component is IEditControl) {
        ((IEditControl)component).ElectricDelegate = null;
      }
      component.SafeFlag = new InUseFlag();
    }

    /// <summary>
    /// A small wrapper of a <see cref="IMultiThreadedComponent"/>
    /// component and its registration flags.
    /// </summary>
    private class ComponentHelper
    {
      /// <summary>
      /// Constructs a ComponentHelper object.
      /// </summary>
      /// <param name="component">The component to track.</param>
      /// <param name="passElectric">Whether to pass the electric delegate
      /// it too the component.</param>
      /// <param name="passEdQing">Whether to pass the edit queuing property
      /// to this component.</param>
      public ComponentHelper(IMultiThreadedComponent component,
                             bool passElectric, bool passEdQing)
      {
        MComponent = component;
        MPassElectric = passElectric;
        MPassEdQing = passEdQing;
      }

      /// <summary>
      /// The component.
      /// </summary>
      public readonly IMultiThreadedComponent MComponent;

      /// <summary>
      /// Whether to pass the DelegateQueuing property to this component.
      /// </summary>
      public readonly bool MPassEdQing;

      /// <summary>
      /// Whether to pass the electric delegate to this component.
      /// </summary>
      public readonly bool MPassElectric;
    }

    /// <summary>The parent component.</summary>
    private IMultiThreadedComponent _mParent;

    /// <summary>The components.</summary>
    private ArrayList _mComponents = new ArrayList();
  }
}
