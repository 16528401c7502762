using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

// Information about this assembly is defined by the following attributes. 
// Change them to the values specific to your project.
#pragma warning disable 612
[assembly: GuidAttribute("B1DF21D4-6067-4385-B2D7-41997964E987")]
#pragma warning restore 612
[assembly: Description("Cognex.InSight.FirmwareUpdate.dll")]
[assembly: AssemblyTitle("Cognex.InSight.FirmwareUpdate.dll")]
#if DEBUG
[assembly: AssemblyConfiguration("Debug")]
#else
[assembly: AssemblyConfiguration("Release")]
#endif

[assembly: AssemblyDescription("Dll for performing updates to IS networked applications")]
[assembly: AssemblyProduct("Cognex InSight Firmware Update DLL")]

#if TEST
[assembly: InternalsVisibleTo("NierikoTest, PublicKey=0024000004800000940000000602000000240000525341310004000001000100A9B3F5F46CDFF5D4853C7E40D90D52401259F39B08F6C248F6B6BA522C177C5621062B925A80B22ADFCA5162BCC2E37E20BF472F9C785A21074C14C947C1591E751B0FED32F01E01400CD23BAA53B6DDDF33BB81B020A39375E1DB4F1A46CB56B96AC5B5EAC1418AD24D93671E693585DCDF8061C7871958A4588ACD037BE7")]
#endif

[assembly: AssemblyCompany("Cognex Corporation")]

[assembly: AssemblyVersion("10.3.14.1")]
[assembly: AssemblyFileVersion("10.3.14.1")]

[assembly: CLSCompliant(true)]
