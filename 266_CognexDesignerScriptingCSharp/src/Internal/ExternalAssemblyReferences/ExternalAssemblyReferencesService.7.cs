/*
 * Project service that holds the saved external assembly reference settings, connects them to a
 * path converter and the type provider, and checks the references when it starts. A helper shows a
 * Yes/No/Cancel warning about missing references, owned by the main window.
 */
namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences
{
	using System.Diagnostics;
	using System.Windows;
	using System.Windows.Interop;
	using System.Windows.Threading;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.Designer.Scripting;
	using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
	using Cognex.Diagnostics.Logging;
	using Microsoft.Win32;
	using Properties;

	[TypeName("CSharpExternalAssemblyReferencesService", new string[0])]
	[Layer(ApplicationLayer.BaseComponents, -1000000.0)]
	public partial class ExternalAssemblyReferencesService : ProjectComponentContainerService, IProjectSettingHost
	{
		private static readonly ILogger _logger = LogManager.GetLogger(typeof(ExternalAssemblyReferencesService));

		private ExternalAssemblyReferenceSettings _settings;

		[Saved]
		public ExternalAssemblyReferenceSettings Settings
		{
			get
			{
				return this._settings;
			}
			set
			{
				// The value is stored first, then given the path converter and made the type
				// provider's external reference source, so a null value fails on the next line.
				this._settings = value;
				this._settings.SetPathConverter(this._pathConverter);
				this._typeProvider.ExternalReferenceProvider = value;
			}
		}
		public IProjectSetting GetSetting()
		{
			return this.Settings;
		}
		protected override string GetServiceName()
		{
			return Resources.CSharpExternalAssemblyReferencesService;
		}
		protected override void OnStart()
		{
			base.OnStart();
			// Base startup runs before the reference check.
			this.CheckAssemblyReferences();
		}
		private static MessageBoxResult FindMissingReferenceSelectionResult(string message)
		{
			// The main window owns the box only when its handle hosts a WPF Window; otherwise a
			// topmost window is made so the box is not hidden.
			HwndSource source = HwndSource.FromHwnd(Process.GetCurrentProcess().MainWindowHandle);
			Window window = (source != null ? source.RootVisual : null) as Window;
			bool ownerCreated = false;
			if (window == null)
			{
				window = new Window
				{
					Topmost = true
				};
				ownerCreated = true;
			}
			// On the owner's thread the box is shown directly; from any other thread the call goes
			// through the window's dispatcher.
			if (window.CheckAccess())
			{
				try
				{
					return MessageBox.Show(window, message, Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
				}
				finally
				{
					// The window made only to own the box is closed again.
					if (ownerCreated)
					{
						window.Close();
					}
				}
			}
			return window.Dispatcher.Invoke<MessageBoxResult>(() => MessageBox.Show(window, message, Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation));
		}
	}
}
