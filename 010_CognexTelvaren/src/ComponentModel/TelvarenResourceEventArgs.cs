/*
 * Packs an identifier and any number of values for resource events, exposing the values through
 * Count and an indexer.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
   public class TelvarenResourceEventArgs : EventArgs
   {
      /// <summary>
      /// One shared empty array serves every instance built with null values.
      /// </summary>
      private static readonly object[] sEmptyValues = new object[] { };

      public readonly string Identifier;
      private readonly object[] mValues;

      public int Count { get { return this.mValues.Length; } }
      public object this[int index] { get { return this.mValues[index]; } }

      public TelvarenResourceEventArgs( string identifier, object values )
      {
         this.Identifier = identifier;

         // An object array becomes the value list itself, any other non-null value becomes a
         // one-element list, and null gives Count 0.
         if( values is object[] )
         {
            this.mValues = (object[]) values;
         }
         else if( values != null )
         {
            this.mValues = new object[] { values };
         }
         else
         {
            this.mValues = sEmptyValues;
         }
      }
   }
}
