using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;

using Cognex.VisionPro;
using Cognex.FieldCalibration.Core;

namespace Cognex.FieldCalibrationApplication.Core
{
  /// <summary>
  /// Keeps, for each scan and each image (sensor) in it, the images, the detection results and the
  /// plane-coverage flags in parallel nested lists. All of them must keep the same shape.
  /// </summary>
  public class CalibrationTool
  {
    #region Constructors

    public CalibrationTool()
    {
      mSubject = new CogFieldCalibrate();
      CogFieldCalibrate.ActivateMaxThreads();
    }

    #endregion

    #region Exposed members

    /// <summary>
    /// Accessor to calibration subject.
    /// </summary>
    public CogFieldCalibrate Subject
    {
      get { return mSubject; }
    }

    /// <summary>
    /// Plane coverage threshold.
    /// </summary>
    public double PlaneCoverageThreshold
    {
      get { return mPlaneCoverageThreshold; }
      set
      {
        Trace.WriteLine("Setting plane coverage threshold to " + value);

        // The threshold is compared with coverage fractions, so only values from 0 to 1 are
        // accepted.
        if (value < 0.0 || value > 1.0)
          throw new ArgumentOutOfRangeException("PlaneCoverageThreshold");

        // The flags are rebuilt from the stored raw coverage using the new value, before the field
        // is assigned. Setting the same value again rebuilds nothing.
        if (mPlaneCoverageThreshold != value)
        {
          mSubobjectPlaneCoverage = new List<List<List<bool>>>();
          for (int i = 0; i < mPlaneCoverage.Count; i++)
          {
            mSubobjectPlaneCoverage.Add(new List<List<bool>>());
            for (int j = 0; j < mPlaneCoverage[i].Count; j++)
              mSubobjectPlaneCoverage[i].Add(CheckPlaneCoverage(mPlaneCoverage[i][j], value));
          }
        }

        mPlaneCoverageThreshold = value;
      }
    }

    /// <summary>
    /// Accessor to range image scans.
    /// </summary>
    public List<List<CogImage16Range>> RangeScans
    {
      get { return mRangeScans; }
    }

    /// <summary>
    /// Accessor to grey image scans.
    /// </summary>
    public List<List<CogImage16Grey>> GreyScans
    {
      get { return mGreyScans; }
    }

    /// <summary>
    /// Accessor to CMM.
    /// </summary>
    public CMMHandler CMM
    {
      get { return mCMM; }
    }

    /// <summary>
    /// Boolean flags for whether or not a feature was detected in corresponding range image.
    /// </summary>
    public List<List<bool>> FeatureDetected
    {
      get { return mFeatureDetected; }
    }

    /// <summary>
    /// Ids of subobjects on detected 3D features in range images.
    /// </summary>
    public List<List<List<int>>> SubobjectIds
    {
      get { return mSubobjectIds; }
    }

    /// <summary>
    /// Detected 3D features in range images.
    /// </summary>
    public List<List<List<List<List<double>>>>> Phys3DFeatures
    {
      get { return mPhys3DFeatures; }
    }

    /// <summary>
    /// Paralleling kernel transforms to detected 3D features in range images.
    /// </summary>
    public List<List<List<List<List<double>>>>> Model3DFeatures
    {
      get { return mModel3DFeatures; }
    }

    /// <summary>
    /// Booleans for whether or not corresponding frustum/subobject has coverage of a plane of along its spine.
    /// </summary>
    public List<List<List<bool>>> SubobjectPlaneCoverage
    {
      get { return mSubobjectPlaneCoverage; }
    }

    /// <summary>
    /// Booleans flags for whether or not corresponding subobject is valid.
    /// </summary>
    /// <remarks>A subobject is invalid iff its subobject id is negative, or poor plane coverage.</remarks>
    public List<List<List<bool>>> SubobjectIsValid
    {
      get
      {
        var tmpList = mSubobjectPlaneCoverage.ToList();
        for (int i = 0; i < tmpList.Count; i++)
          for (int j = 0; j < tmpList[i].Count; j++)
            for (int k = 0; k < tmpList[i][j].Count; k++)
              tmpList[i][j][k] = mSubobjectIds[i][j][k] >= 0 ? tmpList[i][j][k] : false;

        return tmpList;
      }
    }

    /// <summary>
    /// Ids of valid subobjects.
    /// </summary>
    /// <remarks>A subobject is valid iff its subobject id is nonnegative, and has exceeded the plane coverage threshold.</remarks>
    public List<List<List<int>>> ValidSubobjectIds
    {
      get
      {
        var retList = new List<List<List<int>>>();
        // isValid is indexed exactly like mSubobjectIds, so the kept ids follow their original
        // order.
        var isValid = SubobjectIsValid;
        for (int i = 0; i < mSubobjectIds.Count; i++)
        {
          retList.Add(new List<List<int>>());
          for (int j = 0; j < mSubobjectIds[i].Count; j++)
          {
            retList.Last().Add(new List<int>());
            for (int k = 0; k < mSubobjectIds[i][j].Count; k++)
              if (isValid[i][j][k])
                retList.Last().Last().Add(mSubobjectIds[i][j][k]);
          }
        }

        return retList;
      }
    }

    /// <summary>
    /// Boolean for whether or not calibration was successfully computed.
    /// </summary>
    public bool IsComputed
    {
      get { return mSubject.IsCalibrated; }
    }

    #endregion

    #region Static helper methods

    private static List<bool> CheckPlaneCoverage(List<List<double>> planeCoverage, double threshold)
    {
      Trace.WriteLine("Checking plane coverage w/ threshold " + threshold);

      var retList = new List<bool>();
      for (int i = 0; i < planeCoverage.Count; i++)
        retList.Add(planeCoverage[i].All(p => p >= threshold));

      return retList;
    }

