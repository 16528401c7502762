/*
 * Redirects type lookups while objects are deserialized: the formatter passes each recorded
 * assembly and type name to BindToType, which asks IsATypeInNewAssembly whether the pair is on a
 * fixed list. A listed name recorded under a Cognex.VisionPro.Core assembly name, but not a
 * CorePlus one, is resolved through CogTypeResolveUtils in an assembly name with "VisionPro.Core"
 * replaced by "VisionPro". Every other name, whatever assembly was recorded, is looked up in the
 * assembly that holds this binder. The binder has no fields, so calls share no state.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Reflection;

namespace Cognex.VisionPro.Implementation.Internal
{
    ///<summary>
    ///To manage legacy files with types defined in new assembly after CoreSplit.
    ///</summary>
    internal sealed class PellaRioProCoreTypeBinder : SerializationBinder
    {
        /// <summary>
        /// Returns true only when the assembly name contains "Cognex.VisionPro.Core" but not
        /// "Cognex.VisionPro.CorePlus", and the type name is one of the listed full names or one of
        /// the listed short names under the Cognex.VisionPro.Exceptions prefix. The CorePlus test
        /// must follow the Core test because "Cognex.VisionPro.CorePlus" contains
        /// "Cognex.VisionPro.Core" and would otherwise pass it. Contains and Equals compare
        /// ordinally and case-sensitively, while StartsWith uses the current culture. A null
        /// assemblyName throws at the first test; a null typeName throws only once both assembly
        /// tests have passed.
        /// </summary>
        private bool IsATypeInNewAssembly(string assemblyName, string typeName)
        {
            //only a type that is in the new assembly "Cognex.VisionPro.Core" would ask this check.
            if (!assemblyName.Contains("Cognex.VisionPro.Core"))
            {
                // Names from any assembly without that substring go to BindToType's fallback,
                // which looks them up in the executing assembly.
                return false;
            }

            // do not deserialize a type defined in CorePlus
            if (assemblyName.Contains("Cognex.VisionPro.CorePlus"))
                return false;

            #region for each type added post CoreSplit for the copmatibilty purpose, the name must be mentioned here.


            // each type is to be added in the following sequence to make it easy to check and maintain:
            #region Types in CoreSplit1.ivu

            if (typeName.Equals("Cognex.VisionPro.CogAddSpaceConstants"))
            {
                // A match needs the whole namespace-qualified name: "CogAddSpaceConstants" alone,
                // a different letter case, or a nested type written with '+' does not match.
                return true;
            }

            // Adding another relocated type means adding another exact check of this form; since
            // each check either returns true or falls through, its position among them does not
            // change the result.
            if (typeName.Equals("Cognex.VisionPro.CogSpaceTreePathnameConstants"))
            {
                return true;
            }

            // Event handler names are matched exactly like the other names; the binder compares
            // strings only and never inspects what kind of type a name denotes.
            if (typeName.Equals("Cognex.VisionPro.CogSpaceAddedEventHandler"))
            {
                return true;
            }

            if (typeName.Equals("Cognex.VisionPro.CogTreeAddedEventHandler"))
            {
                return true;
            }

            if (typeName.Equals("Cognex.VisionPro.CogNameChangedEventHandler"))
            {
                return true;
            }

            if (typeName.Equals("Cognex.VisionPro.CogTransformChangedEventHandler"))
            {
                return true;
            }

            if (typeName.Equals("Cognex.VisionPro.CogSubtreeDeletedEventHandler"))
            {
                return true;
            }

            if (typeName.Equals("Cognex.VisionPro.CogSubtreeMovedEventHandler"))
            {
                return true;
            }
            #region  namespace Cognex.VisionPro.Exceptions



            #region Exceptions objects


            #region CogSpaceTreeException

            // Exception names are checked in two steps, the namespace prefix here and then the
            // short name below. A name under any other namespace skips the whole block and reaches
            // the final false.
            if (typeName.StartsWith("Cognex.VisionPro.Exceptions."))
            {
                // Replace removes every occurrence, not only the leading one; for
                // "Cognex.VisionPro.Exceptions.CogFileReadException" it yields
                // "CogFileReadException". A name in a deeper namespace such as
                // "Cognex.VisionPro.Exceptions.Sub.X" leaves "Sub.X", which matches no check.
                string name = typeName.Replace("Cognex.VisionPro.Exceptions.", "");
                // Each short name is compared in full, so a listed name followed by anything else,
                // a '+' nested type for instance, is rejected.
                if (name.Equals("CogSpaceTreeDuplicateChildNameException"))
                {
                    // A true here ends the method and later checks are never reached, so listing a
                    // name twice would change nothing.
                    return true;
                }

                if (name.Equals("CogSpaceTreeFixturedSpaceNameCollisionException"))
                {
                    return true;
                }


                if (name.Equals("CogSpaceTreeInvalidNameSyntaxException"))
                {
                    return true;
                }


                if (name.Equals("CogSpaceTreeNameNotInTreeException"))
                {
                    return true;
                }


                if (name.Equals("CogSpaceTreeNameNotUniqueException"))
                {
                    return true;
                }



                #endregion

                #region CogSecurityViolationException

                if (name.Equals("CogSecurityViolationException"))
                {
                    return true;
                }

                #endregion

                #region CogImageException

                if (name.Equals("CogImageNoPixelsException"))
                {
                    return true;
                }

                if (name.Equals("CogImageAllocatedException"))
                {
                    return true;
                }


                if (name.Equals("CogImageAllocateSizeException"))
                {
                    return true;
                }


                if (name.Equals("CogImageClippedException"))
                {
                    return true;
                }


                if (name.Equals("CogImageBadCoordException"))
                {
                    return true;
                }


                if (name.Equals("CogImageBadTypeException"))
                {
                    return true;
                }


                if (name.Equals("CogImageNoTreeException"))
                {
                    return true;
                }


                if (name.Equals("CogImageBadSelectedSpaceNameException"))
                {
                    return true;
                }

                #endregion

                #region CogTransformException

                if (name.Equals("CogTransformNotLinearException"))
                {
                    return true;
                }


                if (name.Equals("CogTransformSingularPointException"))
                {
                    return true;
                }


                if (name.Equals("CogTransformSingularException"))
                {
                    return true;
                }


                if (name.Equals("CogTransformCantPopEmptyComposedException"))
                {
                    return true;
                }


                if (name.Equals("CogTransformTooFewPointsLinFitException"))
                {
                    return true;
                }

                #endregion

                #region CogUnexpectedException
                if (name.Equals("CogTimeoutExpiredException"))
                {
                    return true;
                }


                if (name.Equals("CogCanceledException"))
                {
                    return true;
                }


                if (name.Equals("CogInternalErrorException"))
                {
                    return true;
                }


                if (name.Equals("CogUnsupportedHardwareException"))
                {
                    return true;
                }
                #endregion

                #region CogFileException
                if (name.Equals("CogFileOpenException"))
                {
                    return true;
                }


                if (name.Equals("CogFileReadException"))
                {
                    return true;
                }


                if (name.Equals("CogFileWriteException"))
                {
                    return true;
                }


                if (name.Equals("CogNoFileOpenException"))
                {
                    return true;
                }


                if (name.Equals("CogBadFileFormatException"))
                {
                    return true;
                }


                if (name.Equals("CogBadFileModeException"))
                {
                    return true;
                }

                #endregion

                #region CogShapeException
                if (name.Equals("CogShapeNotRectangleException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeNotAffineRectException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeNoCompositeChildrenException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeCoordinatesMustDifferException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeDegeneratePolygonException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeCannotEncloseException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeDegenerateShapeException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeComplexPolygonException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeCantParentShapeException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeCannotConvertException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeBadContourSegTypeException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeBadContourSegConnException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeAddWontBreakContourException"))
                {
                    return true;
                }


                if (name.Equals("CogShapePenKeyInUseException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeBadContourSegmentSetException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeBadContourChainClosureException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeDegenerateContourException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeAlreadyAShapeModelException"))
                {
                    return true;
                }


                if (name.Equals("CogShapeDegenerateEllipticalArcSegException"))
                {
                    return true;
                }
                #endregion

                #region CogOperatorException
                if (name.Equals("CogOperatorNoInputImageException"))
                {
                    return true;
                }


                if (name.Equals("CogOperatorNotTrainedException"))
                {
                    return true;
                }


                if (name.Equals("CogOperatorInvalidRegionException"))
                {
                    return true;
                }


                if (name.Equals("CogOperatorNoTrainImageException"))
                {
                    return true;
                }


                if (name.Equals("CogOperatorNoRunParamsException"))
                {
                    return true;
                }


                if (name.Equals("CogOperatorInvalidShapeException"))
                {
                    return true;
                }
                #endregion

                #region CogToolException
                if (name.Equals("CogToolNoOperatorException"))
                {
                    return true;
                }


                if (name.Equals("CogToolNoResultException"))
                {
                    return true;
                }
                #endregion

                #region CogToolBlockException
                if (name.Equals("CogToolSpaceNameMismatchException"))
                {
                    return true;
                }
                #endregion

                #region CogRLEBufferException
                if (name.Equals("CogRLEBufferNotInitializedException"))
                {
                    return true;
                }


                if (name.Equals("CogRLEBufferCombineFailedException"))
                {
                    return true;
                }


                if (name.Equals("CogRLEBufferCombineSubImageSizeException"))
                {
                    return true;
                }


                if (name.Equals("CogRLEBufferCombineSubImageOffsetException"))
                {
                    return true;
                }


                if (name.Equals("CogRLEBufferCombineSubImageExtentException"))
                {
                    return true;
                }
                #endregion

                #region CogIOException
                if (name.Equals("CogIOLineNotEnabledException"))
                {
                    return true;
                }


                if (name.Equals("CogIOLineCannotEnableException"))
                {
                    return true;
                }
                #endregion

                #region CogMathException
                if (name.Equals("CogMathUnsupportedGeometryException"))
                {
                    return true;
                }
                #endregion

                #region CogIteratorException
                if (name.Equals("CogIteratorInvalidIteratorException"))
                {
                    return true;
                }


                if (name.Equals("CogIteratorInvalidPositionException"))
                {
                    return true;
                }


                if (name.Equals("CogIteratorEndOfContainerException"))
                {
                    return true;
                }
                #endregion

                #region CogCollectionException
                if (name.Equals("CogCollectionInvalidIndexException"))
                {
                    return true;
                }


                if (name.Equals("CogCollectionInvalidKeyException"))
                {
                    return true;
                }


                if (name.Equals("CogCollectionKeyNotFoundException"))
                {
                    return true;
                }


                if (name.Equals("CogCollectionDuplicateItemException"))
                {
                    return true;
                }


                if (name.Equals("CogCollectionDuplicateKeyException"))
                {
                    return true;
                }


                if (name.Equals("CogCollectionNullItemException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqException
                // CogAcqException is itself accepted here, whereas the family names
                // CogImageException, CogTransformException and CogShapeException used as headings
                // above have no check of their own and fall through to false.
                if (name.Equals("CogAcqException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqBadVideoFormatException
                if (name.Equals("CogAcqBadVideoFormatException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqTimeoutException
                if (name.Equals("CogAcqTimeoutException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqInvalidROIException
                if (name.Equals("CogAcqInvalidROIException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqOverrunException
                if (name.Equals("CogAcqOverrunException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqBadTicketException
                if (name.Equals("CogAcqBadTicketException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqOldTicketException
                if (name.Equals("CogAcqOldTicketException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqNoFrameGrabberException
                if (name.Equals("CogAcqNoFrameGrabberException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqWrongTriggerModelException
                if (name.Equals("CogAcqWrongTriggerModelException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqMissedException
                if (name.Equals("CogAcqMissedException"))
                {
                    return true;
                }

                #endregion

                #region CogAcqAbnormalException
                if (name.Equals("CogAcqAbnormalException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqNotAllowedForSlaveException
                if (name.Equals("CogAcqNotAllowedForSlaveException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqCannotSlaveException
                if (name.Equals("CogAcqCannotSlaveException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqTimingException
                if (name.Equals("CogAcqTimingException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqHardwareInUseException
                if (name.Equals("CogAcqHardwareInUseException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqNoCamerasException
                if (name.Equals("CogAcqNoCamerasException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqOtherFifoErrorException
                if (name.Equals("CogAcqOtherFifoErrorException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqNoOutstandingStartsException
                if (name.Equals("CogAcqNoOutstandingStartsException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqEnelbeVexrunException
                // The name is compared exactly as spelled here; a recorded name spelled any other
                // way does not match.
                if (name.Equals("CogAcqEnelbeVexrunException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqTooManyStartsException
                if (name.Equals("CogAcqTooManyStartsException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqCannotCreateFifoException
                if (name.Equals("CogAcqCannotCreateFifoException"))
                {
                    return true;
                }
                #endregion

                #region CogAcqRegisterAccessException
                if (name.Equals("CogAcqRegisterAccessException"))
                {
                    // If the prefix matched but none of the short names did, control leaves the
                    // block and reaches the final false.
                    return true;
                }

                #endregion

                #endregion
            }

            #endregion

            #endregion

            #endregion


            // Returning false sends the name to BindToType's fallback, so an exception or other
            // type left off the list is looked up in the executing assembly under its recorded
            // type name.
            return false;
        }


        /// <summary>
        /// Called by the formatter with the assembly and type names stored in the stream; the Type
        /// it returns is the one the formatter builds.
        /// </summary>
        public sealed override Type BindToType(string assemblyName, string typeName)
        {
            if (IsATypeInNewAssembly(assemblyName, typeName))
            {
                // For a recorded assembly "Cognex.VisionPro.Core, Culture=neutral" this gives
                // "Cognex.VisionPro, Culture=neutral". Replace is ordinal, changes every
                // occurrence and touches only that substring, so the rest of the full assembly
                // name, such as culture and key token, is carried over unchanged.
                string asname = assemblyName.Replace("VisionPro.Core", "VisionPro");
                // The argument is the assembly-qualified form; for CogAddSpaceConstants it reads
                // "Cognex.VisionPro.CogAddSpaceConstants, Cognex.VisionPro, Culture=neutral".
                return CogTypeResolveUtils.ResolveType
                    (typeName + ", " + asname);
            }
            else
            {
               // This branch ignores assemblyName: every unlisted name, including a
               // Cognex.VisionPro.Core name not on the list, is looked up in the assembly
               // containing this binder. Type.GetType(string) returns null instead of throwing
               // when the type isn't found there, and a SerializationBinder that returns null
               // leaves the formatter to bind the recorded names itself.
               return Type.GetType(
            String.Format(
                "{0}, {1}",
                typeName,
                Assembly.GetExecutingAssembly().FullName));
            }

        }
    }
}
