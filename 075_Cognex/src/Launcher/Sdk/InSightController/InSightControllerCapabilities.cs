/*
 * Extends InSightController with a maximum count of connected devices; Copy makes a new instance
 * and passes it to CopyTo, which copies the base state first and then this count.
 */
namespace Cognex.Launcher.Sdk.InSightController
{
    public class InSightControllerCapabilities : InSightController
    {
        private int _maxConnectedDevicesSupported;

        public int MaxConnectedDevicesSupported
        {
            get => _maxConnectedDevicesSupported; 
            // Because the setter is internal, code outside the assembly can read the limit but not
            // change it.
            internal set => _maxConnectedDevicesSupported = value;
        }

        public override InSightController Copy()
        {
            InSightControllerCapabilities temp = new InSightControllerCapabilities();
            CopyTo(temp);
            return temp;
        }

        internal void CopyTo(InSightControllerCapabilities copyTo)
        {
            base.CopyTo(copyTo);

            copyTo.MaxConnectedDevicesSupported = this.MaxConnectedDevicesSupported;
        }
    }
}
