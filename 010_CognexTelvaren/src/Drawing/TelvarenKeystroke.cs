namespace Cognex.Telvaren.Drawing
{
   public struct TelvarenKeystroke
   {
      public char KeyCode;
      public TelvarenModifierKeys Modifier;
      public bool IsTelvarenKey;

      public TelvarenKeystroke( char keyCode, TelvarenModifierKeys modifiers, bool unicode )
      {
         KeyCode = keyCode;
         Modifier = modifiers;
         // Only a non-unicode, non-zero code counts as an Telvaren key; for any other code
         // TelvarenKey reports None.
         IsTelvarenKey = !unicode && keyCode != (char) 0;
      }

      public TelvarenKeys TelvarenKey { get { return IsTelvarenKey? (TelvarenKeys) KeyCode : TelvarenKeys.None; } }
   }
}
