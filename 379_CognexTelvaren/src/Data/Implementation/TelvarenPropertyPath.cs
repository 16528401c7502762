/*
 * Holds a property path string that is set at construction; Path reads it and can replace it
 * afterwards.
 */
using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.Data.Implementation
{
    public sealed class TelvarenPropertyPath
    {
        private string _path;

        public TelvarenPropertyPath(string path, params object[] pathParameters)
        {
            _path = path;
        }

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
    }
}
