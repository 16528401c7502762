/*
 * Declares a script-aliased ArrayBuffer type with a settable byte length, and its IsView method
 * throws NotImplementedException when called.
 */
using System;

namespace Cognex.Designer.InSight.IO.Deserialization {

    [Core.TypeName("ArrayBuffer")]
    public class ArrayBuffer : SkeletonBase {

        [Core.ScriptAlias("js", "byteLength")]
        public int Length { get; set; }

        [Core.ScriptAlias("js", "isView")]
        public bool IsView(object arg) {
            throw new NotImplementedException(ExceptionMessage);
        }
    }
}
