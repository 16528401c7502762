/*
 * Toolbox panel whose Browser control follows the active subject. On each subject change,
 * Browser.Zone is set to the subject's handle zone, or cleared when the subject is not an
 * IApplicationComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.ServiceLocator;
using System.Security;
using Cognex.Designer.Utils;
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.IDE.Controls.Common;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.Documents;

namespace Toolbox
{
    /// <summary>
    /// Interaction logic for ToolboxEditor.xaml
    /// </summary>
    internal partial class ToolboxEditor : EditorContent
    {
        public ToolboxEditor(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            InitializeComponent();
        }

        protected override void OnSubjectChanged()
        {
            var app = ActiveSubject as IApplicationComponent;
            if (app != null)
                Browser.Zone = app.Handle.Zone;
            else
                Browser.Zone = null;

            // Runs after the zone update, so the base subject-change handling sees Browser already
            // set for the new subject.
            base.OnSubjectChanged();
        }
    }
}
