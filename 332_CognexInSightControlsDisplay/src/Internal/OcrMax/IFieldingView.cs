/*
 * Describes the fielding editor view that a presenter drives: a fielding results string with its
 * selection, a bank of fielding definitions, an editor for one user character and definition,
 * length and index options, and the final apply step. InvokeRequired and BeginInvoke mirror the
 * Windows Forms control members, so a caller on another thread can marshal updates onto the view's
 * UI thread. Most members are setters, so the view holds display state while the presenter owns
 * the data.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System;
    using System.Collections.Generic;

    public interface IFieldingView
    {
        bool InvokeRequired { get; }

        IAsyncResult BeginInvoke(Delegate method);

        //////////////////////////////////////////////////////////////
        // The Fielding Results group
        //////////////////////////////////////////////////////////////

        bool FieldingStringReadonly { set; }

        /// <summary>
        /// Together with the selection start, this gives the user's current selection in the
        /// fielding string as a start index and a character count.
        /// </summary>
        int FieldingStringSelectionLength { get; }

        int FieldingStringSelectionStart { get; }

        string CharacterCountText { set; }

        //////////////////////////////////////////////////////////////
        // The Fielding Bank group
        //////////////////////////////////////////////////////////////

        void AddFieldingItem(FieldingDefinition definition, bool readOnly);

        void RemoveFieldingItem(FieldingDefinition entry);

        /// <summary>
        /// As with adding, the readOnly flag is given per entry, so an entry's editability can
        /// change on update.
        /// </summary>
        void UpdateFieldingItem(FieldingDefinition entry, bool readOnly);

        void SelectFieldingItem(FieldingDefinition entry);

        string CharacterDefinitionText { set; }

        //////////////////////////////////////////////////////////////
        // FieldingDefinition  group
        //////////////////////////////////////////////////////////////

        void UserCharacterFocus();

        bool UserCharacterEnabled { set; }

        string UserCharacterText { set; }

        bool UserDefinitionEnabled { set; }

        string UserDefinitionText { set; }

        bool AddEnabled { set; }

        bool DeleteEnabled { set; }

        bool EnabledEnabled { set; }

        //////////////////////////////////////////////////////////////////
        // The Options group
        //////////////////////////////////////////////////////////////////

        void InitializeMinimumStringLength(int minValue, int maxValue, int currentValue);

        /// <summary>
        /// Each Initialize call sets a control's allowed range and its current value together,
        /// while the matching Value setters below take only a value.
        /// </summary>
        void InitializeMaximumStringLength(int minValue, int maxValue, int currentValue);

        void InitializeMaximumStartIndex(int minValue, int maxValue, int currentValue);

        void InitializeMinimumEndIndex(int minValue, int maxValue, int currentValue);

        int MaximumStringLengthValue { set; }

        int MinimumStringLengthValue { set; }

        int MaximumStartIndexValue { set; }

        int MinimumEndIndexValue { set; }

        bool UseVariableLengthFieldingChecked { set; }

        bool IgnoreUnfieldedCharacterChecked { set; }

        bool MaximumStringLengthEnabled { set; }

        bool MinimumStringLengthEnabled { set; }

        bool MaximumStartIndexEnabled { set; }

        bool MinimumEndIndexEnabled { set; }

        bool UseVariableLengthFieldingEnabled { set; }

        bool IgnoreUnfieldedCharacterEnabled { set; }

        //////////////////////////////////////////////////////////////
        // The OK and Cancel buttons
        //////////////////////////////////////////////////////////////

        void ApplyChanges(string fieldingString, string fieldingDefinition);

        /// <summary>
        /// Pairs the string with a list of TextSelection entries, so several spans of it can be
        /// marked at once.
        /// </summary>
        void SetFieldingString(string fieldingString, List<TextSelection> selections);
    }
}
