/*
 * Presents both OCR training assignments and OCR recognition results through a single
 * ICharacterAssignment, so that the controls can treat both sources alike. The constructor
 * overload chooses a private adapter, and every public member forwards to that adapter. The
 * training adapter reads the wrapped assignment live on each access. The result adapter fixes its
 * shape, character and score when it is built. GetOriginalAssignment hands back the wrapped object
 * when it has the requested type.
 */
using MivaNix;
using MivaNix.ELCore;
using MivaNix.ImageProcessing;
using MivaNix.MiroDor;
using System;
using System.Linq;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public class CharacterAssignment : ICharacterAssignment
    {
        /// <summary>
        /// The adapter is set by either constructor and cannot be null.
        /// </summary>
        private readonly ICharacterAssignment _assignment;

        /// <summary>
        /// OCRClassItemToShapeAssignment和OCRCharacterResult拥有相同的数据，需要分别进行处理，设计的方式对OCR的支持不好，但控件只支持OCR，需要进行适配
        /// 故添加额外的适配层
        /// </summary>
        /// <param name="assignment"></param>
        public CharacterAssignment(OCRClassItemToShapeAssignment assignment)
        {
            _assignment = new OCRClassItemToShapeAssignmentAdapter(assignment);
        }

        public CharacterAssignment(OCRCharacterResult assignment)
        {
            _assignment = new OCRCharacterResultAdapter(assignment);
        }

        public IShape Shape
        {
            get => _assignment.Shape;
        }

        public ClassItem Character
        {
            get => _assignment.Character;
        }

        public double Score
        {
            get => _assignment.Score;
        }

        /// <summary>
        /// Handlers are attached to the adapter's event, so subscribers follow the wrapped object's
        /// own change notifications.
        /// </summary>
        public event EventHandler<ChangedEventArgs> Changed
        {
            add => _assignment.Changed += value;
            remove => _assignment.Changed -= value;
        }

        /// <summary>
        /// The result is null when the type does not match; for example, asking for
        /// OCRCharacterResult from an instance built over a training assignment returns null.
        /// </summary>
        public T GetOriginalAssignment<T>() where T : class => _assignment.GetOriginalAssignment<T>();

        private class OCRClassItemToShapeAssignmentAdapter : ICharacterAssignment
        {
            private readonly OCRClassItemToShapeAssignment _assignment;

            public OCRClassItemToShapeAssignmentAdapter(OCRClassItemToShapeAssignment assignment)
            {
                _assignment = assignment;
            }

            public IShape Shape => _assignment.Shape;

            /// <summary>
            /// The as cast yields null when the class item is not a ClassItem.
            /// </summary>
            public ClassItem Character => _assignment.ClassItem as ClassItem;

            public double Score => _assignment.TrainingConfidence;

            public event EventHandler<ChangedEventArgs> Changed
            {
                add => _assignment.Changed += value;
                remove => _assignment.Changed -= value;
            }

            /// <summary>
            /// Two adapters are equal when they wrap equal assignments, and GetHashCode delegates
            /// to the same object to stay consistent with this.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj != null
                       && GetType() == obj.GetType()
                       && _assignment.Equals(((OCRClassItemToShapeAssignmentAdapter)obj)._assignment);
            }

            public override int GetHashCode()
            {
                return _assignment.GetHashCode();
            }

            public T GetOriginalAssignment<T>() where T : class => _assignment as T;
        }

        private class OCRCharacterResultAdapter : ICharacterAssignment
        {
            private readonly OCRCharacterResult _result;
            /// <summary>
            /// Shape returns this copy taken at construction, not the result's current
            /// BoundingRectangle; it is null when the result has none.
            /// </summary>
            private readonly RectangleAffine _boundingRectangle;
            public OCRCharacterResultAdapter(OCRCharacterResult result)
            {
                _result = result;
                _boundingRectangle = result.BoundingRectangle?.Copy(CopyShapeConstants.All);
                // The first entry of ClassScores is used as the winning class. When ClassScores is
                // null or empty, Character is null and Score is -1.
                var max = result.ClassScores?.FirstOrDefault();
                this.Character = max?.ClassItem;
                this.Score = max?.Score ?? -1;
            }

            public IShape Shape => _boundingRectangle;

            public ClassItem Character { get; }

            public double Score { get; }

            public event EventHandler<ChangedEventArgs> Changed;

            public T GetOriginalAssignment<T>() where T : class => _result as T;
        }
    }
}
