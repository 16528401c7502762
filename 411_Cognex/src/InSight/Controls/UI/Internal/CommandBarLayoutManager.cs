namespace Cognex.InSight.Controls.UI.Internal
{
	using System;
	using System.Linq;
	using Telerik.WinControls.UI;
	using System.Xml.Linq;

	/// <summary>
	/// Exposes the means by which to serialize and deserialize the visual state of the command tool strip.  Provides
	/// static methods used as a wrapper around the underlying implementation.  The serialized state is expected
	/// to strip down certain aspects such as image index so only the properties pertaining to Visibility go along
	/// for the ride.  This is an added twist to the implementation provided by the telerik product.  It yields a
	/// high level of efficiency.
	/// </summary>
	public static class CommandBarLayoutManager
	{
		/// <summary>
		/// Defines the current version of the serialization output.
		/// </summary>
		private const int    CurrentVersion        = 3;

		private const string ToolBarElementName    = "CommandBarStripElement";
		private const string RootToolBarName       = "RadCommandBarElement";
		private const string RootLayoutName        = "MainCommandBarLayoutManager";
		private const string ToolBarButtonName     = "RadCommandBarBaseItem";

		/// <summary>
		/// Returns a string containing layout information.  This layout information
		/// can be used to restore the order and visibility of controls.
		/// </summary>
		/// <returns>A string containing layout information.</returns>
		public static string GetLayout(RadCommandBar bar)
		{
			return InternalGetLayout(bar, x => true);
		}

		/// <summary>
		/// Gets the layout for one or more strip names exclusively.  After the layout information is obtained,
		/// the component parts regarding the strips not included in the specification will be removed.  Potential
		/// users are already fundamentally aware of the issues concerning not all strips being normally
		/// visible due to the way this implementation handles editor layout loading and saving so the implications
		/// of sculpting the layout content are somewhat mute.
		/// </summary>
		/// <param name="bar">The command bar itself we are trying to collect layout information for.</param>
		/// <param name="stripNames">The names of each strip we wish to extract and serialize.</param>
		/// <returns>The serialized command bar.</returns>
		public static string GetLayoutExclusive(RadCommandBar bar, params string[] stripNames)
		{
			// Strip names match by exact, case-sensitive comparison; an empty list keeps no
			// strips.
			return InternalGetLayout(bar, x => stripNames.Any(name => string.Equals(x, name)));
		}

		/// <summary>
		/// Gets the layout for one or more strip names exclusively.  After the layout information is obtained,
		/// the component parts regarding the strips specified will be removed.  Potential
		/// users are already fundamentally aware of the issues concerning not all strips being normally
		/// visible due to the way this implementation handles editor layout loading and saving so the implications
		/// of sculpting the layout content are somewhat mute.
		/// </summary>
		/// <param name="bar">The command bar itself we are trying to collect layout information for.</param>
		/// <param name="stripNames">The names of each strip we wish to extract and serialize.</param>
		/// <returns>The serialized command bar.</returns>
		public static string GetLayoutExcluding(RadCommandBar bar, params string[] stripNames)
		{
			// An empty list keeps every strip.
			return InternalGetLayout(bar, x => stripNames.All(name => !string.Equals(x, name)));
		}

		/// <summary>
		/// Sculpts and trims layout information to be suitable for saving.  This primarily involves
		/// embedding a revision number and bits for any 'other' encoded details into the layout.
		/// </summary>
		private static string InternalGetLayout(RadCommandBar bar, Func<string, bool> keepInLayout)
		{
			// Requires that the bar produces well-formed XML; Parse throws otherwise.
			XDocument layout = XDocument.Parse(ControlExtensions.GetLayout(bar));

			// Copied to an array because strips are removed from the document inside the loop.
			var toolbars = layout.Descendants(ToolBarElementName).ToArray();
			foreach (var toolbar in toolbars)
			{
				// Remove any unnecessary attributes (this is a fix for more recent telerik updates)
				XAttribute attribute = toolbar.Attribute("Name");
				foreach (var button in toolbar.Elements(ToolBarButtonName))
				{
					XAttribute index = button.Attribute("Index");
					// Index is stripped so only ordering and visibility are saved; a button
					// without Index throws here.
					index.Remove();
				}

				if (!keepInLayout(attribute.Value))
				{
					toolbar.Remove();   // Don't need this content within our store
				}
			}

			XElement mainElement = new XElement(RootLayoutName);
			// Output shape: MainCommandBarLayoutManager holding Rows, then Version 3, then the bar
			// layout root.
			mainElement.SetElementValue("Rows", bar.Rows.Count);
			mainElement.SetElementValue("Version", CurrentVersion);
			mainElement.Add(layout.Root);
			return (new XDocument(mainElement)).ToString();
		}

		/// <summary>
		/// Static call to load out own layout format, made up of an xml payload.
		/// </summary>
		public static bool LoadLayout(string layout, out int rows, out string commandBarLayout)
		{
			// Preset output parameters
			rows = 0;
			commandBarLayout = null;
		
			// Assume failure
			bool result = false;

			try
			{
				// Capture information about the layout via XML, it's a single layer, schemaless implementation until
				// our needs become richer.
				XDocument tlayout = XDocument.Parse(layout);
				// Exactly one root wrapper element is required; none or several throws and yields
				// false.
				XElement telement = tlayout.Descendants(RootLayoutName).Single();

				// Validate that the version is not lower, exact matching is required
				XElement telementversion = telement.Element("Version");
				if (telementversion == null) { return false; }
				var version = (int)telementversion;
				// Any version other than 3, older or newer, is rejected; the exception is caught
				// below and turns into a false result.
				if (version != CurrentVersion)
				{
					// Crash and burn to pass the buck to the upstream handlers
					throw new System.InvalidOperationException("Version is wrong");
				}

				// Tabulate the number of rows present
				var telementrows = telement.Element("Rows");
				if (telementrows == null) { return false; }

				rows = (int)telementrows;
				// A missing bar layout element throws a null reference that is also caught, so
				// outputs may already hold the row count when false is returned.
				commandBarLayout = telement.Element(RootToolBarName).ToString();
				result = true;
			}
			catch (Exception)
			{
				// Every failure, including malformed XML and bad numbers, reports false rather
				// than throwing to the caller.
				result = false;
			}
			return result;
		}
	}
}
