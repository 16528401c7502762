using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Markup;
[assembly : ComVisible (false)]
[assembly : XmlnsDefinition ("http://schemas.example/wpf/xaml/ui", "Xceed.Wpf.ListBox.Themes.WMP11")]
[assembly : XmlnsPrefix ("http://schemas.example/wpf/xaml/ui", "xui")]
[assembly : AssemblyTitle ("Xceed.Wpf.ListBox.Themes.WMP11.dll")]
[assembly : AssemblyDescription ("Xceed WPF ListBox Themes WMP11.dll")]
[assembly : AssemblyConfiguration ("")]
[assembly : AssemblyCompany ("Xceed Software Inc.")]
[assembly : AssemblyProduct ("Xceed.Wpf.ListBox.Themes.WMP11.dll")]
[assembly : AssemblyCopyright ("Copyright Â© Xceed Software Inc. 2016. All rights reserved.")]
[assembly : AssemblyTrademark ("")]
[assembly : AssemblyCulture ("")]
[assembly : AssemblyVersion ("3.8.19076.18510")]
[assembly : AssemblyFileVersion ("3.8.19076.18510")]
[assembly : AssemblyInformationalVersion ("3.8.19076.18510 (branches/3.3-195/_XceedToolkits_/ListBox/Main_2@18399+273b6d1)")]
[assembly : CLSCompliant (true)]
