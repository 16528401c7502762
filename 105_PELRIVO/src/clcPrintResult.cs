/*
 * Turns the XML printed by the tool's print command into clcLicense objects, one per record
 * element, in document order. Each record's child elements fill the license fields. Then any
 * START= date in its feature text is checked against the local clock, so a license whose start
 * lies in the future is flagged instead of shown as ok. A timed-out or failed run yields null
 * rather than an empty list.
 */
using System;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace PELRIVO
{
    public class clcPrintResult : clcXMLResult
    {
        /**
         * Returns the list of licenses, by element of type clcLicense, in the order they were printed
         */
        public ArrayList GetLicenses()
        {
            if (TimeOut || ExitCode != 0)
            {
                return null;
            }

            XmlTextReader reader = new XmlTextReader(StdOut, XmlNodeType.Element, null);
            reader.XmlResolver = null;

            XmlDocument doc = new XmlDocument();
            doc.Load(reader);

            XmlNodeList nodes = doc.GetElementsByTagName("record");
            ArrayList licenses = new ArrayList();
            foreach (XmlElement node in nodes)
            {
                clcLicense current = new clcLicense();
                // Every record needs all seven child elements, and status and prod_id need their
                // attributes; a missing one throws out of this method.
                current.Status = node.SelectSingleNode("status").Attributes["value"].Value;
                current.ProdID = node.SelectSingleNode("prod_id").Attributes["name"].Value;
                current.Date = node.SelectSingleNode("expiration_date").InnerText;
                current.ActivationId = node.SelectSingleNode("act_id").InnerText;
                current.FulfillmentID = node.SelectSingleNode("fulfill_id").InnerText;
                current.FulfillmentType = node.SelectSingleNode("fulfillment_type").InnerText;
                current.Features = node.SelectSingleNode("features").InnerText;
                
                // cr 65278
                try
                {
                    Regex NamePattern = new Regex(@"START=\d+-\w+-\d\d\d\d");
                    MatchCollection namecollect = NamePattern.Matches(current.Features);
                    foreach (Match name in namecollect)
                    {
                        // For a match such as START=1-jan-2030 the split keeps 1-jan-2030, which
                        // DateTime.Parse reads with the current culture.
                        string startDate = name.ToString().Split('=')[1].TrimEnd('}');
                        DateTime workingDate = DateTime.Parse(startDate);
                        if (workingDate.CompareTo(DateTime.Now) > 0)
                        {
                            // Only an ok status is replaced, and the break stops at the first
                            // future start date.
                            if (current.Status == "ok")
                            {
                                current.Status = "Start Date Invalid - Check System Time";
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A date that fails to parse is logged here, and the license is still added
                    // with its status unchanged.
                    clcExe.LogInternalError("Internal error in PELRIVO GUI while evaluating Start Date validity.  See cr62822.  Error: " + ex.Message);
                }
                licenses.Add(current);               
            }

            reader.Close();
            return licenses;
        }
    }
}
