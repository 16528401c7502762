using System.Collections.Generic;

namespace Cognex.Explorer
{
    /// <summary>
    /// The explorer's command line by name (the main window reads "options", "sensor" and "democonfig", also from a second
    /// start): "name=value", "/name=value" or "-name=value"; the indexer gives null for a name that is missing or has no
    /// value. The split is the one CommandLineInvoker uses: the first '=' separates, the prefix is trimmed after it, and the
    /// first of repeated names wins.
    /// </summary>
    public class Arguments
    {
        private readonly Dictionary<string, string> mValues = new Dictionary<string, string>();

        public Arguments(string[] args)
        {
            foreach (string arg in args)
            {
                string name = arg;
                string value = null;
                int i = arg.IndexOf('=');
                if (i > 0)
                {
                    name = arg.Substring(0, i);
                    value = arg.Substring(i + 1);
                }
                name = name.Trim().TrimStart('/', '-');
                if (!mValues.ContainsKey(name))
                {
                    mValues.Add(name, value);
                }
            }
        }

        public string this[string name]
        {
            get
            {
                string value;
                return mValues.TryGetValue(name, out value) ? value : null;
            }
        }
    }
}
