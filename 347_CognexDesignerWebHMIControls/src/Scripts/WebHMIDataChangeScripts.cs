namespace Cognex.Designer.WebHMI.Controls.Scripts
{
	using System;

	using Core;
	using Core.Internal;
	using Core.ObjectModel.Internal;
	using Scripting.Internal.Model;

	/// <summary>
	/// Script block class that is called when the value of a specific tag is changed.
	/// </summary>
	[TypeName(DisplayName)]
	[AutoImport(ConflictResolution.Ignore)]
	[ComponentZone("Web")]
	public class WebHMIDataChangeScripts : ScriptContainer
	{
		public const string DisplayName = nameof(WebHMIDataChangeScripts);

		/// <summary>
		/// Is called when a project component is removed.
		/// </summary>
		/// <param name="component"><see cref="IProjectComponent"/> being removed.</param>
		protected override void OnRemoveChild(IProjectComponent component)
		{
			// The script's tag proxy is cleared before base removal, so the removed script is no
			// longer tied to its tag.
			if (component is WebHMIDataChangeScriptItem script)
			{
				script.TagProxy = null;
			}

			base.OnRemoveChild(component);
		}

		/// <summary>
		/// Determines if an element of the specified type can be added to this container.
		/// </summary>
		/// <param name="childType">Type of the proposed child.</param>
		/// <param name="childContent">Content of the child. This parameter can be set to <c>null</c> when a type of content other than <see cref="ProjectContent.Default"/> needs to be tested.</param>
		/// <returns>
		///   <c>true</c> if element can be added, otherwise <c>false</c>.
		/// </returns>
		public override bool CanContain(Type childType, ProjectContent childContent = null)
		{
			if (base.CanContain(childType, childContent))
			{
				// The base rules must pass first. The exact type is then compared, so subclasses
				// of the script item are rejected too.
				return childType == typeof(WebHMIDataChangeScriptItem);
			}

			return false;
		}
	}
}
