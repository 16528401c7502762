/*
 * Extracts the remaining emergency license count from the tool's XML standard output. It returns 0
 * when the run timed out, failed, or printed no result element.
 */
using System.Xml;
using System.Xml.Serialization;

namespace PELRIVO
{
    public class clcEmergencyRemainingResult : clcXMLResult 
    {
        /**
         * Returns the number of remaining emergency licenses
         */
        public int GetRemainning()
        {
            // Get the remaining count from the cogslc.exe StdOut
            int result = 0;
            if (!TimeOut && ExitCode == 0)
            {
                // StdOut is parsed as an XML element fragment, and clearing the resolver keeps
                // external references from being fetched.
                XmlTextReader reader = new XmlTextReader(StdOut, XmlNodeType.Element, null);
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.Name == "result")
                    {
                        result = reader.ReadElementContentAsInt();
                        break;
                    }
                }
                reader.Close();   
            }
            return result;
        }
    }
}
