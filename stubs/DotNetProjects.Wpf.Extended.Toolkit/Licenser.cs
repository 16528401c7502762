// Stands in for the licence holder of the commercial edition of the Extended WPF Toolkit (Xceed.Wpf.Toolkit.Licenser):
// it keeps the key it is given; the controls of this stand-in check no key.
namespace Xceed.Wpf.Toolkit
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }
}
