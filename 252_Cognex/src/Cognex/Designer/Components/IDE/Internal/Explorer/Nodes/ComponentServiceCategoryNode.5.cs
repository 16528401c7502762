/*
 * Provides the Explorer category node for component services. OnStart sets the node's subject to a
 * component fetched from the host register. AddNewItemToParent opens a modal dialog for that
 * subject and a target folder. CreateNode turns each IUserComponent subject into a child node.
 * Display text, help topic, icon arguments and exception text all come from one indexed string
 * lookup.
 */
using System;
using System.Windows;
using Cognex.Designer.Components.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Explorer;

namespace Cognex.Designer.Components.IDE.Internal.Explorer.Nodes
{
	/// <summary>
	/// The category node that represents component services
	/// </summary>
	public class ComponentServiceCategoryNode : Cognex.Designer.IDE.Explorer.Nodes.Internal.ServiceCategoryNode
	{
		#region Properties
		/// <inheritdoc/>
		public override string Description
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// The text is fetched by index on each get rather than stored.
				return (string)GetLocalizedString(24);
			}
		}
		/// <inheritdoc/>
		public override string HelpTopic
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Index 0 is also the component key used in OnStart, so both get the same string.
				return XuKoFehNa83pfICRRp.gCxuv7cZA7LEngCWRC.SqqB0s3fD(0);
			}
		}
		/// <inheritdoc/>
		public override System.Windows.Media.ImageSource Icon
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// The image is loaded on every get, and nothing is cached here.
				return Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(
                (string)GetLocalizedString(86),
                (string)GetLocalizedString(132));
			}
		}
		/// <inheritdoc/>
		public override int Index
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return 5;
			}
		}

		/// <inheritdoc/>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnStart()
		{
			// Subject must be set here before AddNewItemToParent or CreateNode rely on it.
			base.Subject = Host.Register.GetComponent((string)GetLocalizedString(0));
		}
		#endregion Properties

		#region Methods
		/// <inheritdoc/>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void AddNewItemToParent(string pathToFolder = null)
		{
			yoA3TRVqgQm0H7RUB6.KmCK6U6cdAI4dNyJE1 dialog = new yoA3TRVqgQm0H7RUB6.KmCK6U6cdAI4dNyJE1();
			dialog.Owner = Application.Current.MainWindow;
			// If Subject is not a ComponentService, the as cast passes null to the dialog.
			dialog.SetComponentService(base.Subject as ComponentService);
			dialog.SetDisplayFolder(pathToFolder);
			// ShowDialog blocks until the dialog closes, and its result is not used.
			dialog.ShowDialog();
		}

		/// <inheritdoc/>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override Cognex.Designer.IDE.Explorer.IBaseNode CreateNode(object subject)
		{
			Cognex.Designer.Components.Internal.IUserComponent userComponent = subject as Cognex.Designer.Components.Internal.IUserComponent;
			if (userComponent == null)
			{
				// Any other subject, null included, is rejected, with message and parameter name
				// taken from the string lookup.
				throw new System.ArgumentException((string)GetLocalizedString(196), (string)GetLocalizedString(270));
			}
			return new iK8Fw8vH0lZZE5aEBM.zrknYOBq2ejcRR8e56(userComponent);
		}
		#endregion Methods

		/// <summary>
		/// Returns object, so every caller casts the result to string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetLocalizedString(int o)
		{
			return XuKoFehNa83pfICRRp.gCxuv7cZA7LEngCWRC.SqqB0s3fD(o);
		}
	}
}