    /// <summary>
    /// Checks validity of subobject ids in a vertical scan.
    /// </summary>
    /// <param name="subobjectIds">Subobject ids of a vertical scan.</param>
    /// <param name="minNumFrustums">Minimum number of frustums required in a vertical scan.</param>
    /// <returns>Index of sensor with most subobjects.</returns>
    public static int CheckSubojectIdsInVerticalScan(List<List<int>> subobjectIds, int minNumFrustums)
    {
      if (subobjectIds == null)
        throw new ArgumentNullException("subojectIds");
      if (subobjectIds.Count == 0)
        throw new ArgumentException("subojectIds");

      for (int i = 0; i < subobjectIds.Count; i++)
        if (subobjectIds[i] == null)
          throw new ArgumentNullException("subojectIds[" + i + "]");

      var maxNumSubobjects = 0;
      var maxScanIndex = 0;
      for (int i = 0; i < subobjectIds.Count; i++)
      {
        // The checks run in a fixed order per sensor: unresolved (negative) ids first, then
        // duplicates, then the size comparison.
        if (subobjectIds[i].Any(id => id < 0))
          throw new CalibrationToolUnresolvedSubobjectIdException();

        var duplicates = subobjectIds[i].GroupBy(x => x).Where(x => x.Count() > 1).Select(x => x.Key).ToList();
        if (duplicates.Count > 0)
        {
          var duplicatesStr = string.Empty;
          for (int j = 0; j < duplicates.Count; j++)
          {
            if (j > 0)
              duplicatesStr += ", ";
            duplicatesStr += duplicates[j];
          }

          throw new CalibrationToolDuplicateSubobjectIdException(duplicatesStr);
        }

        // The strict comparison keeps the first sensor on a tie. For example, counts {3, 5, 5}
        // select index 1.
        if (maxNumSubobjects < subobjectIds[i].Count)
        {
          maxNumSubobjects = subobjectIds[i].Count;
          maxScanIndex = i;
        }
      }

      if (maxNumSubobjects < minNumFrustums)
        throw new CalibrationToolNotEnoughSubojectsException();

      // Every sensor's ids must be a subset of the largest sensor's ids. For example, {1,2}
      // against {1,2,3} passes, but {4} fails.
      for (int i = 0; i < subobjectIds.Count; i++)
        if (subobjectIds[i].Except(subobjectIds[maxScanIndex]).Any())
          throw new CalibrationToolUnreferencedSubobjectIdException();

      return maxScanIndex;
    }

    /// <summary>
    /// Checks validity of subobject ids in a horizontal scan.
    /// </summary>
    /// <param name="subobjectIds">Subobject ids of a horizontal scan.</param>
    /// <param name="numSensors">Expected number of sensors in a horizontal scan.</param>
    /// <param name="useReferenceSubobjectIds">Specifies whether or not to check using a different scan to reference subobject ids.</param>
    /// <param name="referenceSubobjectIds">Reference subobject ids of the horizontal scan (used only if specified to do so).</param>
    public static void CheckSubojectIdsInHorizonScans(List<List<List<int>>> subobjectIds, int numSensors, bool useReferenceSubobjectIds, List<int> referenceSubobjectIds)
    {
      if (subobjectIds == null)
        throw new ArgumentNullException("subojectIds");
      if (subobjectIds.Count == 0)
        throw new ArgumentException("subojectIds");

      for (int i = 0; i < subobjectIds.Count; i++)
      {
        if (subobjectIds[i] == null)
          throw new ArgumentNullException("subojectIds[" + i + "]");
        if (subobjectIds[i].Count == 0)
          throw new ArgumentException("subojectIds[" + i + "]");

        for (int j = 0; j < subobjectIds[i].Count; j++)
        {
          if (subobjectIds[i][j] == null)
            throw new ArgumentNullException("subojectIds[" + i + "][" + j + "]");
        }
      }

      if (useReferenceSubobjectIds)
      {
        if (referenceSubobjectIds == null)
          throw new ArgumentNullException("referenceSubobjectIds");
        if (referenceSubobjectIds.Count == 0)
          throw new ArgumentException("referenceSubobjectIds");
      
        // The reference list is checked as a single-sensor vertical scan. This rejects negative or
        // duplicate ids, and the minimum of its own count always holds.
        CheckSubojectIdsInVerticalScan(new List<List<int>>() { referenceSubobjectIds }, referenceSubobjectIds.Count);
      }

      var newSubobjectIds = new List<List<int>>();
      for (int i = 0; i < numSensors; i++)
        newSubobjectIds.Add(new List<int>());

      for (int i = 0; i < subobjectIds.Count; i++)
      {
        for (int j = 0; j < subobjectIds[i].Count; j++)
        {
          if (subobjectIds[i][j].Any(n => n < 0))
            throw new CalibrationToolUnresolvedSubobjectIdException();

          var duplicates = subobjectIds[i][j].GroupBy(x => x).Where(x => x.Count() > 1).Select(x => x.Key).ToList();
          if (duplicates.Count > 0)
          {
            var duplicatesStr = string.Empty;
            for (int k = 0; k < duplicates.Count; k++)
            {
              if (k > 0)
                duplicatesStr += ", ";
              duplicatesStr += duplicates[k];
            }

            throw new CalibrationToolDuplicateSubobjectIdException(duplicatesStr);
          }

          for (int k = 0; k < subobjectIds[i][j].Count; k++)
          {
            if (useReferenceSubobjectIds && !referenceSubobjectIds.Contains(subobjectIds[i][j][k]))
              throw new CalibrationToolUnreferencedSubobjectIdException(subobjectIds[i][j][k].ToString());

            // Builds a per-sensor union over all scans. Sensor index j must be below numSensors.
            if (!newSubobjectIds[j].Contains(subobjectIds[i][j][k]))
              newSubobjectIds[j].Add(subobjectIds[i][j][k]);
          }
        }
      }

      // A sensor that resolved no id in any scan is reported by its index.
      int unresolvedIndex = newSubobjectIds.FindIndex(n => n.Count == 0);
      if (unresolvedIndex >= 0)
        throw new CalibrationToolUnresolvedSensorException(unresolvedIndex.ToString());
    }

