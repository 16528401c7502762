// Written from its callers (388 ValidationControl): no part holds this class. The report of a validation
// run that the job view keeps on the sensor beside the job: who ran it, when, on which job and sensor, and
// each validation action's result by its path, so that a later session can show the last run's results.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.JobValidation
{
    [XmlRoot("ValidationReport")]
    public class TelvarenValidationReport
    {
        public string Job { get; set; }

        public string UserName { get; set; }

        public string Sensor { get; set; }

        public string RunBy { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime StopTime { get; set; }

        [XmlArray("Results"), XmlArrayItem("Result")]
        public List<TelvarenValidationReportResult> Results { get; set; } = new List<TelvarenValidationReportResult>();

        /// <summary>
        /// Takes the result of every validation action under the info's validation folder.
        /// </summary>
        public static TelvarenValidationReport CreateFromValidationInfo(TelvarenValidationInfo info)
        {
            var report = new TelvarenValidationReport();
            if (info != null && info.ValidationFolder != null)
            {
                AddResults(report.Results, info.ValidationFolder);
            }
            return report;
        }

        static void AddResults(List<TelvarenValidationReportResult> results, TelvarenValidationActionFolder folder)
        {
            foreach (TelvarenValidationActionBase action in folder.Actions)
            {
                var subFolder = action as TelvarenValidationActionFolder;
                if (subFolder != null)
                {
                    AddResults(results, subFolder);
                }
                else
                {
                    var validationAction = action as TelvarenValidationAction;
                    if (validationAction != null)
                    {
                        results.Add(new TelvarenValidationReportResult
                        {
                            Path = validationAction.Path,
                            Status = validationAction.Status,
                            ObservedResult = validationAction.ObservedResult,
                            TestValue = validationAction.DisplayableTestValue == null ? null : validationAction.DisplayableTestValue.ToString()
                        });
                    }
                }
            }
        }

        static XmlSerializer Serializer
        {
            get { return new XmlSerializer(typeof(TelvarenValidationReport)); }
        }

        public static TelvarenValidationReport Read(Stream stream)
        {
            try
            {
                return (TelvarenValidationReport)Serializer.Deserialize(stream);
            }
            catch (InvalidOperationException ex)
            {
                throw new TelvarenSerializationTypeException(ex);
            }
        }

        public static void Write(Stream stream, TelvarenValidationReport report)
        {
            try
            {
                Serializer.Serialize(stream, report);
            }
            catch (InvalidOperationException ex)
            {
                throw new TelvarenSerializationTypeException(ex);
            }
        }
    }

    /// <summary>
    /// One validation action's result in a report, found again by its path.
    /// </summary>
    public class TelvarenValidationReportResult
    {
        public string Path { get; set; }

        public TelvarenValidationStatus Status { get; set; }

        public TelvarenValidationStatus ObservedResult { get; set; }

        public string TestValue { get; set; }
    }
}
