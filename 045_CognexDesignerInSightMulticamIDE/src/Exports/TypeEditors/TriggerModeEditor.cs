/*
 * Supplies the combo-box editor for trigger-mode properties. It lists three fixed modes, then the
 * name of every event from a precision I/O event provider when exactly one such provider is
 * registered. The constructor subscribes to register add and remove notifications and resolves the
 * provider at once. Each notification resolves it again, and the property setter rebuilds the list
 * only when the provider changes. Attach rebuilds the list after the base attach, and Dispose
 * removes both subscriptions.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.IDE.TypeEditors;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Windows.Controls;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    [ExportTypeEditor("TriggerMode")]
    internal class TriggerModeEditor : ComboBoxEditor, IDisposable
    {
        IPrecisionIOEventProvider precisionIOEventProvider;

        public TriggerModeEditor()
        {
            ((IRegister)Host.Register).ComponentAdded += Register_ComponentAdded;
            Host.Register.ComponentRemoved += Register_ComponentRemoved;
            UpdateIOProvider();
        }

        void IDisposable.Dispose()
        {
            ((IRegister)Host.Register).ComponentAdded -= Register_ComponentAdded;
            Host.Register.ComponentRemoved -= Register_ComponentRemoved;
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            UpdateComboBox();
        }

        void Register_ComponentAdded(object sender, ComponentEventArgs e)
        {
            UpdateIOProvider();
        }

        void Register_ComponentRemoved(object sender, ComponentEventArgs e)
        {
            UpdateIOProvider();
        }

        void UpdateIOProvider()
        {
            var providers = Host.Register.FindComponents(typeof(IPrecisionIOEventProvider));
            // Zero or several providers both give null, so an ambiguous register shows no I/O
            // events; the as cast also gives null if the single match is not an
            // IPrecisionIOEventProvider.
            var precisionIOEventProvider = (providers.Length != 1) ? null : providers[0] as IPrecisionIOEventProvider;
            // The value goes through the property rather than the field because the setter
            // refreshes the combo box.
            IPrecisionIOEventProvider = precisionIOEventProvider;
        }

        IPrecisionIOEventProvider IPrecisionIOEventProvider
        {
            get
            {
                return precisionIOEventProvider;
            }
            set
            {
                // The reference comparison skips rebuilding when an unrelated component is added
                // or removed.
                if (precisionIOEventProvider == value)
                    return;

                precisionIOEventProvider = value;

                UpdateComboBox();
            }
        }

        void UpdateComboBox()
        {
            var items = new List<string>();
            items.Add("None");
            // This is the same literal the acquire-block searcher compares device trigger modes
            // against.
            items.Add("External: Software Trigger");
            items.Add("External: Hardware Trigger");
            if (IPrecisionIOEventProvider != null)
            {
                foreach (var input in IPrecisionIOEventProvider.EventCollection)
                    items.Add(input.Name);
            }
            Editor.ItemsSource = items;
        }
    }
}
