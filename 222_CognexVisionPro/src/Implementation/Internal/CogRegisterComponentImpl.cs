/*
 * Keeps a list of child components registered with one parent and copies the parent's threading
 * and edit-control settings onto them. RegisterComponent copies the delegate queues, the SafeFlag
 * and, when both sides are ICogEditControl, the electric delegate, tool tips and electric
 * indicators at once; later changes reach the children only when the parent calls the matching
 * Push method. UnregisterComponent drops the child and gives it fresh queues, a fresh SafeFlag and
 * a null electric delegate in place of the parent's.
 */
using System;
using System.Collections;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// This class serves as a helper for all Cog components that register other components.
    /// </summary>
    public class CogRegisterComponentImpl
    {
        /// <summary>
        /// Set once by the constructor and never null afterwards.
        /// </summary>
        private ICogMultithreadedComponent mParent = null;
        /// <summary>
        /// CogComponentHelper entries in registration order; registering the same component twice
        /// adds a second entry.
        /// </summary>
        private ArrayList mComponents = new ArrayList();
        /// <summary>
        /// Pairs a component with the two flags fixed at registration: whether
        /// ShowElectricIndicators and EnableDelegateQueuing are passed on to it.
        /// </summary>
        private class CogComponentHelper
        {
            public readonly ICogMultithreadedComponent mComponent;
            public readonly bool mPassElectric;
            public readonly bool mPassEDQing;
            public CogComponentHelper(ICogMultithreadedComponent component, bool passElectric, bool passEDQing)
            {
                mComponent = component;
                mPassElectric = passElectric;
                mPassEDQing = passEDQing;
            }
        }

        /// <summary>
        /// Finds the CogComponentHelper that holds the given ICogMultithreadedComponent.
        /// <param name="component">The reference to the component.</param>
        /// <returns>The helper of the component, or null if not found.</returns>
        /// </summary>
        private CogComponentHelper FindComponentHelper(ICogMultithreadedComponent component)
        {
            // Compares references and returns the first match, so a component registered twice is
            // found by its earliest entry.
            CogComponentHelper component_helper = null;
            for(int counter = 0; counter < mComponents.Count; ++counter)
            {
                CogComponentHelper temp_component_helper = (CogComponentHelper) mComponents[counter];
                if (temp_component_helper.mComponent == component)
                {
                    component_helper = temp_component_helper;
                    break;                    
                }
            }
            return component_helper;
        }

        /// <exclude />
        public CogRegisterComponentImpl(ICogMultithreadedComponent parent)
        {
            // A null parent throws, since every Push method and registration reads the parent's
            // properties.
            if(parent == null)
            {
                throw new ArgumentNullException();
            }
            mParent = parent;
        }

        /// <summary>
        /// Push SubjectInUse to other components.
        /// </summary>
        /// <exclude />
        public void PushSubjectInUseToComponents()
        {
            // SubjectInUse is not copied at registration, so a newly registered component keeps
            // its own value until this is called.
            foreach(CogComponentHelper comp_helper in mComponents)
            {
                comp_helper.mComponent.SubjectInUse = mParent.SubjectInUse;
            }      
        }
        /// <summary>
        /// Pushes EnableDelegateQueuing to registered components.
        /// </summary>
        /// <exclude />
        public void PushEnableDelegateQueuingToComponents()
        {
            // Only components registered with passEDQing receive the value; EnableDelegateQueuing
            // is not copied at registration either.
            foreach(CogComponentHelper comp_helper in mComponents)
            {
                if (comp_helper.mPassEDQing)
                {
                    comp_helper.mComponent.EnableDelegateQueuing = mParent.EnableDelegateQueuing;
                }
            }
        }
        /// <summary>
        /// Pushes DelegateQueue to registered components.
        /// </summary>
        /// <exclude />
        public void PushDelegateQueueToComponents()
        {
            foreach(CogComponentHelper comp_helper in mComponents)
            {
                comp_helper.mComponent.DelegateQueue = mParent.DelegateQueue;
            }                        
        }
        /// <summary>
        /// Pushes LoopSafeDelegateQueue to registered components.
        /// </summary>
        /// <exclude />
        public void PushLoopSafeDelegateQueueToComponents()
        {
            foreach(CogComponentHelper comp_helper in mComponents)
            {
                comp_helper.mComponent.LoopSafeDelegateQueue = mParent.LoopSafeDelegateQueue;
            }
        }
        /// <summary>
        /// Pushes ElectricDelegate to registered components.
        /// </summary>
        /// <exclude />
        public void PushElectricDelegateToComponents()
        {
            // Does nothing unless the parent is an ICogEditControl; children that are not edit
            // controls are skipped.
            ICogEditControl parent_edit_control = mParent as ICogEditControl;
            if (parent_edit_control != null)
            {
                foreach(CogComponentHelper comp_helper in mComponents)
                {
                    ICogEditControl component_edit_control = comp_helper.mComponent as ICogEditControl;
                    if (component_edit_control != null)
                    {
                        component_edit_control.ElectricDelegate = parent_edit_control.ElectricDelegate;
                    }
                }
            }
        }
        /// <summary>
        /// Pushes SafeFlag to registered components.
        /// </summary>
        /// <exclude />
        public void PushSafeFlagToComponents()
        {
            foreach(CogComponentHelper comp_helper in mComponents)
            {
                comp_helper.mComponent.SafeFlag = mParent.SafeFlag;
            }

        }
        ///<summary>Pushes ShowToolTips to registered components.</summary>
        /// <exclude />
        public void PushShowToolTipsToComponents()
        {
            ICogEditControl parent_edit_control = mParent as ICogEditControl;
            if (parent_edit_control != null)
            {
                foreach(CogComponentHelper comp_helper in mComponents)
                {
                    ICogEditControl component_edit_control = comp_helper.mComponent as ICogEditControl;
                    if (component_edit_control != null)
                    {
                        component_edit_control.ShowToolTips = parent_edit_control.ShowToolTips;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes ShowElectricIndicators to registered components.
        /// </summary>
        /// <exclude />
        public void PushShowElectricIndicatorsToComponents()
        {
            // Needs both the parent and the child to be edit controls, and the child to have been
            // registered with passElectric.
            ICogEditControl parent_edit_control = mParent as ICogEditControl;
            if (parent_edit_control != null)
            {
                foreach(CogComponentHelper comp_helper in mComponents)
                {
                    if (comp_helper.mPassElectric)
                    {
                        ICogEditControl component_edit_control = comp_helper.mComponent as ICogEditControl;
                        if (component_edit_control != null)
                        {
                            component_edit_control.ShowElectricIndicators = parent_edit_control.ShowElectricIndicators;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RegisterComponent with default passElectric = if component is ICogEditControl, true, otherwise false
        /// </summary>
        /// <exclude />
        public void RegisterComponent(ICogMultithreadedComponent component)
        {
            // Example: an edit control is registered with passElectric true and a plain
            // multithreaded component with false; passEDQing is true for both.
            RegisterComponent(component, component is ICogEditControl, true);
        }

        /// <exclude />
        public void RegisterComponent(ICogMultithreadedComponent component, bool passElectric, bool passEDQing)
        {
            mComponents.Add(new CogComponentHelper(component, passElectric, passEDQing));
            // The child receives the parent's current delegate queues and SafeFlag at once;
            // EnableDelegateQueuing and SubjectInUse wait for their Push methods.
            component.DelegateQueue = mParent.DelegateQueue;
            component.LoopSafeDelegateQueue = mParent.LoopSafeDelegateQueue;
            component.SafeFlag = mParent.SafeFlag;

            // Push ICogEditControl properties
            if (component is ICogEditControl && mParent is ICogEditControl)
            {
                ICogEditControl iCogEditComponent = (ICogEditControl)component;
                ICogEditControl iCogEditParent = (ICogEditControl)mParent;
                iCogEditComponent.ElectricDelegate = iCogEditParent.ElectricDelegate;
                iCogEditComponent.ShowToolTips = iCogEditParent.ShowToolTips;
                // ShowElectricIndicators follows the passElectric flag, the same rule
                // PushShowElectricIndicatorsToComponents applies.
                if (passElectric)
                {
                    iCogEditComponent.ShowElectricIndicators = iCogEditParent.ShowElectricIndicators;
                }
            }
        }
        /// <exclude />
        public void UnregisterComponent(ICogMultithreadedComponent component)
        {
            // A component that was never registered yields a null helper, which ArrayList.Remove
            // ignores, yet the resets below still run; a component registered twice loses only its
            // first entry.
            mComponents.Remove(this.FindComponentHelper(component));
            // New empty queues, a new CogInUseFlag and a null electric delegate take the place of
            // the values the parent handed over.
            component.DelegateQueue = new Queue();
            component.LoopSafeDelegateQueue = new Queue();
            if (component is ICogEditControl)
            {
                ((ICogEditControl)component).ElectricDelegate = null;
            }
            component.SafeFlag = new CogInUseFlag();
        }
    }
}
