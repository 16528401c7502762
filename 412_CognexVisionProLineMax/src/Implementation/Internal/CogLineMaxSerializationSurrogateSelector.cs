/*
 * Upgrades older serialized forms of the LineMax tool, operator, edge-detection parameters,
 * results, result and edge-point objects as they are deserialized. GetSurrogate hands a formatter
 * one of several nested surrogates, chosen by exact type. Each surrogate derives from
 * FormatSurrogate, which copies every stored entry into a fresh SerializationInfo under a name
 * produced by OnUpdateField, then reruns the object's deserialization constructor on the existing
 * instance. Subclasses override OnUpdateField to rename or convert specific fields, and some queue
 * actions that run only after the constructor has filled the object, because they need other
 * fields already loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Runtime.Serialization;
using System.Reflection;

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    public class CogLineMaxSerializationSurrogateSelector : System.Runtime.Serialization.SurrogateSelector
    {
        /// <summary>
        /// Each surrogate is wrapped by GetSurrogateForCyclicalReference so that its SetObjectData
        /// can fill the instance the formatter already allocated, which keeps references to that
        /// instance from elsewhere in the graph valid.
        /// </summary>
        private ISerializationSurrogate _toolSurrogate = FormatterServices.GetSurrogateForCyclicalReference(new ToolSurrogateSFOV());
        private ISerializationSurrogate _operatorSurrogate = FormatterServices.GetSurrogateForCyclicalReference(new OperatorSurrogate());
        private ISerializationSurrogate _edgeParamsSurrogate = FormatterServices.GetSurrogateForCyclicalReference(new EdgeDetectionParamsSurrogate());
        private ISerializationSurrogate _resultsSurrogate = FormatterServices.GetSurrogateForCyclicalReference(new ResultsSurrogate());
        private ISerializationSurrogate _resultSurrogate = FormatterServices.GetSurrogateForCyclicalReference(new ResultSurrogate());
        private ISerializationSurrogate _edgePointSurrogate = FormatterServices.GetSurrogateForCyclicalReference(new EdgePointSurrogate());
        private ISerializationSurrogate _formatSurrogate = FormatterServices.GetSurrogateForCyclicalReference(new FormatSurrogate());

        public CogLineMaxSerializationSurrogateSelector()
        {
        }

        /// <summary>
        /// Matching is by exact type, so a subclass of one of these types is not caught here and
        /// goes to the base selector; setting selector to this tells the formatter which selector
        /// supplied the surrogate.
        /// </summary>
        override public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
        {
            if (type == typeof(CogLineMaxTool))
            {
                selector = this;
                return _toolSurrogate;
            }
            else if (type == typeof(CogLineMax))
            {
                selector = this;
                return _operatorSurrogate;
            }
            else if (type == typeof(CogLineMaxEdgeDetectionParams))
            {
                selector = this;
                return _edgeParamsSurrogate;
            }
            else if (type == typeof(CogLineMaxResults))
            {
                selector = this;
                return _resultsSurrogate;
            }
            else if (type == typeof(CogLineMaxResult))
            {
                selector = this;
                return _resultSurrogate;
            }
            else if (type == typeof(CogLineMaxEdgePoint))
            {
                selector = this;
                return _edgePointSurrogate;
            }
            else
            {
                // If none of our version-safe classes serializes the object,
                // simply return the default.
                return base.GetSurrogate(type, context, out selector);
            }
        }

        /// <summary>
        /// Maps changes in CogLineMaxTool.
        /// </summary>
        private class FormatSurrogate : System.Runtime.Serialization.ISerializationSurrogate
        {
            /// <summary>
            /// Writing needs no field mapping: an ISerializable object writes itself in the current
            /// format, and only other objects fall through to CogSerializationSurrogate.
            /// </summary>
            public virtual void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                ISerializable v2 = obj as ISerializable;
                if (v2 != null)
                {
                    v2.GetObjectData(info, context);
                }
                else
                {
                    Debug.Assert(false);
                    CogSerializationSurrogate.GetObjectData(obj, info, context);
                }
            }

            /// <summary>
            /// Every entry goes through OnUpdateField exactly once, in stored order, and is added
            /// under its new name, so two old names mapping to the same new name would collide in
            /// transformedInfo.
            /// </summary>
            public virtual object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                String oldName = null;
                object oldValue = null;

                // The new info takes the runtime type of obj, so the constructor found below
                // belongs to the concrete class being restored.
                SerializationInfo transformedInfo = new SerializationInfo(obj.GetType(), new FormatterConverter());
                SerializationInfoEnumerator enumerator = info.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    oldName = null;
                    oldValue = null;
                    OnUpdateField(enumerator.Name, enumerator.Value, out oldName, out oldValue);
                    transformedInfo.AddValue(oldName, oldValue);
                }

                if (obj is ISerializable) // any object type derived from CogSerializable should have this interface
                {
                    Type[] types = new Type[] { typeof(SerializationInfo), typeof(StreamingContext) };

                    ConstructorInfo constructor =
                    obj.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, types, null);
                    if (constructor != null)
                    {
                        // Invoking the constructor with obj as the target runs it on the
                        // already-allocated instance instead of creating a new object, which is
                        // why obj itself is returned.
                        constructor.Invoke(obj, new object[] { transformedInfo, context});
                        return obj;
                    }
                }
                Debug.Assert(false);

                // Reached only when obj is not ISerializable or has no (SerializationInfo,
                // StreamingContext) constructor; the renamed info is still what gets applied.
                return CogSerializationSurrogate.SetObjectData(obj, transformedInfo, context);
            }

            // This is a code skeleton; derived classes must replace other fields they've renamed.
            protected virtual void OnUpdateField(String oldName, object oldValue, out String newName, out object newValue)
            {
                // Maps the underscore-lowercase convention to the m-prefix convention, e.g.
                // "_imageMask" becomes "mImageMask" and "_ab" becomes "mAb"; other names pass
                // through unchanged. Names must have at least two characters for the index checks.
                if (oldName[0] == '_' && Char.IsLower(oldName[1]))
                    newName = "m" + Char.ToUpper(oldName[1]) + oldName.Substring(2);
                else
                    newName = oldName;

                newValue = oldValue;
            }
        }

        private class ToolSurrogateSFOV : FormatSurrogate
        {
            /// <summary>
            /// Actions queued by OnUpdateField during one SetObjectData call and run against the
            /// finished tool; clearing at the start keeps actions from one tool from reaching the
            /// next.
            /// </summary>
            private List<System.Action<CogLineMaxTool>> _operations;

            /// <summary>
            /// True when the stored data has an "_imageMask" entry; OnUpdateField reads it to
            /// decide whether the run-record flags need converting.
            /// </summary>
            private bool _updateRunRecordSettings;
            public override object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                Type type;

                // Must be computed before base.SetObjectData, since that is where OnUpdateField
                // reads the flag.
                _updateRunRecordSettings = HasMember(info, "_imageMask", out type);

                // foresight: we may need to construct an ExpectedLineNormalGraphicManager as the manager imports data lazily.
                // we cannot construct it in the first upgrade path (1.0, 1.1) because we lack the ExpectedLineNormal property.
                if (!HasMember(info, "mExpectedLineNormalGraphicManager", out type))
                {
                    // The placeholder is added under the old-style name, so the base rename turns
                    // it into "mExpectedLineNormalGraphicManager" and the check in OnUpdateField
                    // queues its initialization.
                    info.AddValue("_expectedLineNormalGraphicManager", new CogLineNormalGraphicManager());
                }

                _operations.Clear();
                obj = base.SetObjectData(obj, info, context, selector);
                CogLineMaxTool tool = (CogLineMaxTool)obj;

                // Runs only after the constructor has populated the tool, so RunParams and
                // InputImage are available to the queued actions.
                foreach (System.Action<CogLineMaxTool> action in _operations)
                {
                    action(tool);
                }

                return obj;
            }

            protected override void OnUpdateField(String oldName, object oldValue, out String newName, out object newValue)
            {
                // Base renaming runs first, so the checks below compare m-prefixed names, e.g.
                // "_imageMask" gives "mImageMask" and then "mInputImageMask".
                base.OnUpdateField(oldName, oldValue, out newName, out newValue);

                // Port the RunParams
                if (newName == "mImageMask" || newName == "mImageMaskOffsetX" || newName == "mImageMaskOffsetY")
                {
                    newName = "mInput" + newName.Substring(1);
                }
                else if (newName == "mInputImage_LastRun" || newName == "mRegion_LastRun" || newName == "mImageMask_LastRun")
                {
                    // Pluralizes the last-run name, e.g. "mRegion_LastRun" becomes
                    // "mRegions_LastRun".
                    newName = newName.Substring(0, newName.Length - "_LastRun".Length) + "s_LastRun";
                }
                else if (newName == "mConsideredOutlierEdgePoints_LastRun")
                {
                    newName = "mConsideredOutliers_LastRun";
                }
                else if (newName == "mUnconsideredOutlierEdgePoints_LastRun")
                {
                    newName = "mUnconsideredOutliers_LastRun";
                }

                if (newValue is Morphable2SerializationHelper)
                {
                    Debug.Assert(newName == "mInputImage" || newName == "mRegion" ||
                                newName == "mInputImageMask" || newName == "mInputImageMaskOffsetX" || newName == "mInputImageMaskOffsetY" ||
                                newName == "mInputImages_LastRun" || newName == "mRegions_LastRun" || newName == "mImageMasks_LastRun");

                    // The stored value is wrapped in two helper layers; the real field value is
                    // the FieldValue of the inner Morphable1SerializationHelper.
                    object un = ((Morphable1SerializationHelper)((Morphable2SerializationHelper)newValue).FieldValue).FieldValue;
                    if (newName == "mInputImages_LastRun")
                    {
                        // Last-run fields now hold arrays, so a single stored value becomes a
                        // one-element array, and a null value stays null.
                        newValue = MakeArrayOrNull<ICogImage>(un);
                    }
                    else if (newName == "mRegions_LastRun")
                    {
                        newValue = MakeArrayOrNull<ICogRegion>(un);
                    }
                    else if (newName == "mImageMasks_LastRun")
                    {
                        newValue = MakeArrayOrNull<CogMaskGraphic>(un);
                    }
                    else
                    {
                        newValue = un;
                    }
                }

                // We need reuse the existing manager attached in the tool, loaded from the info.
                // If we allocated a new one, the UI would need to re-register
                // event handlers.
                if (newName == "mExpectedLineNormalGraphicManager")
                {
                    CogLineNormalGraphicManager manager = (CogLineNormalGraphicManager)newValue;
                    // Initialization is queued for the placeholder injected in SetObjectData, or
                    // for a stored manager that never received an angle.
                    if (oldName == "_expectedLineNormalGraphicManager" || manager.NormalAngle == null)
                    {
                        _operations.Add(new CogInitializableGraphicManager(manager).OnInitializeFromTool);
                    }
                }

                // The run-record names end in an underscore, so the base rename leaves them
                // unchanged and they are matched as stored.
                if (newName == "CurrentRecordEnable_")
                {
                    if (_updateRunRecordSettings)
                    {
                        // Older data lacks the ExpectedLineNormal bit, so it is added to the
                        // stored current-record flags.
                        newValue = ((CogLineMaxCurrentRecordConstants)oldValue) | CogLineMaxCurrentRecordConstants.ExpectedLineNormal;
                    }
                }
                else if (newName == "LastRunRecordEnable_")
                {
                    if (_updateRunRecordSettings)
                    {
                        // Shifts every stored last-run flag up by one bit position, e.g. a stored
                        // 5 becomes 10.
                        newValue = ((int)oldValue) << 1;
                    }
                }
            }

            /// <summary>
            /// The cast runs before the null test, so a non-null value of the wrong type throws
            /// InvalidCastException, while null gives a null array.
            /// </summary>
            private static T[] MakeArrayOrNull<T>(object first)
            {
                T[] array = new T[1];
                array[0] = (T) first;
                return first != null ? array : null;
            }

            /// <summary>
            /// Captures one manager so that its OnInitializeFromTool method can be queued as an
            /// Action on the tool.
            /// </summary>
            private class CogInitializableGraphicManager
            {
                private CogLineNormalGraphicManager _manager;
                public CogInitializableGraphicManager(CogLineNormalGraphicManager manager)
                {
                    _manager = manager;
                }

                public void OnInitializeFromTool(CogLineMaxTool tool)
                {
                    // Copies the tool's expected line normal and input image into the manager once
                    // the tool is fully deserialized.
                    _manager.NormalAngle = tool.RunParams.ExpectedLineNormal;
                    _manager.Image = tool.InputImage;
                }
            }

            /// <summary>
            /// Linear scan of all entries; on a match, type receives the stored object type,
            /// otherwise it stays null.
            /// </summary>
            private static bool HasMember(SerializationInfo info, string memberName, out Type type)
            {
                type = null;
                SerializationInfoEnumerator enumerator = info.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Name == memberName)
                    {
                        type = enumerator.ObjectType;
                        return true;
                    }
                }
                return false;
            }

            private static bool HasMember(SerializationInfo info, string memberName)
            {
                Type type;
                return HasMember(info, memberName, out type);
            }
        }

        private class OperatorSurrogate : FormatSurrogate
        {
            protected override void OnUpdateField(String oldName, object oldValue, out String newName, out object newValue)
            {
                base.OnUpdateField(oldName, oldValue, out newName, out newValue);

                // These explicit renames replace the base result, e.g. "_searchDirection" would
                // otherwise have become "mSearchDirection".
                if (oldName == "_searchDirection")
                    newName = "mExpectedLineNormal";
                else if (oldName == "_expectedLineNormalAngleTolerance")
                    newName = "mLineAngleTolerance";
                else if (oldName == "_featureGradientAngleTolerance")
                    newName = "mEdgeAngleTolerance";

                if (newName == "mExpectedLineNormal")
                {
                    // Older data stored the direction as a plain double, which is wrapped in a
                    // CogCoordinateSpaceAngle in the "." space; a stored angle object is kept as
                    // it is.
                    if (oldValue.GetType() == typeof(double))
                        newValue = new CogCoordinateSpaceAngle((double)oldValue, ".", 1e-10);

                    Debug.Assert(newValue != null);

                    ((CogCoordinateSpaceAngle)newValue).NormalizationMode = CogCoordinateSpaceAngleNormalizationModeConstants.RawNonNegative;
                }
            }
        }

        private class EdgeDetectionParamsSurrogate : FormatSurrogate
        {
            private List<System.Action<CogLineMaxEdgeDetectionParams>> _operations;

            public override object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                // Actions queued by OnUpdateField are cleared here and run after construction,
                // because the conversion needs the kernel size, which may come later in the entry
                // order.
                _operations.Clear();
                obj = base.SetObjectData(obj, info, context, selector);
                CogLineMaxEdgeDetectionParams edgeParams = (CogLineMaxEdgeDetectionParams)obj;

                foreach (System.Action<CogLineMaxEdgeDetectionParams> action in _operations)
                {
                    action(edgeParams);
                }

                return obj;
            }

            protected override void OnUpdateField(String oldName, object oldValue, out String newName, out object newValue)
            {
                base.OnUpdateField(oldName, oldValue, out newName, out newValue);

                // Only data containing "_projectionLength" gets the conversion, so data already
                // holding the newer value is left untouched.
                if (oldName == "_projectionLength")
                {
                    _operations.Add(OnUpdateProjectionLength);
                }
            }

            private static void OnUpdateProjectionLength(CogLineMaxEdgeDetectionParams edgeParams)
            {
                // The stored length is multiplied by the gradient kernel size, e.g. a stored
                // length of 3 with a kernel size of 2 becomes 6 pixels.
                edgeParams.ProjectionLengthInPixels = edgeParams.ProjectionLengthInPixels * edgeParams.GradientKernelSizeInPixels;
            }
        }

        private class ResultsSurrogate : FormatSurrogate
        {
            protected override void OnUpdateField(String oldName, object oldValue, out String newName, out object newValue)
            {
                base.OnUpdateField(oldName, oldValue, out newName, out newValue);

                // Both outlier lists keep their base names ("mConsideredOutliers",
                // "mUnconsideredOutliers"); only their values are turned into
                // CogLineMaxEdgePointCollection instances through CreateShallowCopy.
                if (oldName == "_consideredOutliers")
                {
                    System.Collections.Generic.IEnumerable<CogLineMaxEdgePoint> edgePoints =
                        (System.Collections.Generic.IEnumerable<CogLineMaxEdgePoint>)newValue;
                    newValue = CogLineMaxEdgePointCollection.CreateShallowCopy(edgePoints);
                }
                else if (oldName == "_unconsideredOutliers")
                {
                    System.Collections.Generic.IEnumerable<CogLineMaxEdgePoint> edgePoints =
                        (System.Collections.Generic.IEnumerable<CogLineMaxEdgePoint>)newValue;
                    newValue = CogLineMaxEdgePointCollection.CreateShallowCopy(edgePoints);
                }
            }
        }

        private class ResultSurrogate : FormatSurrogate
        {
            protected override void OnUpdateField(String oldName, object oldValue, out String newName, out object newValue)
            {
                base.OnUpdateField(oldName, oldValue, out newName, out newValue);

                if (oldName == "_edgePoints")
                {
                    // The stored edge points become the result's inliers, and the old found line
                    // becomes the found line segment.
                    newName = "mInliers";
                }
                else if (oldName == "_foundLine")
                {
                    newName = "mFoundLineSegment";
                }

                // Tested on oldName, since newName has already been replaced with "mInliers"
                // above; the value is turned into a CogLineMaxEdgePointCollection.
                if (oldName == "_edgePoints")
                {
                    System.Collections.Generic.IEnumerable<CogLineMaxEdgePoint> edgePoints =
                        (System.Collections.Generic.IEnumerable<CogLineMaxEdgePoint>)newValue;
                    newValue = CogLineMaxEdgePointCollection.CreateShallowCopy(edgePoints);
                }
            }
        }

        private class EdgePointSurrogate : FormatSurrogate
        {
            /// <summary>
            /// Edge points need only the generic underscore-to-m renaming from the base class.
            /// </summary>
            protected override void OnUpdateField(String oldName, object oldValue, out String newName, out object newValue)
            {
                base.OnUpdateField(oldName, oldValue, out newName, out newValue);
            }
        }
    }
}
