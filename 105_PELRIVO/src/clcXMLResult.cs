/*
 * Base result for tool commands that print XML, able to recover the error the tool reported. A
 * timeout gives a timeout error without reading output, and a zero exit code gives null. Otherwise
 * the first error element in StdOut is deserialized.
 */
using System;
using System.Xml;
using System.Xml.Serialization;


namespace PELRIVO
{
    public class clcXMLResult : clcResult
    {
        /**
         * Returns the clcError thrown by PELRIVO
         */
        public clcError GetCLCError()
        {
            if (TimeOut)
            {
                return new clcError(clcErrorCodeConstants.PELRIVO_COGSLC_TIMEOUT);
            }
            else
            {
                if (ExitCode != 0)
                {
                    XmlTextReader reader = new XmlTextReader(StdOut, XmlNodeType.Element, null);
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        // Get the error element and deserializes it into a clcError object
                        if (reader.NodeType != XmlNodeType.EndElement)
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (String.Equals(reader.Name, "error"))
                                {
                                    // The serializer reads from the reader's current position, so
                                    // it consumes exactly the error element; if no error element
                                    // appears, the loop ends and null is returned.
                                    XmlSerializer deserializer = new XmlSerializer(typeof(clcError));

                                    // Deserialize the error to a clcError
                                    clcError result = (clcError)deserializer.Deserialize(reader);
                                    reader.Close();
                                    return result;
                                }
                            }
                        }
                    }

                    reader.Close();
                }

                return null;
            }
        }
    }
}
