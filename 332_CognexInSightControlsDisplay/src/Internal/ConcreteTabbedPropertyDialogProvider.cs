/*
 * Redirects type description requests for TabbedPropertyDialog to ConcreteTabbedPropertyDialog and
 * passes everything else to the provider that was registered for TabbedPropertyDialog when this
 * one is constructed.
 */
using System;
using System.ComponentModel;

namespace Cognex.InSight.Controls.Display.Internal {
    internal class ConcreteTabbedPropertyDialogProvider : TypeDescriptionProvider {
        public ConcreteTabbedPropertyDialogProvider()
            : base(TypeDescriptor.GetProvider(typeof(TabbedPropertyDialog))) {
        }

        /// <summary>
        /// Only an exact type match is swapped, so subclasses of TabbedPropertyDialog pass through
        /// unchanged.
        /// </summary>
        public override Type GetReflectionType(Type objectType, Object instance) {
            if (objectType == typeof(TabbedPropertyDialog)) {
                return typeof(ConcreteTabbedPropertyDialog);
            }
            return base.GetReflectionType(objectType, instance);
        }

        public override object CreateInstance(System.IServiceProvider provider,
                                            Type objectType,
                                            Type[] argTypes,
                                            object[] args) {
            // The concrete type is substituted before the base provider creates the instance, so
            // the given args must fit a ConcreteTabbedPropertyDialog constructor.
            if (objectType == typeof(TabbedPropertyDialog)) {
                objectType = typeof(ConcreteTabbedPropertyDialog);
            }
            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