    /// <summary>
    /// Checks validity of subobject ids using only logical rules.
    /// </summary>
    /// <param name="subobjectIds">Subobject ids to check.</param>
    public static void CheckSubojectIdsForCommonErrors(List<List<List<int>>> subobjectIds)
    {
      if (subobjectIds == null)
        throw new ArgumentNullException("subojectIds");
      if (subobjectIds.Count == 0)
        throw new ArgumentException("subojectIds");

      for (int i = 0; i < subobjectIds.Count; i++)
      {
        if (subobjectIds[i] == null)
          throw new ArgumentNullException("subojectIds[" + i + "]");
        if (subobjectIds[i].Count == 0)
          throw new ArgumentException("subojectIds[" + i + "]");

        for (int j = 0; j < subobjectIds[i].Count; j++)
        {
          if (subobjectIds[i][j] == null)
            throw new ArgumentNullException("subojectIds[" + i + "][" + j + "]");
        }
      }

      for (int i = 0; i < subobjectIds.Count; i++)
      {
        for (int j = 0; j < subobjectIds[i].Count; j++)
        {
          if (subobjectIds[i][j].Any(id => id < 0))
            throw new CalibrationToolUnresolvedSubobjectIdException();

          var duplicates = subobjectIds[i][j].GroupBy(x => x).Where(x => x.Count() > 1).Select(x => x.Key).ToList();
          if (duplicates.Count > 0)
          {
            var duplicatesStr = string.Empty;
            for (int k = 0; k < duplicates.Count; k++)
            {
              if (k > 0)
                duplicatesStr += ", ";
              duplicatesStr += duplicates[k];
            }

            throw new CalibrationToolDuplicateSubobjectIdException(duplicatesStr);
          }
        }
      }
    }

    /// <summary>
    /// Checks validity of subobject ids for a vertical scan.
    /// </summary>
    /// <param name="subobjectIds">Subobject ids to check.</param>
    /// <param name="minNumFrustums">Minimum number of frustums required in a vertical scan.</param>
    /// <param name="newVerticalScanIndex">Index of a newly loaded vertical scan (use -1 if not checking a new vertical scan).</param>
    /// <remarks>If vertical scan index specified, check subobjects in new vertical scan, otherwise check subobjects in entire subobject id structure.</remarks>
    public static List<int> CheckSubojectIdsForVerticalErrors(List<List<List<int>>> subobjectIds, int minNumFrustums, int newVerticalScanIndex = -1)
    {
      Trace.WriteLine("Checking subobject ids for vertical errors w/ minNumFrustums " + minNumFrustums + ", newVerticalScanIndex " + newVerticalScanIndex);

      CheckSubojectIdsForCommonErrors(subobjectIds);

      // Only -1 or another negative value skips the new-scan check. Any non-negative index must
      // exist.
      if (newVerticalScanIndex >= subobjectIds.Count)
        throw new ArgumentOutOfRangeException("newVerticalScanIndex");

      var curNumSubobjects = 0;
      var curScanIndex = 0;
      var curSensorIndex = 0;

      // A newly added vertical scan must reach minNumFrustums on its own, counting only its best
      // sensor.
      if (newVerticalScanIndex >= 0)
      {
        Trace.WriteLine("\tchecking new vertical scan");
        for (int i = 0; i < subobjectIds[newVerticalScanIndex].Count; i++)
        {
          if (subobjectIds[newVerticalScanIndex][i].Count > curNumSubobjects)
          {
            curNumSubobjects = subobjectIds[newVerticalScanIndex][i].Count;
            curScanIndex = newVerticalScanIndex;
            curSensorIndex = i;
          }
        }
        Trace.WriteLine("\tnew vertical scan: numSubobjects " + curNumSubobjects + ", scanIndex " + curScanIndex + ", sensorIndex " + curSensorIndex);

        if (curNumSubobjects < minNumFrustums)
          throw new CalibrationToolNotEnoughSubojectsException();
      }

      // The master is the single sensor list with the most ids across all scans. Ties go to the
      // first one found in scan order and then sensor order.
      curNumSubobjects = 0;
      curScanIndex = 0;
      curSensorIndex = 0;
      for (int i = 0; i < subobjectIds.Count; i++)
      {
        for (int j = 0; j < subobjectIds[i].Count; j++)
        {
          if (subobjectIds[i][j].Count > curNumSubobjects)
          {
            curNumSubobjects = subobjectIds[i][j].Count;
            curScanIndex = i;
            curSensorIndex = j;
          }
        }
      }
      Trace.WriteLine("\tmaster scan: numSubobjects " + curNumSubobjects + ", scanIndex " + curScanIndex + ", sensorIndex " + curSensorIndex);

      if (curNumSubobjects < minNumFrustums)
        throw new CalibrationToolNotEnoughSubojectsException();

      // Empty sensor lists are allowed here. Every non-empty list must share at least one id with
      // the master.
      for (int i = 0; i < subobjectIds.Count; i++)
        for (int j = 0; j < subobjectIds[i].Count; j++)
          if (subobjectIds[i][j].Count > 0 && subobjectIds[i][j].Intersect(subobjectIds[curScanIndex][curSensorIndex]).ToList().Count == 0)
            throw new CalibrationToolUnreferencedSubobjectIdException();

      // The master's own list is returned, not a copy.
      return subobjectIds[curScanIndex][curSensorIndex];
    }

