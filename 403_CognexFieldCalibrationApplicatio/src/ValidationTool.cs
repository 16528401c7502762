/*
 * Validates a field calibration against new scans and writes the outcome as an XML or CSV report.
 * A caller sets Operator and RangeScan, optionally GreyScan and CMM data, and then calls Run. Run
 * builds frustum descriptors and has ImageHandler.DetectFeatures fill the per-sensor measurement
 * lists. It then drops subobjects with a negative id or low plane coverage and passes the rest to
 * Operator.Validate to get residuals. The Ran and ResidualsValid flags gate the result getters and
 * both save methods, so Run must finish before a report can be written. Reset clears the
 * measurements and both flags, and the exception types declared at the end report unmet
 * preconditions.
 */
namespace Cognex.FieldCalibrationApplication.Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using Cognex.FieldCalibration.Core;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Exceptions;
    using Cognex.VisionPro.ImageFile;
    
    public partial class ValidationTool
    {
        /// <summary>
        /// Range images to validate, one list entry per scan. Run requires this to be set and
        /// non-empty, and the setter rejects null, so it can only become non-null once assigned.
        /// </summary>
        private List<CogImage16Range> mRangeScan = null;
        /// <summary>
        /// Optional grey images handed to feature detection with the range scans. Reports record
        /// useGrey as true only when this is non-null and has at least one image.
        /// </summary>
        private List<CogImage16Grey> mGreyScan = null;

        /// <summary>
        /// Created once with the tool and never replaced, because CMM exposes only a getter. When
        /// its IsValid is true, its subobject features supply the frustum parameters and are also
        /// passed to Validate.
        /// </summary>
        private CMMHandler mCMM = new CMMHandler();

        /// <summary>
        /// Calibration operator whose Result supplies the frustum parameters, the calibration
        /// residuals for reports and the Validate call. Run and both save methods throw
        /// ValidationToolNoOperatorException while this is null.
        /// </summary>
        private CogFieldCalibrate mOperator = null;
        
        /// <summary>
        /// Minimum coverage every plane of a subobject must reach to survive Run's filtering. The
        /// default is 0.8.
        /// </summary>
        private double mPlaneCoverageThreshold = 0.8;

        /// <summary>
        /// Set to true only after Run has finished filtering the measurements. It is cleared at the
        /// start of Run and by Reset, and the measurement getters throw while it is false.
        /// </summary>
        private bool mRan = false;

        /// <summary>
        /// Per-sensor lists of detected subobject ids. The outer index is the sensor, and each
        /// inner position lines up with the same position in the three feature and coverage lists
        /// below.
        /// </summary>
        private List<List<int>> mMeasuredSubobjectIds = new List<List<int>>();
        /// <summary>
        /// Physical 3D features, indexed first by sensor and then by subobject in step with
        /// mMeasuredSubobjectIds. Run's filtering removes an entry here whenever it removes the
        /// matching id.
        /// </summary>
        private List<List<List<List<double>>>> mMeasuredPhys3DFeatures = new List<List<List<List<double>>>>();
        /// <summary>
        /// Model 3D features with the same sensor and subobject indexing. They have no public
        /// getter and are used only as input to Validate.
        /// </summary>
        private List<List<List<List<double>>>> mMeasuredModel3DFeatures = new List<List<List<List<double>>>>();
        /// <summary>
        /// For each sensor and subobject, a list of plane coverage values. A subobject is dropped
        /// if any one of its values is below mPlaneCoverageThreshold.
        /// </summary>
        private List<List<List<double>>> mMeasuredPlaneCoverage = new List<List<List<double>>>();

        /// <summary>
        /// True only after Validate has returned inside Run. If Validate throws, Ran is already
        /// true while this stays false, so measurements are readable but residuals and reports are
        /// not.
        /// </summary>
        private bool mResidualsValid = false;
        /// <summary>
        /// Filled through the out parameter of Operator.Validate. It is read through Residuals and
        /// by the report writers only while mResidualsValid is true.
        /// </summary>
        private CogFieldCalibrateResidualsPELVILIA mResiduals = null;

        public List<CogImage16Range> RangeScan
        {
            get { return mRangeScan; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                mRangeScan = value;
            }
        }

        public List<CogImage16Grey> GreyScan
        {
            get { return mGreyScan; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                mGreyScan = value;
            }
        }

        public CMMHandler CMM
        {
            get { return mCMM; }
        }

        public CogFieldCalibrate Operator
        {
            get { return mOperator; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                mOperator = value;
            }
        }
        
        /// <summary>
        /// Accepted values run from 0.0 to 1.0 inclusive. At 1.0 a subobject must have every
        /// coverage value at least 1.0 to be kept, and at 0.0 only a value below zero removes it.
        /// The setter does not refilter results that have already been produced, so a new value
        /// only affects the next Run.
        /// </summary>
        public double PlaneCoverageThreshold
        {
            get { return mPlaneCoverageThreshold; }
            set
            {
                Trace.WriteLine("Setting plane coverage threshold to " + value);

                if (value < 0.0 || value > 1.0)
                {
                    throw new System.ArgumentOutOfRangeException("PlaneCoverageThreshold");
                }

                mPlaneCoverageThreshold = value;
            }
        }

        public bool Ran
        {
            get { return mRan; }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy. A caller holding it sees the effect of a
        /// later Reset, which clears that same list.
        /// </summary>
        public List<List<int>> SubobjectIds
        {
            get
            {
                if (!mRan)
                {
                    throw new ValidationToolNotRunException();
                }
                return mMeasuredSubobjectIds;
            }
        }

        public List<List<List<List<double>>>> Phys3DFeatures
        {
            get
            {
                if (!mRan)
                {
                    throw new ValidationToolNotRunException();
                }
                return mMeasuredPhys3DFeatures;
            }
        }

        public List<List<List<double>>> PlaneCoverage
        {
            get
            {
                if (!mRan)
                {
                    throw new ValidationToolNotRunException();
                }
                return mMeasuredPlaneCoverage;
            }
        }

        public bool ResidualsValid
        {
            get { return mResidualsValid; }
        }

        public CogFieldCalibrateResidualsPELVILIA Residuals
        {
            get
            {
                if (!mResidualsValid)
                {
                    throw new ValidationToolInvalidResidualsException();
                }
                return mResiduals;
            }
        }

        /// <summary>
        /// Clears the lists in place rather than replacing them, so references previously returned
        /// by the getters become empty. mResiduals keeps its old object, but it is unreachable
        /// through Residuals because the flag is cleared.
        /// </summary>
        public void Reset()
        {
            Trace.WriteLine("Resetting validation tool");

            mMeasuredSubobjectIds.Clear();
            mMeasuredPhys3DFeatures.Clear();
            mMeasuredModel3DFeatures.Clear();
            mMeasuredPlaneCoverage.Clear();

            mRan = false;

            mResidualsValid = false;
        }

        /// <summary>
        /// Chooses the source of the frustum geometry: CMM features when the CMM data is valid,
        /// otherwise the parameters stored in the operator's result. It wraps the top side length
        /// and height in a single descriptor, so detection is always given exactly one descriptor.
        /// </summary>
        private List<CogFieldCalibrateFrustumDescriptor> GetFrustumDescriptors()
        {
            Trace.WriteLine("Calculating frustum parameters...");

            int numFrustums;
            double topSideLen, zFrustumHeight;
            if (mCMM.IsValid)
            {
                CogFieldCalibrateUtilities.ComputeFrustumParamsFromSubobjectFeatures(
                    mCMM.SubobjectIds, mCMM.Phys3DFeatures, mCMM.Model3DFeatures,
                    out numFrustums, out topSideLen, out zFrustumHeight);
            }
            else
            {
                mOperator.Result.GetFrustumParams(out numFrustums, out topSideLen, out zFrustumHeight);
            }

            Trace.WriteLine("\ttopSideLength " + topSideLen + ", zFrustumHeight " + zFrustumHeight);

            List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors =
                new List<CogFieldCalibrateFrustumDescriptor>()
                {
                    new CogFieldCalibrateFrustumDescriptor(topSideLen, zFrustumHeight, 1.0)
                };
            return frustumDescriptors;
        }

        /// <summary>
        /// Requires Operator and a non-empty RangeScan. The steps must run in order: clear the
        /// flags, build descriptors, detect features into the member lists, filter each sensor's
        /// subobjects, mark Ran, and then validate. The numThreads argument is passed through to
        /// detection along with the multithreaded flag.
        /// </summary>
        public void Run(bool multithreaded, int numThreads)
        {
            Trace.WriteLine("Running validation tool (multithreaded " + multithreaded.ToString() + ")...");

            // check for valid inputs
            if (mOperator == null)
            {
                throw new ValidationToolNoOperatorException();
            }

            if (mRangeScan == null || mRangeScan.Count == 0)
            {
                throw new ValidationToolNoScanException();
            }

            // Both flags are cleared before any work starts, so a failure later in Run leaves the
            // tool reporting no results rather than stale ones.
            mRan = false;
            mResidualsValid = false;
            
            // calculate frustum descriptors
            List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors = GetFrustumDescriptors();

            // detect subobject ids
            Trace.WriteLine("\tfeature detecting subobject ids in scan...");

            // input the lists of feature types used in validation service
            List<List<bool>> planeCoverageUsedList = new List<List<bool>>();

            // Fills the four member lists and planeCoverageUsedList per sensor. The filtering loop
            // below relies on all five having one inner list per sensor with matching subobject
            // positions.
            ImageHandler.DetectFeatures(mRangeScan, mGreyScan, 
                frustumDescriptors, 
                multithreaded, numThreads,
                mMeasuredSubobjectIds, mMeasuredPhys3DFeatures, mMeasuredModel3DFeatures, mMeasuredPlaneCoverage,
                planeCoverageUsedList);

            // The five parallel lists must stay aligned, so every removal is applied to all of
            // them at the same index.
            for (int sensorNum = 0; sensorNum < mMeasuredSubobjectIds.Count; sensorNum++)
            {
                Trace.WriteLine("\tsensor " + sensorNum + ": numSubobjects " + mMeasuredSubobjectIds[sensorNum].Count);
                
                // remove invalid measurements
                bool removed = false;
                // After each removal the inner scan breaks out and starts again from index 0,
                // because removing an element shifts the later ones. For example, ids [3, -1, 5]
                // with good coverage lose -1 in the first pass, and a second pass finds nothing
                // more, leaving [3, 5].
                do
                {
                    removed = false;

                    // The negative-id test comes first, so a negative id is dropped no matter what
                    // its coverage is. For a kept id, coverage values [0.9, 0.75] with the default
                    // threshold of 0.8 still cause removal, because one value is below the
                    // threshold.
                    for (int i = 0; i < mMeasuredSubobjectIds[sensorNum].Count; i++)
                    {
                        // remove invalid measurements
                        if (mMeasuredSubobjectIds[sensorNum][i] < 0)
                        {
                            Trace.WriteLine("\tremoving negative subobject id");
                            removed = true;
                            mMeasuredSubobjectIds[sensorNum].RemoveAt(i);
                            mMeasuredPhys3DFeatures[sensorNum].RemoveAt(i);
                            mMeasuredModel3DFeatures[sensorNum].RemoveAt(i);
                            mMeasuredPlaneCoverage[sensorNum].RemoveAt(i);
                            planeCoverageUsedList[sensorNum].RemoveAt(i);
                            break;
                        }

                        // remove measurement without plane coverage
                        if (mMeasuredPlaneCoverage[sensorNum][i].Any(p => p < mPlaneCoverageThreshold))
                        {
                            Trace.WriteLine("\tremoving subobject id " + mMeasuredSubobjectIds[sensorNum][i] +
                                            " due to low plane coverage");
                            removed = true;
                            mMeasuredSubobjectIds[sensorNum].RemoveAt(i);
                            mMeasuredPhys3DFeatures[sensorNum].RemoveAt(i);
                            mMeasuredModel3DFeatures[sensorNum].RemoveAt(i);
                            mMeasuredPlaneCoverage[sensorNum].RemoveAt(i);
                            planeCoverageUsedList[sensorNum].RemoveAt(i);
                            break;
                        }
                    }
                } while (removed);
            }

            // Ran is set before validation, so the filtered measurements stay readable even if
            // Validate throws.
            mRan = true;

            // compute validation residuals
            mOperator.Validate(mMeasuredSubobjectIds.ToList(),
                mMeasuredPhys3DFeatures.ToList(),
                mMeasuredModel3DFeatures.ToList(),
                out mResiduals,
                mCMM.IsValid,
                mCMM.SubobjectIds.ToList(),
                mCMM.Phys3DFeatures.ToList(),
                mCMM.Model3DFeatures.ToList());

            // Reached only if Validate returned without throwing, which makes Residuals and the
            // report writers usable.
            mResidualsValid = true;
        }

        /// <summary>
        /// Writes one ValidationReport element with calibration parameters, calibration residuals,
        /// validation inputs and validation residuals. XmlWriter.Create replaces any existing file.
        /// If sensorParams is given, it must have exactly one entry per calibrated sensor, or an
        /// ArgumentException is thrown before the file is opened. The same check applies in
        /// SaveReportCSV.
        /// </summary>
        public void SaveReportXML(string filename,
            List<CogFieldCalibrateSensorParams> sensorParams = null, bool useScore = false,
            CogFieldCalibrateAccuracyMode accuracyMode = CogFieldCalibrateAccuracyMode.Typical, string comment = "")
        {
            if (mOperator == null)
            {
                throw new ValidationToolNoOperatorException();
            }
            if (!mResidualsValid)
            {
                throw new ValidationToolInvalidResidualsException();
            }
            if ((sensorParams != null) && (mOperator.Result.NumSensors != sensorParams.Count))
            {
                throw new ArgumentException("sensorParams");
            }

            Trace.WriteLine("Saving validation report to " + filename);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            XmlWriter w = XmlWriter.Create(filename, settings);
            w.WriteStartDocument();
            w.WriteComment("This file is generated by the DS Field Calibrator.");
            w.WriteComment("Unit of measurement is in mm.");
            w.WriteStartElement("ValidationReports");
            w.WriteAttributeString("numReports", 1.ToString());
            w.WriteStartElement("ValidationReport");
            w.WriteAttributeString("datetimeUTC", DateTime.UtcNow.ToString());
            w.WriteStartElement("CalibrationParameters");
            w.WriteStartElement("Sensors");
            w.WriteAttributeString("numSensors", mOperator.Result.NumSensors.ToString());
            // Without sensorParams the Sensors element records only the numSensors attribute and
            // has no child Sensor elements.
            if (sensorParams != null)
            {
                for (int i = 0; i < sensorParams.Count; i++)
                {
                    w.WriteStartElement("Sensor");
                    w.WriteAttributeString("id", i.ToString());
                    w.WriteAttributeString("model", sensorParams[i].model);
                    w.WriteAttributeString("sn", sensorParams[i].serialNumber);
                    w.WriteEndElement();
                }
            }
            w.WriteEndElement();
            w.WriteStartElement("Frustums");
            int numFrustums;
            double topSideLen, zFrustumHeight;
            mOperator.Result.GetFrustumParams(out numFrustums, out topSideLen, out zFrustumHeight);
            w.WriteAttributeString("numFrustums", numFrustums.ToString());
            w.WriteAttributeString("topSideLength", topSideLen.ToString());
            w.WriteAttributeString("zFrustumHeight", zFrustumHeight.ToString());
            // These lists are filled by the operator's result. Only the subobject ids are written,
            // as the frustums used in calibration.
            List<int> subobjectIds = new List<int>();
            List<List<List<double>>> phys3DFeatures = new List<List<List<double>>>();
            List<List<List<double>>> model3DFeatures = new List<List<List<double>>>();
            mOperator.Result.GetSubobjectFeatures(subobjectIds, phys3DFeatures, model3DFeatures);
            for (int i = 0; i < subobjectIds.Count; i++)
            {
                w.WriteStartElement("Frustum");
                w.WriteAttributeString("id", subobjectIds[i].ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement(); // Frustums
            w.WriteEndElement(); // CalibrationParameters
            w.WriteStartElement("CalibrationResult");
            w.WriteAttributeString("datetimeUTC",
                mOperator.Result.TimeUTC.ToString());
            w.WriteAttributeString("guid",
                mOperator.Result.GUID.ToString());
            w.WriteStartElement("Residuals");
            w.WriteStartElement("Overall");
            w.WriteAttributeString("rms",
                mOperator.Result.ResidualsPhys3D.rms.ToString());
            w.WriteAttributeString("max",
                mOperator.Result.ResidualsPhys3D.max.ToString());
            w.WriteEndElement();
            w.WriteStartElement("Sensor3D0");
            w.WriteStartElement("X");
            w.WriteAttributeString("rms",
                mOperator.Result.ResidualsSensor3D0.x.rms.ToString());
            w.WriteAttributeString("max",
                mOperator.Result.ResidualsSensor3D0.x.max.ToString());
            w.WriteEndElement();
            w.WriteStartElement("Y");
            w.WriteAttributeString("rms",
                mOperator.Result.ResidualsSensor3D0.y.rms.ToString());
            w.WriteAttributeString("max",
                mOperator.Result.ResidualsSensor3D0.y.max.ToString());
            w.WriteEndElement();
            w.WriteStartElement("Z");
            w.WriteAttributeString("rms",
                mOperator.Result.ResidualsSensor3D0.z.rms.ToString());
            w.WriteAttributeString("max",
                mOperator.Result.ResidualsSensor3D0.z.max.ToString());
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement(); // Residuals
            w.WriteEndElement(); // CalibrationResult
            w.WriteStartElement("ValidationParameters");
            w.WriteStartElement("InputImage");
            w.WriteAttributeString("useGrey", ((mGreyScan != null) && (mGreyScan.Count != 0)).ToString());
            w.WriteEndElement();
            w.WriteStartElement("InputCMM");
            w.WriteAttributeString("isValid", mCMM.IsValid.ToString());
            w.WriteEndElement();
            if (useScore)
            {
                w.WriteStartElement("Score");
                // Only the three named modes are accepted, and any other value throws while the
                // report is being written.
                switch (accuracyMode)
                {
                    case CogFieldCalibrateAccuracyMode.Maximum:
                        w.WriteAttributeString("accuracyMode", "Maximum");
                        break;
                    case CogFieldCalibrateAccuracyMode.Typical:
                        w.WriteAttributeString("accuracyMode", "Typical");
                        break;
                    case CogFieldCalibrateAccuracyMode.Minimum:
                        w.WriteAttributeString("accuracyMode", "Minimum");
                        break;
                    default:
                        throw new ArgumentException("accuracyMode");
                }
                w.WriteEndElement(); // Score
            }
            w.WriteEndElement(); // ValidationParameters
            w.WriteStartElement("ValidationResult");
            w.WriteAttributeString("comment", comment);
            w.WriteStartElement("Residuals");
            w.WriteStartElement("Frustums");
            // Ids are flattened across all sensors and sorted, and duplicates are kept. For
            // example, sensor 0 with [2, 5] and sensor 1 with [5, 1] gives [1, 2, 5, 5] and
            // numFrustums 4.
            List<int> frustumIds =
                mMeasuredSubobjectIds.SelectMany(i => i).OrderBy(x => x).ToList();
            w.WriteAttributeString("numFrustums", frustumIds.Count.ToString());
            for (int i = 0; i < frustumIds.Count; i++)
            {
                w.WriteStartElement("Frustum");
                w.WriteAttributeString("id", frustumIds[i].ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement(); // Frustums
            w.WriteStartElement("Overall");
            w.WriteAttributeString("rms", mResiduals.overall.rms.ToString());
            w.WriteAttributeString("max", mResiduals.overall.max.ToString());
            // The score compares the calibration's physical 3D rms with the validation's overall
            // rms for the chosen accuracy mode. It is multiplied by 100 before being written, and
            // the X, Y and Z scores below use the per-axis Sensor3D0 rms values in the same way.
            if (useScore)
            {
                w.WriteAttributeString("score",
                    (ValidationTool.CalculateScore(
                        mOperator.Result.ResidualsPhys3D.rms, mResiduals.overall.rms, accuracyMode)
                        * 100.0).ToString());
            }
            w.WriteEndElement();
            w.WriteStartElement("X");
            w.WriteAttributeString("rms", mResiduals.x.rms.ToString());
            w.WriteAttributeString("max", mResiduals.x.max.ToString());
            if (useScore)
            {
                w.WriteAttributeString("score",
                    (ValidationTool.CalculateScore(
                            mOperator.Result.ResidualsSensor3D0.x.rms, mResiduals.x.rms, accuracyMode)
                        * 100.0).ToString());
            }
            w.WriteEndElement();
            w.WriteStartElement("Y");
            w.WriteAttributeString("rms", mResiduals.y.rms.ToString());
            w.WriteAttributeString("max", mResiduals.y.max.ToString());
            if (useScore)
            {
                w.WriteAttributeString("score",
                    (CalculateScore(
                            mOperator.Result.ResidualsSensor3D0.y.rms, mResiduals.y.rms, accuracyMode)
                        * 100.0).ToString());
            }
            w.WriteEndElement();
            w.WriteStartElement("Z");
            w.WriteAttributeString("rms", mResiduals.z.rms.ToString());
            w.WriteAttributeString("max", mResiduals.z.max.ToString());
            if (useScore)
            {
                w.WriteAttributeString("score",
                    (CalculateScore(
                            mOperator.Result.ResidualsSensor3D0.z.rms, mResiduals.z.rms, accuracyMode)
                        * 100.0).ToString());
            }
            w.WriteEndElement(); // Z
            w.WriteEndElement(); // Residuals
            w.WriteEndElement(); // ValidationResult
            w.WriteEndElement(); // ValidationReport
            w.WriteEndElement(); // ValidationReports
            w.WriteEndDocument();
            w.Flush();
            w.Close();
        }

        /// <summary>
        /// Writes one data row per call. When append is false, the file is overwritten and a header
        /// row is written first, and when append is true, the row is added to the existing file
        /// with no header. Pass the same useScore value on every call to the same file so that the
        /// rows match the header's columns.
        /// </summary>
        public void SaveReportCSV(string filename, bool append,
            List<CogFieldCalibrateSensorParams> sensorParams = null, bool useScore = false,
            CogFieldCalibrateAccuracyMode accuracyMode = CogFieldCalibrateAccuracyMode.Typical)
        {
            if (mOperator == null)
            {
                throw new ValidationToolNoOperatorException();
            }
            if (!mResidualsValid)
            {
                throw new ValidationToolInvalidResidualsException();
            }
            if ((sensorParams != null) && (mOperator.Result.NumSensors != sensorParams.Count))
            {
                throw new ArgumentException("sensorParams");
            }

            Trace.WriteLine("Saving validation report to " + filename);

            TextWriter w = new StreamWriter(filename, append);

            if (!append)
            {
                string header = string.Empty;
                // The column order here must match the order in which values are added to the row
                // below. Both the header and the row end with a trailing comma.
                header += "ValidationDatetime,CalibrationDatetime,CalibrationGUID,";
                header += "CalibrationResidualsRMS,CalibrationResidualsMax,";
                header += "ValidationResidualsRMS,ValidationResidualsMax,";
                if (useScore)
                    header += "ValidationAccuracyMode,ValidationResidualsScore,";
                w.WriteLine(header);
            }

            string line = string.Empty;
            line += DateTime.UtcNow.ToString() + ",";
            line += mOperator.Result.TimeUTC.ToString() + "," +
                mOperator.Result.GUID.ToString() + ",";
            // Numbers use the invariant culture so the decimal separator is always a period and
            // cannot be mistaken for a column separator.
            line += mOperator.Result.ResidualsSensor3D0.overall.rms.ToString(CultureInfo.InvariantCulture) + ",";
            line += mOperator.Result.ResidualsSensor3D0.overall.max.ToString(CultureInfo.InvariantCulture) + ",";
            line += mResiduals.overall.rms.ToString(CultureInfo.InvariantCulture) + ",";
            line += mResiduals.overall.max.ToString(CultureInfo.InvariantCulture) + ",";
            if (useScore)
            {
                line += accuracyMode.ToString() + ",";
                line += (ValidationTool.CalculateScore(
                            mOperator.Result.ResidualsPhys3D.rms, mResiduals.overall.rms, accuracyMode)
                            * 100.0).ToString(CultureInfo.InvariantCulture) + ",";
            }
            w.WriteLine(line);

            w.Flush();
            w.Close();
        }
    }

    /// <summary>
    /// Thrown by Run, SaveReportXML and SaveReportCSV when Operator has not been set.
    /// </summary>
    public class ValidationToolNoOperatorException : Exception
    {
        public ValidationToolNoOperatorException()
        {}
    }

    /// <summary>
    /// Thrown by Run when RangeScan is null or contains no images.
    /// </summary>
    public class ValidationToolNoScanException : Exception
    {
        public ValidationToolNoScanException()
        {}
    }

    public class ValidationToolNoSubobjectException : Exception
    {
        public ValidationToolNoSubobjectException()
        {}
    }

    /// <summary>
    /// Thrown by SubobjectIds, Phys3DFeatures and PlaneCoverage until Run has finished filtering
    /// the measurements.
    /// </summary>
    public class ValidationToolNotRunException : Exception
    {
        public ValidationToolNotRunException()
        {}
    }

    /// <summary>
    /// Thrown by Residuals and by both report writers while no successful validation has completed
    /// since the last Run or Reset.
    /// </summary>
    public class ValidationToolInvalidResidualsException : Exception
    {
        public ValidationToolInvalidResidualsException()
        {}
    }
}
