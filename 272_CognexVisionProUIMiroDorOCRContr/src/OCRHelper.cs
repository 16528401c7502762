/*
 * Converts an OCR result into a class-item-to-shape assignment collection with one assignment per
 * character result. Each assignment pairs the character's first class-score item with a copy of
 * its bounding rectangle. A null result or a null character list yields an empty collection.
 */
using System;
using System.Linq;
using MivaNix;
using MivaNix.Core.Implementation;
using MivaNix.ELCore;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;
using MivaNix.Implementation.Serialization;
using Cognex.Rbbt;
using MivaNix.ELCore.Implementation;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls {
    static class OCRHelper {
        public static ClassItemToShapeAssignmentCollection Convert(OCRResult results) {
            // The collection is sized to the character count, or to zero when the result or its
            // character list is null.
            ClassItemToShapeAssignmentCollection assignments = new ClassItemToShapeAssignmentCollection(results?.CharacterResults?.Count ?? 0);
            if (results?.CharacterResults == null) return assignments;
            foreach (OCRCharacterResult character in results.CharacterResults)
                assignments.Add(new OCRClassItemToShapeAssignment(
                    character.ClassScores.First().ClassItem, character.BoundingRectangle.Copy(CopyShapeConstants.All)));
            return assignments;
        }
    }
}
