/*
 * Edits component names with a NameEntry control backed by a new NameEntryViewModel on each
 * Attach. The options fill the view model in order: parent path, short name, then a flag. Only
 * when exactly three options are given and the flag converts to true is the resulting full name
 * looked up in the register, and an existing entry's handle is passed to the view model. The view
 * model is assigned to the control only after all options are applied.
 */
using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Controls.Internal;
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("name")]
    internal class NameEditor : TypeEditor<NameEntry>
    {
        private readonly IRegister register;

        /// <inheritdoc />
        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            var viewModel = new NameEntryViewModel();
            if(options != null)
            {
                if(options.Length >= 1)
                {
                    // Any option object is accepted through ToString.
                    viewModel.ParentPath = options[0].ToString();
                    
                    if(options.Length >= 2)
                    {
                        viewModel.ShortName = options[1].ToString();
                        
                        if(options.Length == 3)
                        {
                            if(Convert.ToBoolean(options[2]))
                            {
                                if(register.Exists(viewModel.FullName))
                                {
                                    viewModel.SetModel(register.GetHandle(viewModel.FullName));
                                }
                            }
                        }
                    }
                }
            }

            Editor.ViewModel = viewModel;
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = NameEntry.ComponentNameProperty;
        }
    }
}
