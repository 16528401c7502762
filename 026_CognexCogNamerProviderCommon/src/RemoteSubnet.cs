/*
 * Names one subnet by its address and mask, with a flag to turn it on or off.
 */
namespace Cognex.CogNamerProvider.Common
{
    public class RemoteSubnet
    {
        public string name { get; set; }
        public string ipAddress { get; set; }
        public string mask { get; set; }
        public bool enabled { get; set; }    
    }

}
