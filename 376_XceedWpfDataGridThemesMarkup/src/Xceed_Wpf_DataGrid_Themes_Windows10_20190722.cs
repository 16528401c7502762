/*
 * Supplies the Windows 10 theme for the WPF data grid. A shared resource dictionary works out its
 * base URI once per process from its own assembly. A second dictionary points its Source at
 * implicit or explicit style XAML, based on the style usage mode, and picks it again when
 * resources are updated. A theme class is tied to TableView and TableflowView through attributes,
 * and two internal static classes hold version and key constants.
 */
namespace Xceed.Wpf.DataGrid.Themes.Markup {
	[System.ComponentModel.Browsable( false )]
	[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
	public sealed class Windows10ThemeResourceDictionary : Xceed.Wpf.DataGrid.Markup.SharedThemeResourceDictionary
	{
    /// <summary>
    /// Static, so one cached value serves every instance; GetBaseUri fills it on first use.
    /// </summary>
    private static System.Uri s_baseUri;

    protected override System.Uri GetBaseUri() {
      if( s_baseUri == null )
      {
        System.Uri newValue = this.CreateBaseUri( this.GetType().Assembly );
        // CompareExchange writes the new URI only while the field is still null, so when threads
        // race the first store wins, later values are dropped, and all callers return that same
        // stored URI.
        System.Threading.Interlocked.CompareExchange<System.Uri>( ref s_baseUri, newValue, null );
      }

      return s_baseUri;
    }
  }
}
//Xceed.Wpf.DataGrid.Themes.Markup
namespace Xceed.Wpf.DataGrid.Themes {
	/// <summary>
	/// The ResourceDictionary for "Windows10" theme for the WPF DataGridControl.
	/// </summary>
	public class Windows10ResourceDictionary : Xceed.Wpf.Themes.ThemeResourceDictionary {
		public Windows10ResourceDictionary()
			: base()
    {
			// Assigning Source in the constructor loads the style XAML as soon as the dictionary
			// is created.
			this.AssignSource();
		}

		#region LicenseKey Property
		public override string LicenseKey
		{
			get
			{
				// Reads and writes the toolkit-wide static licenser, so every instance shares one
				// key.
				return Xceed.Wpf.Toolkit.Licenser.LicenseKey;
			}
			set
			{
				Xceed.Wpf.Toolkit.Licenser.LicenseKey = value;
			}
		}
		#endregion

    #region UpdateResource Method

    /// <summary>
    /// Runs AssignSource again so the loaded XAML follows the current StyleUsageMode.
    /// </summary>
    protected override void UpdateResources() {
      this.AssignSource();
    }
    #endregion

    private void AssignSource() {
      // Only Implicit mode loads ImplicitStyles.xaml; every other mode falls through to
      // ExplicitStyles.xaml.
      if( this.StyleUsageMode == Xceed.Wpf.Themes.StyleUsageMode.Implicit )
      {
        this.Source = new System.Uri( @"/Xceed.Wpf.DataGrid.Themes.Windows10;component\themes/Windows10/ImplicitStyles.xaml", System.UriKind.RelativeOrAbsolute );
      }
      else
      {
        this.Source = new System.Uri( @"/Xceed.Wpf.DataGrid.Themes.Windows10;component\themes/Windows10/ExplicitStyles.xaml", System.UriKind.RelativeOrAbsolute );
      }
    }
	}
}
//Xceed.Wpf.DataGrid.Themes

namespace Xceed.Wpf.DataGrid.Themes {
	/// <summary>
	/// The "Windows10" theme for the TableView and TableflowView.
	/// </summary>
	[ Xceed.Wpf.DataGrid.Views.TargetView( typeof( Xceed.Wpf.DataGrid.Views.TableView ) ) ]
	[ Xceed.Wpf.DataGrid.Views.TargetView( typeof( Xceed.Wpf.DataGrid.Views.TableflowView ) ) ]
	public class Windows10Theme : Xceed.Wpf.DataGrid.Views.Theme {
		public Windows10Theme() {
		}
	}
}
//Xceed.Wpf.DataGrid.Themes
internal static class _XceedVersionInfo {
	public const string BaseVersion = "3.8";
	public const string Version = "3.8.19076.18510";
	public const string PublicKeyToken = "ba83ff368b7563c6";
	public const string PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2";
}

/// <summary>
/// These are compile-time constants, so their values are copied into any code that references them
/// when that code is compiled.
/// </summary>
internal static class _XceedVersionInfoCommon {
	public const string Build = "19076";
	public const string Revision = "1851";
	public const string BuildRevision = ".19076.18510";
	public const string PublicKey = "002400000480000094000000060200000024000052534131000400000100010071E9D3E8FB4B521B04EA8F76D94C5FE657793FF51E88DD9DD1AD6D056525454770A74B63478A1B63ED2AD979E65BEE25DE44BA686242CE430F0C7DF1475C18BEB5467555F740961A969E5E411CA4567C73B471F32815041356C9A106309D46EF9F232CB4BB0B0746475B5DB8CE1D4FCF17D99A80A0F7205DFD03D43B109583C2";
}
