/*
 * Treats the subrecords of an input-image record as a list of rectangle annotations, each stored
 * as a record keyed by its name with Category and Description child records. AddImageAnnotation
 * writes that shape and GetImageAnnotations reads it back into CogVerificationImageAnnotation
 * objects. RemoveImageAnnotation deletes by key. All three act directly on mRecord, the record
 * passed to the constructor.
 */
using System;
using System.Collections.Generic;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// Adds annotation handling on top of the typed ICogImage value of the wrapped record.
    /// </summary>
    public class CogVerificationInputImageContainer : CogVerificationValueContainer<ICogImage>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CogVerificationInputImageContainer(ICogRecord record)
            : base(record)
        {
        }

        /// <summary>
        /// Get the image annotation data.
        /// </summary>
        public CogVerificationImageAnnotation[] GetImageAnnotations()
        {
            List<CogVerificationImageAnnotation> list = new List<CogVerificationImageAnnotation>();
            foreach (ICogRecord subrecord in this.mRecord.SubRecords)
            {
                // Only subrecords whose content type is exactly CogRectangle are treated as
                // annotations. Other children are ignored.
                if (typeof(CogRectangle) == subrecord.ContentType)
                {
                    try
                    {
                        string annotationName = subrecord.RecordKey;
                        // If a rectangle subrecord lacks Category or Description, or a lookup
                        // throws, the exception is swallowed and that subrecord is skipped. An
                        // empty list gives an empty array, not null.
                        string category = subrecord.SubRecords["Category"].Content as string;
                        string description = subrecord.SubRecords["Description"].Content as string;
                        ICogGraphicInteractive graphic = subrecord.Content as ICogGraphicInteractive;
                        CogVerificationImageAnnotation annotation =
                            new CogVerificationImageAnnotation(annotationName, category, description, graphic);
                        list.Add(annotation);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Add a new image annotation record.
        /// </summary>
        public void AddImageAnnotation(CogVerificationImageAnnotation annotation)
        {
            ICogRecord paramsInputsImageRecord = this.mRecord;
            if (annotation == null)
            {
                throw new ArgumentNullException("annotation");
            }
            else if (paramsInputsImageRecord.SubRecords.ContainsKey(annotation.AnnotationName))
            {
                throw new ArgumentException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyNotUnique", annotation.AnnotationName));
            }
            else if (null != annotation.Graphic && 
                typeof(CogRectangle) != annotation.Graphic.GetType())
            {
                // The comparison is on the exact runtime type, so a subclass of CogRectangle is
                // also rejected. A null graphic is allowed.
                throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerificationData_NotCogRectangle"));
            }

            // With a null graphic, the content type is still CogRectangle, so GetImageAnnotations
            // returns that annotation with a null Graphic.
            Type graphicType = null != annotation.Graphic ? annotation.Graphic.GetType() : typeof(CogRectangle);
            CogRecord record = new CogRecord
                (annotation.AnnotationName,
                graphicType,
                CogRecordUsageConstants.OriginalInspectionRecord | 
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                annotation.Graphic,
                annotation.AnnotationName);
            // The Category and Description children use the exact keys that GetImageAnnotations
            // looks up, which keeps add and read in step.
            record.SubRecords.Add(new CogRecord
                ("Category",
                typeof(string),
                CogRecordUsageConstants.OriginalInspectionRecord | 
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                annotation.Category,
                "Category"));
            record.SubRecords.Add(new CogRecord
                ("Description",
                typeof(string), 
                CogRecordUsageConstants.OriginalInspectionRecord | 
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                annotation.Description, 
                "Description"));
            paramsInputsImageRecord.SubRecords.Add(record);
        }

        /// <summary>
        /// Remove an image annotation using the annotationName identifier
        /// </summary>
        public void RemoveImageAnnotation(string annotationName)
        {
            ICogRecord paramsInputsImageRecord = this.mRecord;
            // Any subrecord with this key is removed, whether or not it is a rectangle annotation.
            // A missing key throws ArgumentException.
            if (!paramsInputsImageRecord.SubRecords.ContainsKey(annotationName))
            {
                throw new ArgumentException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyNotFound", annotationName));
            }
            paramsInputsImageRecord.SubRecords.Remove(annotationName);
        }

    }
}
