#region Using directives

using System;
using System.Resources;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.CompilerServices;

#endregion

//
// General Information and Versioning about this assembly
//
[assembly: AssemblyTitle("Cognex.Telvaren.VisionView.Controls")]
[assembly: AssemblyDescription("Cognex Telvaren UI Component Library")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Cognex Corporation")]
[assembly: AssemblyProduct("Cognex Telvaren")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

//
// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.6.92.8")]
