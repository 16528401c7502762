/*
 * Immutable description of a camera source: display name, product family, model name and port, all
 * set once in the constructor; Burst copies the port, model and family from it.
 */
namespace Cognex.Filmstrip
{
    public class AcquisitionSource : IAcquisitionSource
    {
        public AcquisitionSource(string name, string productFamilyName, string modelName, int port) {
            this.Name = name;
            this.ProductFamilyName = productFamilyName;
            this.ModelName = modelName;
            this.Port = port;
        }

        public string Name { get; }

        public string ModelName { get; }

        public string ProductFamilyName { get; }

        public int Port { get; }
    }
}
