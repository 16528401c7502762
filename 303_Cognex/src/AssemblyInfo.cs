using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Markup;

[assembly: AssemblyTitle("Scripting Studio")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Cognex Corporation")]
[assembly: AssemblyProduct("In-Sight Explorer")]
[assembly: AssemblyCopyright("Copyright © Cognex Corporation 2016")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: SuppressMessage("Microsoft.Design", "CA1014:MarkAssembliesWithClsCompliant", Justification = "<Pending>")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", Justification = "Resx.")]
[assembly: XmlnsDefinition("http://schemas.cognex.example/ide/cmn/2022.0", "Cognex.Designer.Scripting.IDE.Internal")]
[assembly: XmlnsDefinition("http://schemas.cognex.example/ide/cmn/2022.0", "Cognex.Designer.Scripting.IDE.Controls")]
[assembly: XmlnsDefinition("http://schemas.cognex.example/ide/cmn/2022.0", "Cognex.Designer.Scripting.IDE.Internal.Windows")]
[assembly: XmlnsDefinition("http://schemas.cognex.example/ide/cmn/2022.0", "Cognex.Designer.Scripting.IDE")]
[assembly: XmlnsDefinition("http://schemas.cognex.example/ide/cmn/2022.0", "Cognex.Designer.Scripting.IDE.Properties")]
[assembly: NeutralResourcesLanguage("en-US", UltimateResourceFallbackLocation.MainAssembly)]

[assembly: ThemeInfo(ResourceDictionaryLocation.SourceAssembly, ResourceDictionaryLocation.SourceAssembly)]
