/*
 * Registers template kinds for sequence types when the IDE starts: IBlock and SequenceLink both
 * map to the Block template type, while Task maps to the Task template type.
 */
using System.Windows;
using System.Windows.Automation;

using Cognex.Diagnostics.Logging;

using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Configuration;
using Cognex.Designer.IDE.Configuration.UI.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.Interfaces;
using Cognex.Designer.Implementation.Providers;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.Sequences.IDE.Internal
{
	/// <summary>
	/// Handles the registration of sequences IDE extensions.
	/// </summary>
	internal class Initialization : IInitialization
	{
		public bool Initialize()
		{
            TemplateRegister.RegisterTemplateType(typeof(IBlock), TemplateType.Block);
            TemplateRegister.RegisterTemplateType(typeof(SequenceLink), TemplateType.Block);
            TemplateRegister.RegisterTemplateType(typeof(Task), TemplateType.Task);

			// Always reports success; nothing in the registration is checked.
			return true;
		}
	}
}
