// Stands in for the licence holder of the commercial edition of the Extended WPF Toolkit (Xceed.Wpf.Toolkit.Licenser):
// it keeps the key it is given; the controls of this stand-in check no key, and verifying a key always refuses.
namespace Xceed.Wpf.Toolkit
{
    public static class Licenser
    {
        public static string LicenseKey { get; set; }

        public static void VerifyLicense()
        {
            throw new System.ComponentModel.LicenseException(typeof(Licenser), null, "The toolkit's licence cannot be verified here.");
        }
    }
}
