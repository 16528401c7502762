/*
 * Lets a user view and edit the OCR fielding string and the fielding character definitions, and
 * reads files that may live on a camera over FTP. FieldingDefinitionCollection holds fixed
 * predefined character sets plus user-defined ones, and turns them to and from a
 * semicolon-separated "c=chars" string. FieldingController sits between an IFieldingView and that
 * collection: view events edit the collection, the collection is written back to a string, and
 * ApplyChanges hands the string to the view. Setting edits go through an OcrMaxSetter and
 * OcrMaxFont.ExecuteSetter, and mInitializingCount suppresses view events while the controller
 * fills controls itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Ftp;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
   /// <summary>
   /// A run of characters in a string, given as a start index and a length; the controller uses it
   /// to mark runs of the fielding string.
   /// </summary>
   public class TextSelection
   {
      public int Start { get; set; }
      public int Length { get; set; }

      /// <summary>
      /// Empty selection at index 0.
      /// </summary>
      public TextSelection() : this(0, 0)
      {
      }

      public TextSelection(int start, int length)
      {
         Start = start;
         Length = length;
      }
   }

   /// <summary>
   /// One fielding character (Char) and the set of characters it stands for (Definition); Enabled
   /// decides whether lookups and serialization use it.
   /// </summary>
   public class FieldingDefinition
   {
      public char Char;
      public string Description;

      /// <summary>
      /// Kept free of repeated characters by the Definition setter; derived classes may assign it
      /// directly to skip that filtering.
      /// </summary>
      protected string mDefinition = string.Empty;
      public bool Enabled = true;

      public FieldingDefinition()
      {
      }

      /// <summary>
      /// The setter keeps only the first occurrence of each character, in order, so "aabca" is
      /// stored as "abc"; a null value throws when the loop runs over it.
      /// </summary>
      public virtual string Definition
      {
         get { return mDefinition; }
         set
         {
            mDefinition = string.Empty;
            foreach (char c in value)
            {
               if (!mDefinition.Contains(c))
                  mDefinition += c;
            }
         }
      }

      /// <summary>
      /// A Char of '\0' marks a definition with no character yet; it shows as an empty name rather
      /// than a NUL character.
      /// </summary>
      public string Name
      {
         get
         {
            if (Char == '\0')
               return string.Empty;
            return Char.ToString(CultureInfo.InvariantCulture);
         }
      }
   }

   /// <summary>
   /// A built-in definition whose character set is fixed at construction.
   /// </summary>
   sealed class PredefinedDefinition : FieldingDefinition
   {
      public PredefinedDefinition(char character, string definition)
      {
         this.Char = character;
         // Assigned to the field directly so the constructor's string is stored without going
         // through the Definition setter.
         this.mDefinition = definition;
      }

      public override string Definition
      {
         get { return base.Definition; }
         // Assignments are ignored, so a predefined character set cannot be changed from outside.
         set { }
      }
   }

   /// <summary>
   /// Holds the predefined and user-defined fielding definitions and converts them to and from the
   /// fielding definition string.
   /// </summary>
   public class FieldingDefinitionCollection
   {
      /// <summary>
      /// Flag values combine: PREDEFINED and USERDEFINED choose which lists are searched, and
      /// ENABLED limits matches to enabled entries.
      /// </summary>
      [Flags]
      public enum FindOption
      {
         PREDEFINED = 1,
         USERDEFINED = 2,
         ENABLED = 4,
         ALL_ENABLED = 1 + 2 + 4,
         ALL = 0xFF
      }

      readonly List<FieldingDefinition> mUserDefinitions = new List<FieldingDefinition>();
      /// <summary>
      /// Created per instance, so each collection has its own predefined objects and its own
      /// Enabled flags for them; no character appears twice in this list.
      /// </summary>
      readonly FieldingDefinition[] mPredefinedDefinitions = new FieldingDefinition[]
      {
         new PredefinedDefinition('*', InSightDisplay.OcrMaxFieldingWildcardValue) { Description = InSightDisplay.OcrMaxFieldingWildcardDescription },
         new PredefinedDefinition('N', "0123456789") { Description = InSightDisplay.OcrMaxFieldingDecimalDescription },
         new PredefinedDefinition('A', "ABCDEFGHIJKLMNOPQRSTUVWXYZ") { Description = InSightDisplay.OcrMaxFieldingUpperCaseDescription },
         new PredefinedDefinition('a', "abcdefghijklmnopqrstuvwxyz") { Description = InSightDisplay.OcrMaxFieldingLowerCaseDescription },
         new PredefinedDefinition('H', "0123456789ABCDEF") { Description = InSightDisplay.OcrMaxFieldingUpperHexDescription },
         new PredefinedDefinition('h', "0123456789abcdef") { Description = InSightDisplay.OcrMaxFieldingLowerHexDescription },
         new PredefinedDefinition('O', "01234567") { Description = InSightDisplay.OcrMaxFieldingOctalDescription },
      };

      /// <summary>
      /// Compares by reference against the collection's own predefined objects, so only entries
      /// from PredefinedDefinitions count as predefined.
      /// </summary>
      public bool IsPredefined(FieldingDefinition c)
      {
         return mPredefinedDefinitions.Contains(c);
      }

      /// <summary>
      /// Splits "k=v;k=v" into a map from key character to characters; entries whose key is not one
      /// character, or that do not split into exactly two parts, are dropped. For
      /// "A=xy;A=12;BC=1;D=e=f" the result is A→"xy12" only, because repeated keys are joined in
      /// order and "BC" and "D=e=f" are skipped.
      /// </summary>
      Dictionary<char, string> ParseDefinitionString(string definitionString)
      {
         Dictionary<char, string> lookup = new Dictionary<char, string>();
         string[] definitions = definitionString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
         foreach (string definition in definitions)
         {
            string[] definitionSplit = definition.Split(new char[] {'='}, StringSplitOptions.None);
            if (definitionSplit.Length == 2 && definitionSplit[0].Length == 1)
            {
               char definitionKey = definitionSplit[0][0];
               string value = string.Empty;
               // The TryGetValue result is overwritten on both branches; the lookup only decides
               // whether to join onto an earlier value.
               if (lookup.TryGetValue(definitionKey, out value))
               {
                  value = value + definitionSplit[1];
               }
               else
               {
                  value = definitionSplit[1];
               }
               lookup[definitionKey] = value;
            }
         }

         return lookup; 
      }

      /// <summary>
      /// Applies a definition string on top of the current state; user definitions whose character
      /// does not appear in the string are left as they are. For "N=N" the built-in N is disabled
      /// and nothing is added; for "N=01" the built-in N is disabled and an enabled user N with
      /// "01" is updated or added.
      /// </summary>
      public void Initialize(string fieldDefinitionArg)
      {
         Dictionary<char, string> lookup = ParseDefinitionString(fieldDefinitionArg);
         foreach (KeyValuePair<char, string> definitions in lookup)
         {
            char definitionKey = definitions.Key;
            string definitionValue = definitions.Value;

            // Disable predefined definitions
            FieldingDefinition fielding = Find(definitionKey, FindOption.PREDEFINED);
            if (fielding != null)
            {
               // Any mention of a predefined character in the string turns the built-in off,
               // because a user definition of that character takes its place.
               fielding.Enabled = false;
               // if the defined value is identical it stays disabled
               if (definitionValue.Length == 1 && definitionValue[0] == definitionKey)
                  continue;
            }

            // Change any enabled user definitions for this character
            fielding = Find(definitionKey, FindOption.USERDEFINED | FindOption.ENABLED);
            // Only an enabled user definition is reused, so a disabled user entry with the same
            // character stays untouched and a new entry is added beside it.
            if (fielding != null)
            {
               fielding.Definition = definitionValue;
            }

            else // otherwise add as new fielding definition
            {
               fielding = new FieldingDefinition()
               {
                  Char = definitionKey,
                  Definition = definitionValue,
                  Enabled = true,
                  Description = InSightDisplay.OcrMaxFieldingUserDefinedDescription
               };
               mUserDefinitions.Add(fielding);
            }
         }
      }

      /// <summary>
      /// Writes the state back in the form Initialize reads: first "c=c" for each disabled built-in
      /// that has no user definition of that character, then "c=chars" for each enabled user
      /// definition that has a character. With N disabled and an enabled user X of "ab" the result
      /// is "N=N;X=ab". Entries with '\0' or disabled user entries are not written.
      /// </summary>
      public override string ToString()
      {
         StringBuilder fieldDefinition = new StringBuilder(255/*high max length*/);
         // Empty before the first entry and ";" afterwards, so no leading separator is written.
         string keyDelimiter = string.Empty;

         // first add disabled predefined definitions
         foreach (FieldingDefinition c in mPredefinedDefinitions)
         {
            // it is identical to the builtin only the disable flag is saved
            if (!c.Enabled && Find(c.Char, FindOption.USERDEFINED) == null)
            {
               fieldDefinition.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}={2}", 
                  keyDelimiter, c.Char, c.Char);
               keyDelimiter = ";";
            }
         }

         foreach (FieldingDefinition c in mUserDefinitions)
         {
            if (c.Enabled && c.Char != '\0')
            {
               fieldDefinition.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}={2}", 
                  keyDelimiter, c.Char, c.Definition);
               keyDelimiter = ";";
            }
         }
         return fieldDefinition.ToString();
      }

      /// <summary>
      /// Returns the internal array itself, so changes to its elements change this collection.
      /// </summary>
      public FieldingDefinition[] PredefinedDefinitions
      {
         get
         {
            return mPredefinedDefinitions;
         }
      }

      /// <summary>
      /// Returns a copy of the list, so callers can loop over it while the collection changes.
      /// </summary>
      public FieldingDefinition[] UserDefinedDefinitions
      {
         get
         {
            return mUserDefinitions.ToArray();
         }
      }

      /// <summary>
      /// The new entry is enabled by default but ToString leaves it out while its character is
      /// still '\0'.
      /// </summary>
      public FieldingDefinition Add(char character)
      {
         FieldingDefinition definition = new FieldingDefinition()
         {
            Char = character,
            Definition = string.Empty,
            Description = InSightDisplay.OcrMaxFieldingUserDefinedDescription
         };
         mUserDefinitions.Add(definition);
         return definition;
      }

      /// <summary>
      /// Removing an entry that is not in the user list does nothing; predefined entries cannot be
      /// removed this way.
      /// </summary>
      public void Remove(FieldingDefinition definition)
      {
         mUserDefinitions.Remove(definition);
      }

      /// <summary>
      /// Enabling a definition disables every other predefined or user definition with the same
      /// character, so after this call it is the only enabled one for that character; disabling
      /// touches nothing else.
      /// </summary>
      public void EnableDefinition(FieldingDefinition definition, bool enable)
      {
         definition.Enabled = enable;
         if (definition.Enabled)
         {
            // disable all others with the same character
            foreach (FieldingDefinition d in mPredefinedDefinitions)
            {
               if (d != definition && d.Char == definition.Char)
                  d.Enabled = false;
            }
            foreach (FieldingDefinition d in mUserDefinitions)
            {
               if (d != definition && d.Char == definition.Char)
                  d.Enabled = false;
            }
         }
      }

      /// <summary>
      /// Returns the first match in collection order; without the ENABLED flag, disabled entries
      /// match too.
      /// </summary>
      static FieldingDefinition Find(char c, FindOption option, IEnumerable<FieldingDefinition> collection)
      {
         bool enabledOnly = 0 != (option & FindOption.ENABLED);
         if (enabledOnly)
            return collection.FirstOrDefault(fc => fc.Enabled && fc.Char == c);
         return collection.FirstOrDefault(fc => fc.Char == c);
      }

      /// <summary>
      /// Same matching rule as Find, but returns every match instead of the first.
      /// </summary>
      static FieldingDefinition[] FindAll(char c, FindOption option, IEnumerable<FieldingDefinition> collection)
      {
         IEnumerable<FieldingDefinition> found = null;
         bool enabledOnly = 0 != (option & FindOption.ENABLED);
         if (enabledOnly)
            found = collection.Where(fc => fc.Enabled && fc.Char == c);
         else
            found = collection.Where(fc => fc.Char == c);

         if (found == null)
            return new FieldingDefinition[] { };
         return found.ToArray();
      }

      /// <summary>
      /// Predefined entries win: the user list is searched only when the predefined search found
      /// nothing, so with both flags a built-in character hides a user entry with that character.
      /// </summary>
      public FieldingDefinition Find(char c, FindOption option)
      {
         FieldingDefinition found = null;
         if (0 != (option & FindOption.PREDEFINED))
            found = Find(c, option, mPredefinedDefinitions);
         if (0 != (option & FindOption.USERDEFINED) && found == null)
            found = Find(c, option, mUserDefinitions);
         return found;
      }

      /// <summary>
      /// Unlike Find, gathers matches from both lists, predefined entries first.
      /// </summary>
      public FieldingDefinition[] FindAll(char c, FindOption option)
      {
         List<FieldingDefinition> found = new List<FieldingDefinition>();
         if (0 != (option & FindOption.PREDEFINED))
            found.AddRange(FindAll(c, option, mPredefinedDefinitions));
         if (0 != (option & FindOption.USERDEFINED))
            found.AddRange(FindAll(c, option, mUserDefinitions));
         return found.ToArray();
      }
   }

   /// <summary>
   /// Presenter for the fielding view: turns property changes into control updates and view events
   /// into changes of the collection, the fielding strings and the setter arguments.
   /// </summary>
   public class FieldingController
   {
      public FieldingController(IFieldingView view)
      {
         mView = view;
      }

      /// <summary>
      /// The view that all control state is written to and that raises the On... events handled
      /// below.
      /// </summary>
      readonly IFieldingView mView;

      private OcrMaxSetter mSetter;
      private OcrMaxFont mFont;

      /// <summary>
      /// True when the sensor firmware lets fielding be edited even when ReadModeSelected is false.
      /// </summary>
      bool mAllowFieldingEditsOnVerify;

      readonly FieldingDefinitionCollection mFieldingDefinitions = new FieldingDefinitionCollection();
      /// <summary>
      /// Mirrors the rows currently shown in the view, so UpdateControls can tell which rows to
      /// add, refresh or remove.
      /// </summary>
      readonly List<FieldingDefinition> mListItems = new List<FieldingDefinition>();
      /// <summary>
      /// Stays false until Initialize has run; before that, property setters change state but do
      /// not touch the view.
      /// </summary>
      bool mInitialized = false;
      /// <summary>
      /// Above zero while the controller writes to the view; the event handlers return early then,
      /// so values the controller sets are not treated as user edits.
      /// </summary>
      int mInitializingCount = 0;

      string mFieldingString = string.Empty;
      string mFieldingDefinition = string.Empty;
      /// <summary>
      /// The definitions selected in the view's list; null when nothing is selected.
      /// </summary>
      FieldingDefinition[] mSelectedDefinitions;

      bool mFieldingStringEnabled = false;
      bool mReadModeSelected = false;
      bool mOcrMaxSettingsReferenced = false;
      bool mFieldingDefinitionEnabled = false;

      /// <summary>
      /// Must be called before the controller updates the view; font.InSight.Sensor must be
      /// available to read the firmware version.
      /// </summary>
      public void Initialize(OcrMaxFont font, OcrMaxSetter setter)
      {
         mFont = font;
         mSetter = setter;
         int major = font.InSight.Sensor.Version.Major;
         int minor = font.InSight.Sensor.Version.Minor;
         // Version 6.1 or later allows edits: 6.1 and 7.0 give true, while 6.0 and 5.9 give false.
         mAllowFieldingEditsOnVerify = (major > 6) || (major == 6 && minor >= 1);
         InitializeOcrMaxSettingsControls();
         UpdateControls();
         UpdateFieldDefinitionControls();
         mInitialized = true;
      }

      public SolmetorInSightDisplay Display { get; set; }

      /// <summary>
      /// Only a different value triggers a view refresh.
      /// </summary>
      public string FieldingString
      {
         get { return mFieldingString; }
         set
         {
            if (mFieldingString != value)
            {
               mFieldingString = value;
               SafeUpdateControls();
            }
         }
      }

      /// <summary>
      /// A new value is applied to the collection through Initialize before the refresh, so the
      /// list and the string stay in step.
      /// </summary>
      public string FieldingDefinition
      {
         get { return mFieldingDefinition; }
         set
         {
            if (mFieldingDefinition != value)
            {
               mFieldingDefinition = value;
               mFieldingDefinitions.Initialize(value);
               SafeUpdateControls();
            }
         }
      }

      public bool FieldingStringEnabled
      {
         get { return mFieldingStringEnabled; }
         set
         {
            mFieldingStringEnabled = value;
            SafeUpdateControls();
         }
      }

      public bool ReadModeSelected
      {
         get { return mReadModeSelected; }
         set
         {
            mReadModeSelected = value;
            SafeUpdateControls();
         }
      }

      public bool OcrMaxSettingsReferenced
      {
         get { return mOcrMaxSettingsReferenced; }
         set
         {
            mOcrMaxSettingsReferenced = value;
            SafeUpdateControls();
         }
      }

      public bool FieldingDefinitionEnabled
      {
         get { return mFieldingDefinitionEnabled; }
         set
         {
            mFieldingDefinitionEnabled = value;
            SafeUpdateControls();
         }
      }

      /// <summary>
      /// False whenever the font or its InSight is missing; while live acquisition runs, all
      /// editing controls are disabled.
      /// </summary>
      bool LiveAcquisition
      {
         get { return mFont != null && mFont.InSight != null && mFont.InSight.LiveAcquisition; }
      }

      public void UpdateEnabled()
      {
         SafeUpdateControls();
      }

      /// <summary>
      /// Sets the state of the character, definition, add, delete and enable controls for the
      /// current selection.
      /// </summary>
      void UpdateFieldDefinitionControls()
      {
         try
         {
            ++mInitializingCount;

            if (!LiveAcquisition)
            {
               bool enabled = (ReadModeSelected || mAllowFieldingEditsOnVerify) && FieldingDefinitionEnabled;
               FieldingDefinition definition = null;
               // The character and definition boxes show values only when exactly one definition
               // is selected; multiple selections clear them.
               if (mSelectedDefinitions != null && mSelectedDefinitions.Length == 1)
                  definition = mSelectedDefinitions[0];
               if (definition == null)
               {
                  mView.UserCharacterText = string.Empty;
                  mView.UserCharacterEnabled = false;
                  mView.UserDefinitionText = string.Empty;
                  mView.UserDefinitionEnabled = false;
               }
               else
               {
                  mView.UserCharacterText = definition.Name;
                  // Predefined definitions can be viewed but their character and set cannot be
                  // edited.
                  mView.UserCharacterEnabled = enabled && !mFieldingDefinitions.IsPredefined(definition);
                  mView.UserDefinitionText = definition.Definition;
                  mView.UserDefinitionEnabled = enabled && !mFieldingDefinitions.IsPredefined(definition);
               }
               mView.AddEnabled = enabled;
               mView.DeleteEnabled = enabled && CanDelete(mSelectedDefinitions);
               mView.EnabledEnabled = enabled;
            }
            else
            {
               mView.UserCharacterEnabled = false;
               mView.UserDefinitionEnabled = false;
               mView.AddEnabled = false;
               mView.DeleteEnabled = false;
               mView.EnabledEnabled = false;
            }
         }
         finally
         {
            --mInitializingCount;
         }
      }

      /// <summary>
      /// Passes each setter argument's range and current value to the view once; arguments the
      /// setter does not return as IntegerArgument are skipped.
      /// </summary>
      void InitializeOcrMaxSettingsControls()
      {
         try
         {
            ++mInitializingCount;

            // Minimum string length
            IntegerArgument intArgument = 
               mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MinimumStringLength) as IntegerArgument;
            if (intArgument != null)
            {
               mView.InitializeMinimumStringLength(intArgument.MinimumValue, intArgument.MaximumValue, intArgument.Value);
            }

            // Maximum string length
            intArgument = 
               mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MaximumStringLength) as IntegerArgument;
            if (intArgument != null)
            {
               mView.InitializeMaximumStringLength(intArgument.MinimumValue, intArgument.MaximumValue, intArgument.Value);
            }

            // Maximum start index
            intArgument = 
               mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MaximumFirstFieldedIndex) as IntegerArgument;
            if (intArgument != null)
            {
               mView.InitializeMaximumStartIndex(intArgument.MinimumValue, intArgument.MaximumValue, intArgument.Value);
            }

            // Minimum end index
            intArgument = 
               mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MinimumLastFieldedIndex) as IntegerArgument;
            if (intArgument != null)
            {
               mView.InitializeMinimumEndIndex(intArgument.MinimumValue, intArgument.MaximumValue, intArgument.Value);
            }
         }
         finally
         {
            --mInitializingCount;
         }
      }

      /// <summary>
      /// Refreshes values and enabled state of the string length, index, variable-length and
      /// unfielded-character controls from the setter.
      /// </summary>
      void UpdateOcrMaxSettingsControls()
      {
         try
         {
            ++mInitializingCount;

            if (!LiveAcquisition)
            {
               IntegerArgument intArgument;
               BooleanArgument booleanArgument;
               // Unlike the fielding string and definition controls, these do not depend on
               // FieldingStringEnabled or FieldingDefinitionEnabled.
               bool enabled = ReadModeSelected || mAllowFieldingEditsOnVerify;

               // Minimum string length
               intArgument = mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MinimumStringLength) 
                  as IntegerArgument;
               if (intArgument != null)
               {
                  mView.MinimumStringLengthValue = intArgument.Value;
                  // A control is editable only when editing is allowed, the settings are not
                  // referenced elsewhere and the setter reports the argument as enabled.
                  mView.MinimumStringLengthEnabled = enabled && !OcrMaxSettingsReferenced && mSetter.IsArgumentEnabled(intArgument);
               }
               else
                  mView.MinimumStringLengthEnabled = false;

               // Maximum string length
               intArgument = mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MaximumStringLength) 
                  as IntegerArgument;
               if (intArgument != null)
               {
                  mView.MaximumStringLengthValue = intArgument.Value;
                  mView.MaximumStringLengthEnabled = enabled && !OcrMaxSettingsReferenced && mSetter.IsArgumentEnabled(intArgument);
               }
               else
                  mView.MaximumStringLengthEnabled = false;

               // Maximum start index
               intArgument = mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MaximumFirstFieldedIndex) 
                  as IntegerArgument;
               if (intArgument != null)
               {
                  mView.MaximumStartIndexValue = intArgument.Value;
                  mView.MaximumStartIndexEnabled = enabled && !OcrMaxSettingsReferenced && mSetter.IsArgumentEnabled(intArgument);
               }
               else
                  mView.MaximumStartIndexEnabled = false;

               // Minimum end index
               intArgument = mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MinimumLastFieldedIndex) 
                  as IntegerArgument;
               if (intArgument != null)
               {
                  mView.MinimumEndIndexValue = intArgument.Value;
                  mView.MinimumEndIndexEnabled = enabled && !OcrMaxSettingsReferenced && mSetter.IsArgumentEnabled(intArgument);
               }
               else
                  mView.MinimumEndIndexEnabled = false;

               // Variable fielding
               EnumArgument enumArgument = 
                  mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.StringLengthMode) 
                  as EnumArgument;
               if (enumArgument != null)
               {
                  // The checked state comes from the setter's VariableLengthFielding property
                  // rather than from the enum argument's value; the argument only has to exist.
                  mView.UseVariableLengthFieldingChecked = mSetter.VariableLengthFielding;
                  mView.UseVariableLengthFieldingEnabled = enabled && !OcrMaxSettingsReferenced && mSetter.IsArgumentEnabled(enumArgument);
               }
               else
                  mView.UseVariableLengthFieldingEnabled = false;

               // Ignore nonfielded characters
               booleanArgument = mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.IgnoreUnfieldedCharacters) 
                  as BooleanArgument;
               if (booleanArgument != null)
               {
                  mView.IgnoreUnfieldedCharacterChecked = booleanArgument.Value;
                  mView.IgnoreUnfieldedCharacterEnabled = enabled && !OcrMaxSettingsReferenced && mSetter.IsArgumentEnabled(booleanArgument);
               }
               else
                  mView.IgnoreUnfieldedCharacterEnabled = false;
            }
            else
            {
               mView.MinimumStringLengthEnabled = false;
               mView.MaximumStringLengthEnabled = false;
               mView.MaximumStartIndexEnabled = false;
               mView.MinimumEndIndexEnabled = false;
               mView.UseVariableLengthFieldingEnabled = false;
               mView.IgnoreUnfieldedCharacterEnabled = false;
            }
         }
         finally
         {
            --mInitializingCount;
         }
      }

      /// <summary>
      /// Refreshes the fielding string with its marked runs, then reconciles the list rows with the
      /// collection, then the definition and settings controls.
      /// </summary>
      void UpdateControls()
      {
         try
         {
            ++mInitializingCount;

            if (!LiveAcquisition)
            {
               bool enabled = (ReadModeSelected || mAllowFieldingEditsOnVerify) && FieldingStringEnabled;

               mView.SetFieldingString(FieldingString, FieldingStringAsRtf(FieldingString));
               mView.FieldingStringReadonly = !enabled;
               UpdateFieldingStringStatus();
            }
            else
            {
               mView.FieldingStringReadonly = true;
            }

            if (!LiveAcquisition)
            {
               // Starts as every shown row; rows still in the collection are taken out, so
               // whatever is left at the end is stale and removed.
               List<FieldingDefinition> oldItems = new List<FieldingDefinition>();
               oldItems.AddRange(mListItems);

               // Add or update element in view
               foreach (FieldingDefinition definition in mFieldingDefinitions.PredefinedDefinitions)
               {
                  if (mListItems.Contains(definition))
                  {
                     // The second argument tells the view whether the row belongs to a predefined
                     // definition.
                     mView.UpdateFieldingItem(definition, true);
                     oldItems.Remove(definition);
                  }
                  else
                  {
                     mView.AddFieldingItem(definition, true);
                     mListItems.Add(definition);
                  }
               }

               foreach (FieldingDefinition definition in mFieldingDefinitions.UserDefinedDefinitions)
               {
                  if (mListItems.Contains(definition))
                  {
                     mView.UpdateFieldingItem(definition, false);
                     oldItems.Remove(definition);
                  }
                  else
                  {
                     mView.AddFieldingItem(definition, false);
                     mListItems.Add(definition);
                  }
               }

               // Remove elements in view that are no longer present
               foreach (FieldingDefinition definition in oldItems)
               {
                  mView.RemoveFieldingItem(definition);
                  mListItems.Remove(definition);
               }
            }

            UpdateFieldDefinitionControls();
            UpdateOcrMaxSettingsControls();
         }
         finally
         {
            --mInitializingCount;
         }
      }

      /// <summary>
      /// Does nothing before Initialize; from another thread it queues UpdateControls on the view's
      /// thread with BeginInvoke, and any exception thrown here is swallowed.
      /// </summary>
      void SafeUpdateControls()
      {
         if (!mInitialized)
            return;
         try
         {
            if (mView.InvokeRequired)
               mView.BeginInvoke(new MethodInvoker(UpdateControls));
            else
               UpdateControls();
         }
         catch
         {
         }
      }

      /// <summary>
      /// Returns the runs of consecutive characters that match an enabled definition. For "NN-A"
      /// with N and A enabled and '-' unknown, the runs are (0,2) and (3,1): the first starts at
      /// index 0 and closes at the '-' at index 2, and the last is still open at the end.
      /// </summary>
      List<TextSelection> FieldingStringAsRtf(string fieldingString)
      {
         List<TextSelection> use = new List<TextSelection>();
         bool unused = false;
         int tmpRemove = 0;
         int tmpIgnore = 0;
         for (int idx = 0; idx < fieldingString.Length; ++idx)
         {
            FieldingDefinition fd = mFieldingDefinitions.Find(fieldingString[idx], FieldingDefinitionCollection.FindOption.ALL_ENABLED);
            // tmpRemove is written but only read right after being set to idx, so the run length
            // is idx minus the run start.
            if (fd != null && !unused)
            {
               tmpIgnore = idx;
               tmpRemove = idx;
               unused = true;
            }
            else if (fd == null & unused)
            {
               // the character was a match and no longer unused
               tmpRemove = idx;
               unused = false;
               use.Add(new TextSelection(tmpIgnore, tmpRemove - tmpIgnore));
            }
         }

         if (unused)
         {
            // Reached the end of the string and it is still unused
            use.Add(new TextSelection(tmpIgnore, fieldingString.Length - tmpIgnore));
         }
         return use;
      }

      /// <summary>
      /// Shows the cursor position and the definition of the character at the cursor; both texts
      /// are cleared while a range is selected or the string is empty.
      /// </summary>
      void UpdateFieldingStringStatus()
      {
         if (mView.FieldingStringSelectionLength != 0)
         {
            mView.CharacterCountText = string.Empty;
            mView.CharacterDefinitionText = string.Empty;
            return;
         }

         string fieldingString = FieldingString;
         if (string.IsNullOrEmpty(fieldingString))
         {
            mView.CharacterCountText = string.Empty;
            mView.CharacterDefinitionText = string.Empty;
            return;
         }
         bool atEnd = false;

         int cursor = mView.FieldingStringSelectionStart;
         // A cursor after the last character shows the total length and the last character's
         // definition. For "NNA" a cursor at 3 becomes 2, shows length 3 and the definition of
         // 'A'; a cursor at 0 shows position 1 of 3.
         if (cursor == fieldingString.Length)
         {
            atEnd = true;
            --cursor;
         }

         if (atEnd)
            mView.CharacterCountText = string.Format(InSightDisplay.OcrMaxFieldingLength, fieldingString.Length);
         else
            mView.CharacterCountText = string.Format(InSightDisplay.OcrMaxFieldingCharacterCount, cursor + 1,
               fieldingString.Length);
         char c = cursor < fieldingString.Length ? fieldingString[cursor] : '\0';
         // Built-ins are found before user entries, so the text shows whichever definition lookups
         // actually use for this character.
         FieldingDefinition fielding = mFieldingDefinitions.Find(c, FieldingDefinitionCollection.FindOption.ALL_ENABLED);
         if (fielding == null)
         {
            mView.CharacterDefinitionText = string.Empty;
            return;
         }
         mView.CharacterDefinitionText = string.Format(InSightDisplay.OcrMaxFieldingCharDefinition, fielding.Char, fielding.Definition);
      }

      /// <summary>
      /// Deleting is allowed only when at least one definition is selected and none of them is
      /// predefined.
      /// </summary>
      bool CanDelete(FieldingDefinition[] selectedItems)
      {
         if (selectedItems == null || selectedItems.Length == 0)
            return false;
         foreach (FieldingDefinition definition in selectedItems)
         {
            if (mFieldingDefinitions.IsPredefined(definition))
               return false;
         }
         return true;
      }

      public void OnFieldDefinitionsSelected(FieldingDefinition[] selectedItems)
      {
         mSelectedDefinitions = selectedItems;
         UpdateFieldDefinitionControls();
      }

      /// <summary>
      /// Adds an empty user definition, selects it and moves focus to its character box; the count
      /// guard keeps the resulting view events from being handled as edits.
      /// </summary>
      public void OnAddFieldDefinition()
      {
         try
         {
            ++mInitializingCount;
            FieldingDefinition definition = mFieldingDefinitions.Add('\0');
            UpdateControls();
            mView.SelectFieldingItem(definition);
            mView.UserCharacterFocus();
            // The new entry has no character yet, so the strings handed to the view are unchanged
            // at this point.
            mView.ApplyChanges(FieldingString, FieldingDefinition);
         }
         finally
         {
            --mInitializingCount;
         }
      }

      /// <summary>
      /// Predefined definitions in the selection are skipped; the rest are removed, then the
      /// selection is cleared and the string is rebuilt from the collection.
      /// </summary>
      public void OnDeleteFieldDefinition()
      {
         if (mSelectedDefinitions == null || mSelectedDefinitions.Length == 0)
            return;
         foreach (FieldingDefinition definition in mSelectedDefinitions)
         {
            if (!mFieldingDefinitions.IsPredefined(definition))
            {
               mFieldingDefinitions.Remove(definition);
               // An entry with no character, or a disabled one, still maps to a list row, because
               // UpdateControls only refreshes rows after the FieldingDefinition setter changes the
               // string, and this string omits '\0' and disabled entries. The row is removed here directly.
               if (definition.Char == '\0' || !definition.Enabled)
               {
                  mView.RemoveFieldingItem(definition);
                  mListItems.Remove(definition);
               }
            }
         }
         OnFieldDefinitionsSelected(null);
         // The setter reapplies the rebuilt string to the collection and refreshes the view only
         // when the string differs from the current one.
         FieldingDefinition = mFieldingDefinitions.ToString();
         mView.ApplyChanges(FieldingString, FieldingDefinition);
      }

      /// <summary>
      /// Ignored unless exactly one definition is selected; other enabled definitions using the new
      /// character are disabled first so the edited one is the one lookups find.
      /// </summary>
      public void OnUserCharacterTextChanged(char value)
      {
         if (mInitializingCount > 0)
            return;
         if (mSelectedDefinitions == null || mSelectedDefinitions.Length != 1)
            return;
         FieldingDefinition definition = mSelectedDefinitions[0];
         // disable all the others with the same character
         FieldingDefinition[] others = mFieldingDefinitions.FindAll(value, FieldingDefinitionCollection.FindOption.ALL_ENABLED);
         foreach (FieldingDefinition d in others)
         {
            if (d != definition)
               d.Enabled = false;
         }
         // The definition keeps its Enabled flag; it is renamed in place, not replaced.
         definition.Char = value;        
         FieldingDefinition = mFieldingDefinitions.ToString();
         mView.ApplyChanges(FieldingString, FieldingDefinition);

      }
      public void OnUserDefinitionTextChanged(string value)
      {
         if (mInitializingCount > 0)
            return;
         if (mSelectedDefinitions == null || mSelectedDefinitions.Length != 1)
            return;
         FieldingDefinition definition = mSelectedDefinitions[0];
         // The Definition setter drops repeated characters, so the stored set can be shorter than
         // what was typed.
         definition.Definition = value;
         FieldingDefinition = mFieldingDefinitions.ToString();
         mView.ApplyChanges(FieldingString, FieldingDefinition);
      }

      /// <summary>
      /// Ignored when the state is unchanged or definition editing is switched off; otherwise
      /// EnableDefinition also disables others with the same character before the string is
      /// rebuilt.
      /// </summary>
      public void OnFieldingCharacterEnabled(FieldingDefinition definition, bool enabled)
      {
         if (mInitializingCount > 0)
            return;
         if (definition.Enabled == enabled)
            return;
         if (!FieldingDefinitionEnabled)
            return;
         mFieldingDefinitions.EnableDefinition(definition, enabled);
         FieldingDefinition = mFieldingDefinitions.ToString();
         mView.ApplyChanges(FieldingString, FieldingDefinition);
      }

      /// <summary>
      /// The string is stored as typed; no check against the definitions is made here.
      /// </summary>
      public void OnFieldingStringChanged(string value)
      {
         if (mInitializingCount > 0)
            return;
         FieldingString = value;
         mView.ApplyChanges(FieldingString, FieldingDefinition);
      }

      public void OnFieldingStringSelectionChanged()
      {
         UpdateFieldingStringStatus();
      }

      /// <summary>
      /// Each setting handler writes the new value into its setter argument and sends the whole
      /// setter expression to the font; a missing argument leaves everything unchanged.
      /// </summary>
      public void OnMinimumStringLengthChanged(int value)
      {
         if (mInitializingCount > 0)
            return;
         IntegerArgument integerArgument = 
            mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MinimumStringLength) as IntegerArgument;
         if (integerArgument == null)
            return;
         integerArgument.Value = value;
         mFont.ExecuteSetter(mSetter.Expression);
      }

      public void OnMaximumStringLengthChanged(int value)
      {
         if (mInitializingCount > 0)
            return;
         IntegerArgument integerArgument = 
            mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MaximumStringLength) as IntegerArgument;
         if (integerArgument == null)
            return;
         integerArgument.Value = value;
         mFont.ExecuteSetter(mSetter.Expression);
      }

      public void OnMaximumStartIndexChanged(int value)
      {
         if (mInitializingCount > 0)
            return;
         IntegerArgument integerArgument = 
            mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MaximumFirstFieldedIndex) as IntegerArgument;
         if (integerArgument == null)
            return;
         integerArgument.Value = value;
         mFont.ExecuteSetter(mSetter.Expression);
      }

      public void OnMinimumEndIndexChanged(int value)
      {
         if (mInitializingCount > 0)
            return;
         IntegerArgument integerArgument = 
            mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.MinimumLastFieldedIndex) as IntegerArgument;
         if (integerArgument == null)
            return;
         integerArgument.Value = value;
         mFont.ExecuteSetter(mSetter.Expression);
      }

      public void OnIgnoreNonfieldedCharactersChanged(bool value)
      {
         if (mInitializingCount > 0)
            return;
         BooleanArgument booleanArgument =
           mSetter.GetArgument(OcrMaxFont.InternalSettings.ArgumentKey.IgnoreUnfieldedCharacters) as BooleanArgument;
         if (booleanArgument == null)
            return;
         booleanArgument.Value = value;
         mFont.ExecuteSetter(mSetter.Expression);
         // Refreshes the settings controls so they show the setter's state after the change.
         UpdateOcrMaxSettingsControls();
      }

      public void OnVariableFieldingChanged(bool value)
      {
         if (mInitializingCount > 0)
            return;
         mSetter.VariableLengthFielding = value;
         mFont.ExecuteSetter(mSetter.Expression);
         // The flag goes through the setter property rather than through the StringLengthMode
         // argument, and the controls are refreshed afterwards.
         UpdateOcrMaxSettingsControls();
      }
   }

   /// <summary>
   /// Reads a file as bytes, either from a local path or from the camera over FTP.
   /// </summary>
   internal class RemoteFileReader
   {
      public RemoteFileReader(SolmetorInSight inSight, SolmetorInSightDisplay display)
      {
         InSight = inSight;
         Display = display;
      }

      public SolmetorInSight InSight { get; private set; }
      public SolmetorInSightDisplay Display { get; private set; }

      /// <summary>
      /// The parent display if there is one, else this display; its FTP port is used for downloads.
      /// </summary>
      SolmetorInSightDisplay PrimaryDisplay
      {
         get
         {
            if (Display == null)
               return null;
            if (Display.ParentDisplay != null)
               return Display.ParentDisplay;
            return Display;
         }
      }

      public byte[] ReadFile(string path)
      {
         bool deletePath = false;
         try
         {
            if (path.StartsWith("ftp://"))
            {
               string shortpath = path.Substring(6);
               int index = shortpath.IndexOf('/');
               if (index == -1)
                  return null;
               string ipAddress = shortpath.Substring(0, index);
               string remoteFileName = shortpath.Substring(index + 1);
               // GetTempFileName creates an empty file, so deletePath is set now and the file is
               // removed even if the download fails.
               path = System.IO.Path.GetTempFileName();
               deletePath = true;
               using (SolmetorFtpClient client = new SolmetorFtpClient())
               {
                  // Password encryption is used only when the camera reports support for it.
                  client.UsePasswordEncryption = InSight.AdvancedCapabilities.ImprovedEncryptionSupported;
                  client.Connect(System.Net.IPAddress.Parse(ipAddress), InSight.Username, InSight.Password, PrimaryDisplay.FtpPort);
                  client.GetFileFromInSight(path, remoteFileName);
                  client.Disconnect();
               }
            }
            return File.ReadAllBytes(path);
         }
         finally
         {
            // Runs on every exit, including exceptions and the early null return; failures while
            // deleting the temporary file are ignored so they do not hide the result or the
            // original exception.
            if (deletePath)
            {
               try
               {
                  File.Delete(path);
               }
               catch
               {
               }
            }
         }
      }
   }
}
