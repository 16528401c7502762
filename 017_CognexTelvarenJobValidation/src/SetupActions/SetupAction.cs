using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.ComponentModel;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.SetupActions
{
   /// <summary>
   /// Base class for all actions that can be performed by the validation framework.
   /// </summary>
   public abstract class SetupAction : ITelvarenValidationName, ITelvarenReferencedAction
   {
      // Locals we need
      #region Private Members (6)

      /// <summary>
      /// Short name of the action, used for heirarchical drilldown in xml data.
      /// </summary>
      private string _name;

      /// <summary>
      /// Display name for the action, UI would normally display this.
      /// </summary>
      private string _comment;

      /// <summary>
      /// Display name for the action.
      /// </summary>
      private string _browseName;

      /// <summary>
      /// Our change event.
      /// </summary>
      private EventHandler _changed;

      /// <summary>
      /// The parent folder, null if we're at the root.
      /// </summary>
      private SetupActionFolder _parent;

      #endregion Private Members

      #region Abstract methods (3)

      /// <summary>
      /// Retrieve the display string for this action
      /// </summary>
      /// <param name="valService">ValService to access tag data</param>
      /// <returns>The display string</returns>
      public abstract string GetActionText(ITelvarenVisionValidationService valService);

      /// <summary>
      /// Retrieve the NOT of the display string for this action
      /// </summary>
      /// <param name="valService">ValService to access tag data</param>
      /// <returns>The display string</returns>
      public abstract string GetActionNotText(ITelvarenVisionValidationService valService);

      /// <summary>
      /// Perform the action, but don't set and reset it
      /// like the checked execute does.
      /// </summary>
      /// <param name="valService">ValService to access tag data</param>
      /// <param name="userInfo">UserInfo to access network if needed</param>
      /// <returns>The results of the action</returns>
      public abstract TelvarenValidationStatus Execute(
         ITelvarenVisionValidationService valService,
         ITelvarenUserCredentials userInfo);

      #endregion Abstract methods

      #region Constructors (4)

      /// <summary>
      /// Default constructor required by the serializer
      /// </summary>
      public SetupAction()
      {
      }

      /// <summary>
      /// Construct a setup action.
      /// </summary>
      /// <param name="name">Name to assign to the new action.</param>
      public SetupAction(string name)
      {
         Name = name;
      }

      /// <summary>
      /// Construct a setup action.
      /// </summary>
      /// <param name="name">Name of the action, which is unqiue at 
      /// the current node level withing the user interface.</param>
      /// <param name="browseName">Display (read-only) name for the action.</param>
      public SetupAction(string name, string browseName)
         : this(name)
      {
         BrowseName = browseName;
      }

      #endregion Constructors

      #region Properties (9)

      /// <summary>
      /// Notification event, how we tell all of the outside world that we've changed
      /// </summary>
      [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
      public event EventHandler Changed
      {
         add
         {
            EventHandler prevHandler;
            EventHandler newHandler = _changed;
            do
            {
               prevHandler = newHandler;
               // A lock-free add: retry when another thread replaced _changed between the read and
               // the CompareExchange.
               EventHandler combined = (EventHandler)Delegate.Combine(prevHandler, value);
               newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(
                  ref _changed,
                  combined,
                  prevHandler);
            }
            while (newHandler != prevHandler);
         }
         remove
         {
            EventHandler prevHandler;
            EventHandler newHandler = _changed;
            do
            {
               prevHandler = newHandler;
               // The same lock-free retry for removal. Removing a handler that was never added
               // leaves the list unchanged.
               EventHandler removed = (EventHandler)Delegate.Remove(prevHandler, value);
               newHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(
                  ref _changed,
                  removed,
                  prevHandler);
            }
            while (newHandler != prevHandler);
         }
      }

      /// <summary>
      /// Get/set the action name (needs to be unique within the current folder's name list)
      /// </summary>
      [XmlAttribute]
      public string Name
      {
         get
         {
            return _name;
         }
         set
         {
            // The rename is silently ignored if a sibling already has that name. Because the check
            // goes through Parent's indexer, setting the same name again while it has a parent is
            // also ignored, since this item matches itself.
            if (Parent == null || Parent[value] == null)
            {
               _name = value;
            }
         }
      }

      /// <summary>
      /// Gets/sets the browsable name for this action.
      /// </summary>
      [DefaultValue(""), XmlAttribute]
      public string BrowseName
      {
         get { return _browseName ?? string.Empty; }
         set { _browseName = value; }
      }

      /// <summary>
      /// Gets/sets the display (read-only) name for the action.
      /// </summary>
      public string Comment
      {
         get
         {
            return _comment;
         }
         set
         {
            _comment = value;
         }
      }

      /// <summary>
      /// Gets/sets the parent node this folder belongs to, null if it's the root node.
      /// Set is only valid if no other folder has the same name at the new location.
      /// </summary>
      [XmlIgnore]
      public SetupActionFolder Parent
      {
         get
         {
            return _parent;
         }
         set
         {
            // Detaches from the old parent first. Add and Remove on the folder must not set Parent
            // back, or this would recurse.
            if (_parent != null)
            {
               _parent.Remove(this);
            }

            _parent = value;

            if (_parent != null)
            {
               _parent.Add(this);
            }
         }
      }

      /// <summary>
      /// Gets this action's full node path from the root.
      /// </summary>
      public string Path
      {
         get
         {
            return GetPath(Name);
         }
      }

      #endregion Properties

      #region Methods (8)

      // Expose the ability to find child nodes in the heirarchy (1)

      /// <summary>
      /// Find a node based on its full heirarchical path
      /// </summary>
      /// <param name="path">The path to look for, a fully qualified path from the root.</param>
      /// <returns>The found node, if found, null otherwise.</returns>
      public virtual SetupAction FindByPath(string path)
      {
         SetupAction result = null;
         // An exact, case-sensitive match on the full path, for example "Root\Folder\Action".
         if (Path.Equals(path))
         {
            result = this;
         }
         return result;
      }

      // Fire event to inform UI that we've changed something (1)

      /// <summary>
      /// Fire the Changed event, which UI would normally watch for.
      /// </summary>
      protected void FireChangedEvent()
      {
         // The field is read once into a local, so a concurrent remove between the check and the
         // call cannot leave it null.
         EventHandler handler = _changed;
         if (handler != null)
         {
            handler(this, EventArgs.Empty);
         }
      }

      // Locals we need (3)

      /// <summary>
      /// Retrieve the full heirarchical path, with paths separated by back slashes.
      /// </summary>
      /// <param name="path">The current path to append to.</param>
      /// <returns>Fully qualified path from the root.</returns>
      private string GetPath(string path)
      {
         if (Parent != null)
         {
            // Builds the path upward. With parents Root then F and the name "A", the result is
            // "Root\F\A".
            path = string.Format("{0}\\{1}", Parent.Name, path);
            path = Parent.GetPath(path);
         }
         return path;
      }

      #region ITelvarenReferencedType Members

      TelvarenValidationActionType ITelvarenReferencedAction.ActionType
      {
         get { return TelvarenValidationActionType.Setup; }
      }

      /// <summary>
      /// Get a string representation of the expected outcome of the action
      /// </summary>
      /// <param name="expectedOutcome">The expeccted outcome, if not
      /// known, pass TelvarenValidationStatus.CannotEvaluate to this method and
      /// it will return a string that doesn't deal with any expected outcome per se</param>
      /// <param name="valService">ValService to access tag data.</param>
      /// <returns>The action text</returns>
      public virtual string GetTextFor(TelvarenValidationStatus expectedOutcome, ITelvarenVisionValidationService valService)
      {
         return GetActionText(valService);
      }

      #endregion ITelvarenReferencedType Members

      #endregion Methods
   }
}
