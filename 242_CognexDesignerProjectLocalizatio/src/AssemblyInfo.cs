using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.Designer.Core.Addin;
using Cognex.Designer.UI.Utils;

// Information about this assembly is defined by the following attributes. 
[assembly: StringsLocalizedAttribute("Designer Core Project Localization IDE Plugin")]
[assembly: TypeLocalizedAttribute(typeof(Cognex.Designer.ProjectLocalization.IDE.Properties.Resources), "Designer Core Project Localization IDE Plugin")]

[assembly: NeutralResourcesLanguage( "en-US", UltimateResourceFallbackLocation.MainAssembly )]

#if !NET_5_OR_GREATER
// The following GUID is for the ID of the typelib if this project is exposed to COM.
[assembly: Guid("288e2122-c78f-4fbc-9098-b14725217331"), ComVisible(false)]
#endif

[assembly : CertifiedVersion("1.0.0.0")]
