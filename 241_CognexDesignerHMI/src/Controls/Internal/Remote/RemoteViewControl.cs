using System.AddIn.Pipeline;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Markup;
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Properties;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
    using Resources = Cognex.Designer.HMI.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Remote View allows to display content of different view created in separate process context
    /// </summary>
    [TypeName("RemoteView"), DisplayName(typeof(Resources), "MultiProcessViewer")]
    [Published("RemoteView")]
    [Category("Controls")]
    public partial class RemoteViewControl : Element, INotifyProjectComponent, IComponentConnector
    {
        public RemoteViewControl()
        {
            InitializeComponent();

            Background = System.Windows.Media.Brushes.Gray;
            remoteView.Visibility = Visibility.Hidden;
        }

        [Category("Common"), DisplayName("Remote Path"), Editable(EditableMode.Editable)]
        public string RemotePath
        {
            get => remoteView.RemotePath;
            set => remoteView.RemotePath = value;
        }

        /// <summary>
        /// Notifies when control is added to the project. 
        /// </summary>
        public void Added()
        {
        }

        /// <summary>
        /// Notifies when control is getting to be added to the project.
        /// </summary>
        public void Adding()
        {
        }

        /// <summary>
        /// Notifies when control is removed from the project.
        /// </summary>
        public void Removed()
        {
            remoteView.RemotePath = string.Empty;
        }

        /// <summary>
        /// Notifies when control is getting to be removed from the project.
        /// </summary>
        public void Removing()
        {
        }

        protected override void InternalDisable(bool designMode)
        {
            base.InternalDisable(designMode);
            remoteView.Visibility = Visibility.Hidden;
        }

        protected override void InternalEnable(bool designMode)
        {
            base.InternalEnable(designMode);
            remoteView.Visibility = Visibility.Visible;
        }
    }
}
