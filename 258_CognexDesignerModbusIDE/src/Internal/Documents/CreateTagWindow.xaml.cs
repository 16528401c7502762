/*
 * Dialog window that builds a CreateTagWindowViewModel from the given name and type, binds it as
 * its DataContext, and exposes that same instance through Settings.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.Modbus.IDE.Internal.ViewModels;

namespace Cognex.Designer.Modbus.IDE.Internal.Documents
{
    /// <summary>
    /// Interaction logic for CreateTagWindow.xaml
    /// </summary>
    public partial class CreateTagWindow : Window
    {
        private readonly CreateTagWindowViewModel settings;

        public CreateTagWindow(string name, Type type)
        {
            InitializeComponent();
            
            // The view model is filled in before it becomes the DataContext, so bindings first see
            // the given name and type.
            var vm = new CreateTagWindowViewModel();
            vm.TagName = name;
            vm.Type = type;

            settings = vm;
            this.DataContext = settings;
        }

        public CreateTagWindowViewModel Settings
        {
            get { return settings; }
        }
    }
}
