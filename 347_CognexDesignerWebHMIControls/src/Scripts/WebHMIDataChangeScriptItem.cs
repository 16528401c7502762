namespace Cognex.Designer.WebHMI.Controls.Scripts
{
	using Core;
	using Core.Tags;
	using Scripting.Internal.Model;

	/// <summary>
	/// Script item that belongs to the WebDataChangeScripts collection.
	/// </summary>
	[TypeName(nameof(WebHMIDataChangeScriptItem))]
	public class WebHMIDataChangeScriptItem : DataChangeScriptItem
	{
		/// <summary>
		/// Is called when the low-priority value of the specified proxy changes.
		/// </summary>
		/// <param name="sender">The <see cref="ITagProxy"/> instance whose value has changed.</param>
		/// <param name="e">A <see cref="ValueChangedEventArgs"/> instance describing the event arguments.</param>
		protected override void OnTagProxyLowPriorityValueChanged(object sender, ValueChangedEventArgs e)
		{
		}
	}
}
