using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.HMI.IDE.Actions.FindReplace;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE
{
	/// <summary>
	/// Interaction logic for ReplaceTags.xaml
	/// </summary>
	public partial class ReplaceTags : System.Windows.Window
	{
		private bool _handlersAttached;
		private IElement[] _selectedNodes;
		private LocatedReference[] _nodeReferences;
		/// <summary>
		/// Keys compare case-insensitively, so references that differ only in letter case share one
		/// row and one list.
		/// </summary>
		private Dictionary<string, List<LocatedReference>> _nodeReferenceDictionary = new Dictionary<string, List<LocatedReference>>(StringComparer.InvariantCultureIgnoreCase);

		public ReplaceTags()
		{
			InitializeComponent();
			AttachHandlers();
		}

		private void AttachHandlers()
		{
			// This guard keeps the handlers from being attached twice, which would make each click
			// run its handler twice.
			if (_handlersAttached)
			{
				return;
			}
			_handlersAttached = true;
			this.Loaded += new RoutedEventHandler(Window_Loaded);
			AcceptButton.Click += AcceptButton_Click;
			ReplaceButton.Click += ReplaceButton_Click;
		}

		/// <summary>
		/// Accepts and updates all tags if it is possible
		/// </summary>
		private void AcceptButton_Click(object sender, RoutedEventArgs e)
		{
            // Setting DialogResult closes the window. Replacements have already been applied while
            // the dialog was open, so OK neither applies nor undoes anything.
            this.DialogResult = true;
		}

		/// <summary>
		/// Executes a search-and-replace 
		/// </summary>
		private void ReplaceButton_Click(object sender, RoutedEventArgs e)
		{
			lblMessage.Content = "";
			// The list comes from the last ReIndex, so it reflects the current tag text, not the
			// text at open time.
			if (_nodeReferences == null || _nodeReferences.Length == 0)
			{
				lblMessage.Content = "No Tags found to replace";
				return;
			}

			// text to replace must be set
			if (txtNew.Text.Length == 0 || txtOriginal.Text.Length == 0)
			{
				lblMessage.Content = "Text to replace must be set";
				return;
			}

			// there are valid replacements to perform, or the user accepts the warning
			var errorMessage = false;
			if (FindReplaceTool.IsReplaceValid(_nodeReferences, txtOriginal.Text, txtNew.Text, LocatedReferenceType.All, ref errorMessage)
				|| (errorMessage && MessageBox.Show("The replacement raised warnings. Do you want to continue?", "Replace Tags", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes))
			{
				// perform replacements
				var instancesReplaced = 0;
				// This runs only when the check passes, or when it reports warnings and the user
				// answers Yes.
				FindReplaceTool.Replace(_nodeReferences, txtOriginal.Text, txtNew.Text, true, ref instancesReplaced);
				lblMessage.Content = string.Format("{0} Tags replaced", instancesReplaced);
				// Replacing changes the tag text, so the references found earlier are stale and
				// must be collected again.
				ReIndex();
			}
			// there is a syntax error in the replacement
			else if (!errorMessage)
			{
				// This branch is reached only when the check fails and the error value is false.
				MessageBox.Show("Invalid tag name or unmatched brackets.");
			}
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			ReIndex();
		}

		/// <summary>
		/// Updates the enumeration of references that contain old references
		/// </summary>
		private void ReIndex()
		{
			// get all top level references
			var selectedNodeReferences = new List<LocatedReference>();
			// SelectedElements must be assigned before the window loads, because a foreach over a
			// null array throws here.
			foreach (var node in _selectedNodes)
			{
				selectedNodeReferences.AddRange(FindReplaceTool.FindTags(node));
			}
			_nodeReferences = selectedNodeReferences.ToArray();

			// clear references
			_nodeReferenceDictionary.Clear();

			// build enumeration of references
			foreach (var reference in _nodeReferences)
			{
				// if the reference already exists, create a new entry or add to existing list
				if (_nodeReferenceDictionary.ContainsKey(reference.Reference))
				{
					_nodeReferenceDictionary[reference.Reference.ToUpperInvariant()].Add(reference);
				}
				else
				{
					var newList = new List<LocatedReference>();
					newList.Add(reference);
					_nodeReferenceDictionary.Add(reference.Reference, newList);
				}
			}

			// add controls
			stckItems.Children.Clear();
			foreach (var element in _nodeReferenceDictionary)
			{
				var r = new Cognex.Designer.HMI.IDE.SingleTagReplacer();
				// Every rebuild creates new replacer rows. The old ones leave along with the
				// cleared children.
				r.SingleReferenceReplaced += replacer_OnReplace;
				r.Reference = element.Key;
				r.LocatedReferences = element.Value.ToArray();
				// A NaN width means automatic sizing, so each row stretches to the width of the
				// stack panel.
				r.Width = Double.NaN;
				stckItems.Children.Add(r);
			}
		}

		/// <summary>
		/// Triggers when an individual tag has been replaced.  Shows the count and rebuilds the list of references.
		/// </summary>
		private void replacer_OnReplace(object sender, SingleTagReplacer.SingleReplacementEventArgs e)
		{
			// The count covers only the single tag that this row replaced.
			lblMessage.Content = string.Format("{0} Tags replaced", e.InstancesReplaced);

			// get all top level references
			ReIndex();
		}

		/// <summary>
		/// Sets the currently-selected objects for modification
		/// </summary>
		public IElement[] SelectedElements
		{
			get { return _selectedNodes; }
			set { _selectedNodes = value; }
		}
	}

    /// <summary>
    /// Pack URIs of the image resources.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal sealed class Images
    {
        /// <summary>
        /// Looks up a pack://... resource formatted path.
        /// </summary>
        public const string Cut = "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Resources/CutHS.png";

        /// <summary>
        /// Each constant is a pack URI to a resource compiled into the named assembly.
        /// </summary>
        public const string Copy = "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Resources/CopyHS.png";

        public const string Pages = "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Resources/pages.png";

        public const string Paste = "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Resources/PasteHS.png";

        public const string Rename = "pack://application:,,,/Cognex.Designer.IDE;component/Images/Rename.png";

        public const string Delete = "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Resources/DeleteHS.png";

        public const string Lock = "pack://application:,,,/Cognex.Designer.HMI.IDE;component/Resources/Lock.png";

        public Images()
        {
        }
    }
}