    /// <summary>
    /// Checks validity of subobject ids for a horizontal scan.
    /// </summary>
    /// <param name="subobjectIds">Subobject ids to check.</param>
    /// <param name="numHorizontalScans">Reference to number of horizontal scans.</param>
    /// <param name="newHorizontalScanIndex">Index of newly loaded horizontal scan (use -1 if not checking a new horizontal scan)</param>
    /// <remarks>If horizontal scan index specified, check subobjects in new horizontal scan, otherwise check subobjects in entire subobject id structure.</remarks>
    public static List<int> CheckSubojectIdsForHorizontalErrors(List<List<List<int>>> subobjectIds, out int numHorizontalScans, int newHorizontalScanIndex = -1)
    {
      Trace.WriteLine("Checking subobject ids for horizontal errors w/ newHorizontalScanIndex " + newHorizontalScanIndex);

      CheckSubojectIdsForCommonErrors(subobjectIds);

      if (newHorizontalScanIndex >= subobjectIds.Count)
        throw new ArgumentOutOfRangeException("newHorizontalScanIndex");

      if (newHorizontalScanIndex >= 0)
      {
        Trace.WriteLine("\tchecking new horizontal scan");
        // Reports the index of the first sensor in the new scan that resolved nothing.
        if (subobjectIds[newHorizontalScanIndex].Any(j => j.Count == 0))
          throw new CalibrationToolUnresolvedSensorException(subobjectIds[newHorizontalScanIndex].IndexOf(subobjectIds[newHorizontalScanIndex].First(j => j.Count == 0)).ToString());
      }

      numHorizontalScans = 0;
      var test = new List<int>();
      for (int i = 0; i < subobjectIds.Count; i++)
      {
        // A scan counts as a horizontal scan only if every sensor in it has at least one id.
        if (subobjectIds[i].All(j => j.Count > 0))
          numHorizontalScans++;

        for (int j = 0; j < subobjectIds[i].Count; j++)
          for (int k = 0; k < subobjectIds[i][j].Count; k++)
            if (!test.Contains(subobjectIds[i][j][k]))
              test.Add(subobjectIds[i][j][k]);
      }

      return test;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Resets the calibration tool.
    /// </summary>
    public void Reset()
    {
      Trace.WriteLine("Resetting calibration tool");

      mRangeScans.Clear();
      mGreyScans.Clear();
      mFeatureDetected.Clear();
      mSubobjectIds.Clear();
      mPlaneCoverage.Clear();
      mPhys3DFeatures.Clear();
      mModel3DFeatures.Clear();
      mSubobjectPlaneCoverage.Clear();
      mCMM.Clear();
      mSubject.Reset();
    }

    private void FeatureDetect(List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, int scanIndex, int sensorIndex, bool removeNegativeSubobjectId = true)
    {
      var scanSubobjectIds = new List<int>();
      var scanPhys3DFeatures = new List<List<List<double>>>();
      var scanModel3DFeatures = new List<List<List<double>>>();
      var scanPlaneCoverage = new List<List<double>>();
      var scanFeatureDetected = new List<bool>();

      // A scan loaded without grey images has a null entry, so detection then gets a null grey
      // image.
      var greyImage = mGreyScans[scanIndex] == null ? null : mGreyScans[scanIndex][sensorIndex];

      CogFieldCalibrate.DetectFeatures(mRangeScans[scanIndex][sensorIndex], greyImage, 
        frustumDescriptors, scanSubobjectIds, scanPhys3DFeatures, scanModel3DFeatures, scanPlaneCoverage, scanFeatureDetected);

      mSubobjectIds[scanIndex][sensorIndex].Clear();
      mPhys3DFeatures[scanIndex][sensorIndex].Clear();
      mModel3DFeatures[scanIndex][sensorIndex].Clear();
      mPlaneCoverage[scanIndex][sensorIndex].Clear();
      for (int i = 0; i < scanSubobjectIds.Count; i++)
      {
        // Skipping an entry skips it in all four lists at once, so ids, physical features, model
        // features and plane coverage stay aligned by index.
        if (removeNegativeSubobjectId && scanSubobjectIds[i] < 0)
          continue;

        mSubobjectIds[scanIndex][sensorIndex].Add(scanSubobjectIds[i]);
        mPhys3DFeatures[scanIndex][sensorIndex].Add(scanPhys3DFeatures[i]);
        mModel3DFeatures[scanIndex][sensorIndex].Add(scanModel3DFeatures[i]);
        mPlaneCoverage[scanIndex][sensorIndex].Add(scanPlaneCoverage[i]);
      }
      // Coverage flags are worked out with the threshold current at detection time. The
      // PlaneCoverageThreshold setter rebuilds them when the threshold changes later.
      mSubobjectPlaneCoverage[scanIndex][sensorIndex] = CheckPlaneCoverage(mPlaneCoverage[scanIndex][sensorIndex], mPlaneCoverageThreshold);

      mFeatureDetected[scanIndex][sensorIndex] = true;
    }

    /// <summary>
    /// Feature detects a scan.
    /// </summary>
    /// <param name="scanIndex">Index of the scan.</param>
    /// <param name="selectImages">Specifies whether or not to select specific images (ignore scan or image index otherwise).</param>
    /// <param name="imageIndex">Index of first image to feature detect.</param>
    /// <param name="numImages">Number of images to feature detect.</param>
    /// <param name="frustumDescriptors">Frustum descriptors for feature detection.</param>
    /// <param name="multithreaded">Specifies whether or not feature detection is allowed to run on multiple threads.</param>
    /// <param name="numThreads">Maximum degree of parallelism (only relevant if allowed to run on multiple threads).</param>
    public void FeatureDetectScan(int scanIndex, bool selectImages, int imageIndex, int numImages, List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, bool multithreaded, int numThreads)
    {
      Trace.WriteLine("Feature detecting (scan " + scanIndex + (selectImages ? (", image " + imageIndex + ":" + (imageIndex + numImages - 1)) : "") + ", multithreaded " + multithreaded.ToString() + ", numThreads " + numThreads + ")...");

      if (scanIndex < 0 || scanIndex >= mRangeScans.Count)
        throw new IndexOutOfRangeException("scanIndex");
      if (selectImages && imageIndex < 0)
        throw new IndexOutOfRangeException("imageIndex");
      // The selected range must lie inside the scan. For example, imageIndex 2 with numImages 3
      // needs at least 5 images.
      if (selectImages)
        if (numImages <= 0 || imageIndex + numImages > mRangeScans[scanIndex].Count)
          throw new IndexOutOfRangeException("numImages");
      if (multithreaded && numThreads <= 0)
        throw new ArgumentOutOfRangeException("numThreads");

      // Without a selection, every image in the scan is processed.
      if (!selectImages)
      {
        imageIndex = 0;
        numImages = mRangeScans[scanIndex].Count;
      }

      var parallelOptions = new ParallelOptions();
      // A degree of 1 makes Parallel.For run the images one at a time.
      parallelOptions.MaxDegreeOfParallelism = multithreaded ? numThreads : 1;

      Parallel.For(
        imageIndex,
        imageIndex + numImages,
        parallelOptions,
        j => FeatureDetect(frustumDescriptors, scanIndex, j));

      Trace.WriteLine("...finished feature detection");
    }

    /// <summary>
    /// Feature detects all scans.
    /// </summary>
    /// <param name="frustumDescriptors">Frustum descriptors for feature detection.</param>
    /// <param name="useDetectedFeatures">Check if features have already been detected from a previous feature detection? If so, don't redo feature detection.</param>
    /// <param name="multithreaded">Specifies whether or not feature detection is allowed to run on multiple threads.</param>
    /// <param name="numThreads">Maximum degree of parallelism (only relevant if allowed to run on multiple threads).</param>
    public void FeatureDetectAll(List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, bool useDetectedFeatures, bool multithreaded, int numThreads)
    {
      if (multithreaded && numThreads <= 0)
        throw new ArgumentOutOfRangeException("numThreads");

      int numImages = 0;
      for (int i = 0; i < mRangeScans.Count; i++)
        numImages += mRangeScans[i].Count;

      var parallelOptions = new ParallelOptions();
      // A degree of 1 makes Parallel.For run the images one at a time.
      parallelOptions.MaxDegreeOfParallelism = multithreaded ? numThreads : 1;

      Trace.WriteLine("Feature detecting all (numImages " + numImages + ", numThreads " + parallelOptions.MaxDegreeOfParallelism + ")...");

      // Each iteration writes only its own [scanIndex][image] slots. AddScan has already created
      // those slots, so no list is resized while threads run.
      Parallel.For(
        0,
        numImages,
        parallelOptions,
        (n) =>
        {
          int j = n;
          int scanIndex = 0;
          // Maps the flat index n onto a scan and an image within it by subtracting each scan's
          // image count in turn. For example, with scans of 3 and 2 images, n = 4 becomes
          // scanIndex 1, image 1.
          while (j >= mRangeScans[scanIndex].Count)
          {
            j -= mRangeScans[scanIndex].Count;
            scanIndex++;
          }

          // Detection runs again when the image was never detected or when reuse of earlier
          // results is not wanted.
          if (!mFeatureDetected[scanIndex][j] || !useDetectedFeatures)
            FeatureDetect(frustumDescriptors, scanIndex, j);
        });

      Trace.WriteLine("...finished feature detection");
    }

    /// <summary>
    /// Adds a scan.
    /// </summary>
    /// <param name="rangeScan">Range image scan to add.</param>
    /// <param name="greyScan">Grey image scan to add (specfy null if no scan).</param>
    /// <param name="appendScan">Specifies whether or not to append scan to existing scan (if true, specify scanIndex as well).</param>
    /// <param name="scanIndex">Scan index of scan to have images appended (or if specifying null for images, set only scan index).</param>
    public void AddScan(List<CogImage16Range> rangeScan, List<CogImage16Grey> greyScan, bool appendScan, int scanIndex)
    {
      Trace.WriteLine("Adding scan (numImages " + (rangeScan == null ? 0 : rangeScan.Count) + ") w/ appendScan " + appendScan.ToString() + ", scanIndex " + scanIndex);

      if (appendScan)
      {
        if (scanIndex < 0 || scanIndex >= mRangeScans.Count)
          throw new IndexOutOfRangeException("scanIndex");
      }
      if (rangeScan == null)
        throw new ArgumentNullException("rangeScan");
      if (rangeScan.Count == 0)
        throw new ArgumentException("rangeScan");
      if (greyScan != null && greyScan.Count != rangeScan.Count)
        throw new CalibrationToolInvalidRangeWithGreyScanException();
      // Grey images must be present for every scan or for none. The first scan decides which.
      if (mRangeScans.Count > 0 && mGreyScans.First() != null && greyScan == null)
        throw new CalibrationToolInvalidRangeWithGreyScanException();
      if (mRangeScans.Count > 0 && mGreyScans.First() == null && greyScan != null)
        throw new CalibrationToolInvalidRangeWithGreyScanException();

      if (!appendScan)
      {
        // A new scan always goes at the end. Its index is the count before the add.
        scanIndex = mRangeScans.Count;
        mRangeScans.Add(new List<CogImage16Range>());
        // A null placeholder marks a scan without grey images, which keeps mGreyScans indexed like
        // mRangeScans.
        if (greyScan != null)
          mGreyScans.Add(new List<CogImage16Grey>());
        else
          mGreyScans.Add(null);
        mFeatureDetected.Add(new List<bool>());
        mSubobjectIds.Add(new List<List<int>>());
        mPhys3DFeatures.Add(new List<List<List<List<double>>>>());
        mModel3DFeatures.Add(new List<List<List<List<double>>>>());
        mPlaneCoverage.Add(new List<List<List<double>>>());
        mSubobjectPlaneCoverage.Add(new List<List<bool>>());
      }
      
      // When appending, the new images follow the existing ones, and their per-image slots are
      // added in the same order.
      mRangeScans[scanIndex].AddRange(rangeScan);
      if (greyScan != null)
        mGreyScans[scanIndex].AddRange(greyScan);
      // Adds one empty slot per image in every parallel list, so detection can later fill them by
      // index. Detection flags start false.
      for (int i = 0; i < rangeScan.Count; i++)
      {
        mFeatureDetected[scanIndex].Add(false);
        mSubobjectIds[scanIndex].Add(new List<int>());
        mPhys3DFeatures[scanIndex].Add(new List<List<List<double>>>());
        mModel3DFeatures[scanIndex].Add(new List<List<List<double>>>());
        mPlaneCoverage[scanIndex].Add(new List<List<double>>());
        mSubobjectPlaneCoverage[scanIndex].Add(new List<bool>());
      }

      Trace.WriteLine("\tscanIndex " + scanIndex + ", numImages " + mRangeScans[scanIndex].Count);
    }

    /// <summary>
    /// Saves a scan to a CDB.
    /// </summary>
    /// <param name="filename">Destination path of CDB (ends in *.cdb).</param>
    /// <param name="scanIndex">Scan to save.</param>
    /// <param name="selectImages">Specifies whether or not to save specific images (ignore imagei index otherwise).</param>
    /// <param name="imageIndex">Index of first image to save.</param>
    /// <param name="numImages">Number of images to save.</param>
    public void SaveScan(string filename, int scanIndex, bool selectImages, int imageIndex, int numImages)
    {
      Trace.WriteLine("Saving scan " + scanIndex + (selectImages ? (", image " + imageIndex + ":" + (imageIndex + numImages - 1)) : "") + " to " + filename);

      if (string.IsNullOrEmpty(filename))
        throw new ArgumentException("filename");

      if (scanIndex < 0 || scanIndex >= mRangeScans.Count)
        throw new IndexOutOfRangeException("scanIndex");
      if (selectImages && imageIndex < 0)
        throw new IndexOutOfRangeException("imageIndex");
      if (selectImages && (numImages <= 0 || imageIndex + numImages > mRangeScans[scanIndex].Count))
        throw new IndexOutOfRangeException("imageIndex");

      if (selectImages)
      {
        // Grey images are indexed like range images, so the same range is taken from both.
        if (mGreyScans[scanIndex] != null)
          CDBHandler.SaveScan(filename, mRangeScans[scanIndex].GetRange(imageIndex, numImages).Cast<ICogImage>().ToList(), mGreyScans[scanIndex].GetRange(imageIndex, numImages));
        else
          CDBHandler.SaveScan(filename, mRangeScans[scanIndex].GetRange(imageIndex, numImages).Cast<ICogImage>().ToList(), null);
      }
      else
      {
        if (mGreyScans[scanIndex] != null)
          CDBHandler.SaveScan(filename, mRangeScans[scanIndex].Cast<ICogImage>().ToList(), mGreyScans[scanIndex]);
        else
          CDBHandler.SaveScan(filename, mRangeScans[scanIndex].Cast<ICogImage>().ToList(), null);
      }
    }

    /// <summary>
    /// Discard a scan (or images of a scan).
    /// </summary>
    /// <param name="scanIndex">Scan to discard.</param>
    /// <param name="singleImage">Specifies whether or not to discard specific image (ignore image index otherwise).</param>
    /// <param name="imageIndex">Index of image to discard.</param>
    public void DiscardScan(int scanIndex, bool singleImage, int imageIndex)
    {
      if (scanIndex < 0 || scanIndex >= mRangeScans.Count)
        throw new IndexOutOfRangeException("index");
      if (singleImage)
        if (imageIndex < 0 || imageIndex >= mRangeScans[scanIndex].Count)
          throw new IndexOutOfRangeException("imageIndex");

      // Removing one image removes its entry from every parallel list, so later indices stay
      // aligned.
      if (singleImage)
      {
        mRangeScans[scanIndex].RemoveAt(imageIndex);
        if (mGreyScans[scanIndex] != null)
          mGreyScans[scanIndex].RemoveAt(imageIndex);
        mFeatureDetected[scanIndex].RemoveAt(imageIndex);
        mSubobjectIds[scanIndex].RemoveAt(imageIndex);
        mPlaneCoverage[scanIndex].RemoveAt(imageIndex);
        mPhys3DFeatures[scanIndex].RemoveAt(imageIndex);
        mModel3DFeatures[scanIndex].RemoveAt(imageIndex);
        mSubobjectPlaneCoverage[scanIndex].RemoveAt(imageIndex);

        // A scan left with no images is removed completely, so no empty scan remains.
        if (mRangeScans[scanIndex].Count == 0)
          DiscardScan(scanIndex, false, 0);
      }
      else
      {
        // Whole-scan removal shifts the indices of every later scan down by one.
        mRangeScans.RemoveAt(scanIndex);
        mGreyScans.RemoveAt(scanIndex);
        mFeatureDetected.RemoveAt(scanIndex);
        mSubobjectIds.RemoveAt(scanIndex);
        mPlaneCoverage.RemoveAt(scanIndex);
        mPhys3DFeatures.RemoveAt(scanIndex);
        mModel3DFeatures.RemoveAt(scanIndex);
        mSubobjectPlaneCoverage.RemoveAt(scanIndex);
      }

      // Forces a collection so the memory held by the discarded images is released.
      GC.Collect();
    }

    /// <summary>
    /// Run the calibration.
    /// </summary>
    /// <param name="frustumDescriptors">Frustum descriptors for feature detection.</param>
    /// <param name="useDetectedFeatures">Check if features have already been detected from a previous feature detection? If so, don't redo feature detection.</param>
    /// <param name="multithreaded">Specifies whether or not feature detection is allowed to run on multiple threads.</param>
    /// <param name="numThreads">Maximum degree of parallelism (only relevant if allowed to run on multiple threads).</param>
    public void Run(List<CogFieldCalibrateFrustumDescriptor> frustumDescriptors, bool useDetectedFeatures, bool multithreaded, int numThreads, bool bIs926_950)
    {
      Trace.WriteLine("Running calibration tool");

      if (mRangeScans.Count == 0)
        throw new CalibrationToolNotEnoughScansException();
      if (multithreaded && numThreads <= 0)
        throw new ArgumentOutOfRangeException("numThreads");

      // Detection comes first, so every image has ids, features and coverage before the inputs are
      // built.
      FeatureDetectAll(frustumDescriptors, useDetectedFeatures, multithreaded, numThreads);

      var subobjectIds = new List<List<List<int>>>();
      var phys3DFeatures = new List<List<List<List<List<double>>>>>();
      var model3DFeatures = new List<List<List<List<List<double>>>>>();
      for (int i = 0; i < mSubobjectIds.Count; i++)
      {
        subobjectIds.Add(new List<List<int>>());
        phys3DFeatures.Add(new List<List<List<List<double>>>>());
        model3DFeatures.Add(new List<List<List<List<double>>>>());
        for (int j = 0; j < mSubobjectIds[i].Count; j++)
        {
          subobjectIds[i].Add(new List<int>());
          phys3DFeatures[i].Add(new List<List<List<double>>>());
          model3DFeatures[i].Add(new List<List<List<double>>>());
          for (int k = 0; k < mSubobjectIds[i][j].Count; k++)
          {
            // Subobjects that fail plane coverage are left out of calibration. Their id and both
            // feature sets are dropped together.
            if (!mSubobjectPlaneCoverage[i][j][k])
            {
              Trace.WriteLine("\tignoring scan " + i + ", sensor " + j + ", subobject " + k + " due to poor plane coverage");
              continue;
            }

            subobjectIds[i][j].Add(mSubobjectIds[i][j][k]);
            // Copies only the outer list of each feature for the calibration input.
            phys3DFeatures[i][j].Add(mPhys3DFeatures[i][j][k].ToList());
            model3DFeatures[i][j].Add(mModel3DFeatures[i][j][k].ToList());
          }
        }
      }
      // CMM data is passed together with its IsValid flag.
      mSubject.Calibrate(subobjectIds, phys3DFeatures, model3DFeatures, mCMM.IsValid, mCMM.SubobjectIds, mCMM.Phys3DFeatures, mCMM.Model3DFeatures, bIs926_950);
    }

    /// <summary>
    /// Loads a result.
    /// </summary>
    /// <param name="filename">Source path (ends in *.xml).</param>
    public void LoadResult(string filename)
    {
      mSubject.Result.Load(filename);
    }

    /// <summary>
    /// Saves a result.
    /// </summary>
    /// <param name="filename">Destination path (ends in *.xml).</param>
    public void SaveResult(string filename)
    {
      mSubject.Result.Save(filename);
    }

    /// <summary>
    /// Saves a result to MAT.
    /// </summary>
    /// <param name="filename">Destination path (ends in *.mat).</param>
    /// <param name="version">Version of current calibration tool</param>
    public void SaveResultMAT(string filename, string version)
    {
      if (string.IsNullOrEmpty(filename))
        throw new ArgumentException("filename");

      var sensor3DSpineTransformsM = new List<List<List<double>>>();
      var sensor3DSpineTransformsT = new List<List<double>>();
      var sensorSpineXformsM = new List<List< List<double>>>();
      var sensorSpineXformsT = new List<List<double>>();
      var calibrationMotionVectors = new List<double>();
      mSubject.Result.GetLinearXforms(sensor3DSpineTransformsM, sensor3DSpineTransformsT, sensorSpineXformsM, sensorSpineXformsT, calibrationMotionVectors);
      var sensorSpineXformsR = mSubject.Result.GetSensor3DFromPhys3DRigidXforms();

      using (var sw = new StreamWriter(filename))
      {
      string line;
      line = "%This was generated by the FieldCalibrationApplication"; sw.WriteLine(line);
      line = "%Version: " + version; sw.WriteLine(line);
      line = "%Date/time: " + System.DateTime.Now; sw.WriteLine(line);
      // The sensor count comes from the M transforms. The other lists are indexed with the same
      // count.
      var numSensors = sensor3DSpineTransformsM.Count;
      line = "sensor3DFromOriginalSensor3D_M = zeros(3,3," + numSensors + ");"; sw.WriteLine(line);
      line = "sensor3DFromOriginalSensor3D_T = zeros(3,1," + numSensors + ");"; sw.WriteLine(line);
      line = "sensor3DFromPhys3D_M = zeros(3,3," + numSensors + ");"; sw.WriteLine(line);
      line = "sensor3DFromPhys3D_T = zeros(3,1," + numSensors + ");"; sw.WriteLine(line);
      line = "sensor3DFromPhys3D_R = zeros(3,1," + numSensors + ");"; sw.WriteLine(line);
      // MATLAB pages are 1-based, so sensor i is written to page i + 1.
      for (int i = 0; i < numSensors; i++)
      {
        var sensor3DFromSpineTransformsM = "sensor3DFromOriginalSensor3D_M(:,:," + (i + 1) + ") = [";
        var sensor3DFromSpineTransformsT = "sensor3DFromOriginalSensor3D_T(:,:," + (i + 1) + ") = [";
        var sensor3DFromPhys3DM = "sensor3DFromPhys3D_M(:,:," + (i + 1) + ") = [";
        var sensor3DFromPhys3DT = "sensor3DFromPhys3D_T(:,:," + (i + 1) + ") = [";
        var sensor3DFromPhys3DR = "sensor3DFromPhys3D_R(:,:," + (i + 1) + ") = [";
        for (int j = 0; j < 3; j++)
        {
          if (j > 0)
          {
            // "; " separates rows. For example, an identity M is written as [1 0 0; 0 1 0; 0 0
            // 1];.
            sensor3DFromSpineTransformsM += "; ";
            sensor3DFromPhys3DM += "; ";
            sensor3DFromSpineTransformsT += "; ";
            sensor3DFromPhys3DT += "; ";
            sensor3DFromPhys3DR += "; ";
          }

          for (int k = 0; k < 3; k++)
          {
            if (k > 0)
            {
              sensor3DFromSpineTransformsM += " ";
              sensor3DFromPhys3DM += " ";
            }

            sensor3DFromSpineTransformsM += sensor3DSpineTransformsM[i][j][k];
            sensor3DFromPhys3DM += sensorSpineXformsM[i][j][k];
          }

          // T and R receive one value per row, giving 3x1 columns such as [tx; ty; tz];.
          sensor3DFromSpineTransformsT += sensor3DSpineTransformsT[i][j];
          sensor3DFromPhys3DT += sensorSpineXformsT[i][j];
          sensor3DFromPhys3DR += sensorSpineXformsR[i][j];
        }
        sensor3DFromSpineTransformsM += "];";
        sensor3DFromSpineTransformsT += "];";
        sensor3DFromPhys3DM += "];";
        sensor3DFromPhys3DT += "];";
        sensor3DFromPhys3DR += "];";
        sw.WriteLine(sensor3DFromSpineTransformsM);
        sw.WriteLine(sensor3DFromSpineTransformsT);
        sw.WriteLine(sensor3DFromPhys3DM);
        sw.WriteLine(sensor3DFromPhys3DT);
        sw.WriteLine(sensor3DFromPhys3DR);
      }

      // The motion vector is written as a 3x1 column made from the first three values.
      var sensorSpineXformsV = "motionVectorPhys3D = [";
      for (int i = 0; i < 3; i++)
      {
        if (i > 0)
          sensorSpineXformsV += "; ";
        sensorSpineXformsV += calibrationMotionVectors[i];
      }
      sensorSpineXformsV += "];";
      sw.WriteLine(sensorSpineXformsV);

      sw.Flush();
      sw.Close();
      }

      Trace.WriteLine("Saved calibration data to " + filename);
    }

    /// <summary>
    /// Saves the CMM to a text file.
    /// </summary>
    /// <param name="filename">Destination path.</param>
    /// <param name="version">Version of current calibration tool</param>
    public void SaveCMM(string filename, string version)
    {
      if (string.IsNullOrEmpty(filename))
        throw new ArgumentException("filename");

      var subobjectIdList = new List<int>();
      var phys3DFeatureList = new List<List<List<double>>>();
      var model3DFeatureList = new List<List<List<double>>>();
      mSubject.Result.GetSubobjectFeatures(subobjectIdList, phys3DFeatureList, model3DFeatureList);

      CMMHandler.Write(filename, subobjectIdList, phys3DFeatureList, model3DFeatureList, version);
    }

    #endregion

    #region Private members

    // subject
    private CogFieldCalibrate mSubject;

    // user input
    private double mPlaneCoverageThreshold = 0.8;
    /// <summary>
    /// The first dimension holds scans and the second holds images. Every computed list below
    /// follows this shape, and the per-image ones add a subobject dimension.
    /// </summary>
    private List<List<CogImage16Range>> mRangeScans = new List<List<CogImage16Range>>(); // first dim: scans, second dim: images
    /// <summary>
    /// A scan without grey images holds null here rather than an empty list.
    /// </summary>
    private List<List<CogImage16Grey>> mGreyScans = new List<List<CogImage16Grey>>();
    private CMMHandler mCMM = new CMMHandler();

    // computed
    private List<List<bool>> mFeatureDetected = new List<List<bool>>();
    /// <summary>
    /// The dimensions are scan, image and subobject. Entries are aligned by index with the feature
    /// and coverage lists.
    /// </summary>
    private List<List<List<int>>> mSubobjectIds = new List<List<List<int>>>();
    private List<List<List<List<List<double>>>>> mPhys3DFeatures = new List<List<List<List<List<double>>>>>();
    private List<List<List<List<List<double>>>>> mModel3DFeatures = new List<List<List<List<List<double>>>>>();
    private List<List<List<List<double>>>> mPlaneCoverage = new List<List<List<List<double>>>>();
    /// <summary>
    /// Derived from mPlaneCoverage and mPlaneCoverageThreshold, and rebuilt whenever either one
    /// changes.
    /// </summary>
    private List<List<List<bool>>> mSubobjectPlaneCoverage = new List<List<List<bool>>>();

    #endregion
  }
}
