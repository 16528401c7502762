/*
 * Edits a component name through a NameEntry control, backed by a new NameEntryViewModel on each
 * Attach. Options give the parent path, the short name and a flag, in that order. If the flag is
 * true, the injected register is asked whether the combined full name exists. If it does, that
 * element's handle becomes the view model's model.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Composition;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.IDE.Controls.Internal;

    [ExportTypeEditor("name")]
    internal class NameEditor : TypeEditor<NameEntry>
    {
        private readonly IRegister elementRegister;

        [ImportingConstructor]
        public NameEditor(IRegister register)
        {
            this.elementRegister = register;
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            var viewModel = new NameEntryViewModel();

            if (options != null)
            {
                if (options.Length >= 1)
                {
                    viewModel.ParentPath = options[0].ToString();
                }

                if (options.Length >= 2)
                {
                    viewModel.ShortName = options[1].ToString();
                }

                // The flag is read only when exactly three options are given, so a longer array
                // skips the lookup.
                if (options.Length == 3 && Convert.ToBoolean(options[2]))
                {
                    if (this.elementRegister.Exists(viewModel.FullName))
                    {
                        viewModel.SetModel(this.elementRegister.GetHandle(viewModel.FullName));
                    }
                }
            }

            this.Editor.ViewModel = viewModel;
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = NameEntry.ComponentNameProperty;
        }
    }
}
