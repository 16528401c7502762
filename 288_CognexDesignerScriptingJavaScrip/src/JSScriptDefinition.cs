/*
 * Holds a JavaScript script's lines, argument list and return type, and tracks the components it
 * references, with optional password encryption. Every text, encryption and reference operation
 * goes through one JsScript instance, and most setters then raise ReferencedComponentsChanged.
 * Compile wraps the lines in a function whose parameters are the argument names and evaluates it
 * in a throwaway V8 engine, turning engine failures into errors with a line and column. Deploy
 * warnings check each reference for a missing component, one that can't be reached from the owner
 * zone, or a type that doesn't match its usage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Implementation;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.JavaScript.Internal;
using Cognex.Designer.Scripting.JavaScript.Properties;
using Cognex.ServiceLocator;
using Microsoft.ClearScript;
using Microsoft.ClearScript.V8;
using IScriptObject = Cognex.Designer.Scripting.Internal.IScriptObject;

namespace Cognex.Designer.Scripting.JavaScript {
	using Resources = Cognex.Designer.Scripting.JavaScript.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	using SyntaxSegmentType = Cognex.Designer.Scripting.Internal.SyntaxSegmentType;
	[System.Runtime.Serialization.DataContract(Name = "JSScriptDefinition")]
	public class JSScriptDefinition : IEncryptableScriptDefinition {
		/// <summary>
		/// Lock object used only while serializing.
		/// </summary>
		private readonly object syncRoot;

		#region Private vars

		/// <summary>
		/// Finds the "[line:column]" marker in V8 error details; group 1 is the line, group 2 the
		/// column.
		/// </summary>
		private static readonly Regex errorRegex;

		/// <summary>
		/// The single store for plain text, encrypted text and references; each constructor creates
		/// it before any setter runs, because the setters dereference it.
		/// </summary>
		private readonly JsScript scriptContents;
		private readonly EncryptionProvider encryptionProvider;
		private EventHandler referencedComponentsChanged;

		#endregion //private vars

		#region Constructors

		static JSScriptDefinition() {
			errorRegex = new Regex(@"\[(\d+):(\d+)\]");
		}

		public JSScriptDefinition() {
			syncRoot = new object();

			scriptContents = new JsScript(string.Empty);
			encryptionProvider = new EncryptionProvider(new AesEncryptionService<System.Security.Cryptography.HMACSHA256>());
		}

		/// <summary>
		/// The prototype must be a JSScriptDefinition or the cast throws; the Arguments array is
		/// shared by reference, not cloned, and the text is copied before the encrypted text.
		/// </summary>
		public JSScriptDefinition(IScriptDefinition prototype) {
			this.syncRoot = new object();

			this.scriptContents = new JsScript(string.Empty);
			this.encryptionProvider = new EncryptionProvider(new AesEncryptionService<System.Security.Cryptography.HMACSHA256>());

			JSScriptDefinition ps = (JSScriptDefinition)prototype;

			this.ScriptText = ps.ScriptText;
			this.Arguments = ps.Arguments;
			this.ReturnType = ps.ReturnType;
			this.EncryptedText = ps.EncryptedText;
		}

		public JSScriptDefinition(ScriptablePoint scriptPoint) {
			syncRoot = new object();

			scriptContents = new JsScript(string.Empty);
			encryptionProvider = new EncryptionProvider(new AesEncryptionService<System.Security.Cryptography.HMACSHA256>());

			Arguments = scriptPoint.Arguments;
			ReturnType = scriptPoint.ReturnType;
			ScriptText = scriptPoint.DefaultCode;
		}

		#endregion

		#region IScriptDefinition Members

		/// <summary>
		/// Each accessor reads the delegate, builds the combined or reduced one, and swaps it in
		/// only if the field still holds what was read, retrying otherwise, so concurrent
		/// subscribers are not lost without a lock.
		/// </summary>
		public event EventHandler ReferencedComponentsChanged {
			add {
				var refChanged = referencedComponentsChanged;
				EventHandler refChanged2;
				do {
					refChanged2 = refChanged;
					refChanged = Interlocked.CompareExchange(ref referencedComponentsChanged, (EventHandler)Delegate.Combine(refChanged2, value), refChanged2);
				} while (refChanged != refChanged2);
			}

			remove {
				var refChanged = referencedComponentsChanged;
				EventHandler refChanged2;
				do {
					refChanged2 = refChanged;
					refChanged = Interlocked.CompareExchange(ref referencedComponentsChanged, (EventHandler)Delegate.Remove(refChanged2, value), refChanged2);
				} while (refChanged != refChanged2);
			}
		}

		public string Language {
			get { return "JavaScript"; }
		}

		[System.Runtime.Serialization.DataMember(Order = 1)] public ArgumentDescriptor[] Arguments { get; set; }

		[System.Runtime.Serialization.DataMember(Order = 2)] public Type ReturnType { get; set; }

		public string[] ScriptText {
			get {
				return this.scriptContents.ScriptLines;
			}

			set {
				// Null becomes an empty array, so ScriptText.Length in Compile is safe.
				this.scriptContents.ScriptLines = value ?? new string[0];
				this.OnReferencedComponentsChanged();
			}
		}

		[System.Runtime.Serialization.DataMember(Order = 3)]
		public string Text {
			get {
				// While encrypted text exists this returns null, so serialization writes the
				// encrypted form instead of the plain text.
				return this.scriptContents.EncryptedScript == null ? this.scriptContents.ScriptText : null;
			}
			set {
				this.scriptContents.ScriptText = value ?? string.Empty;
				this.OnReferencedComponentsChanged();
			}
		}

		[System.Runtime.Serialization.DataMember(Order = 3)] //same as text
		public string EncryptedText {
			get {
				return this.scriptContents.EncryptedScript;
			}
			set {
				this.scriptContents.EncryptedScript = value;
			}
		}

		[System.Runtime.Serialization.DataMember(Order = 4)] 
		public ScriptObjectReference[] ReferencedComponents {
			get {
				return scriptContents.References;
			}
			private set {
				scriptContents.References = value;
				OnReferencedComponentsChanged();
			}
		}

		public void Clean() {
			scriptContents.Clean();
			OnReferencedComponentsChanged();
		}

		public void RefreshObjectNames() {
			scriptContents.RefreshObjectNames();
			OnReferencedComponentsChanged();
		}

		public IScriptDefinition Copy() {
			return new JSScriptDefinition(this);
		}

		/// <summary>
		/// For arguments a and b the source becomes "(function script(a, b) {", a newline, then the
		/// lines and " })"; evaluating it only defines the function, never runs it. The engine is
		/// disposed on return, and errors is assigned only on failure.
		/// </summary>
		public IScriptObject Compile(ref ScriptCompileError[] errors) {
			try {
				using (var engine = new V8ScriptEngine(string.Empty, V8ScriptEngineFlags.EnableDebugging)) {
					engine.AddHostType("JsUtils", typeof(JsUtils));

					var fullScript = string.Format(@"(function script({0}) {{ {1}{2} }})",
						JSScriptDefinition.GetArguments(this.Arguments), Environment.NewLine,
						ScriptUtilities.LinesToText(this.ScriptText));

					engine.Evaluate("script", fullScript);
				}

				return new JsScriptObject();
			}
			catch (ScriptEngineException exception) {
				// Engine failures carry details that give position; any other exception yields a
				// message-only error.
				var error = JSScriptDefinition.GetScriptEngineError(exception, this.ScriptText.Length);
				errors = new[] {error};

				return null;
			}
			catch (Exception exception) {
				errors = new[] {new ScriptCompileError {ErrorText = exception.Message}};
				return null;
			}
		}

		public bool HasChanged(IScriptDefinition other) {
			// Compares only the script lines: arguments, return type and encrypted text don't
			// count, and a null other always counts as changed.
			if ((other is null == false) && ScriptUtilities.Compare(this.ScriptText, other.ScriptText)) {
				return false;
			}

			return true;
		}

		public void ReplaceReferences(string[] oldReferences, string[] newReferences) {
			if (oldReferences is null) throw new ArgumentNullException("oldReferences");
			if (newReferences is null) throw new ArgumentNullException("newReferences");

			// Length mismatch throws before anything is renamed.
			if (oldReferences.Length == newReferences.Length) {
				var newRefs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

				for (var i = 0; i < oldReferences.Length; ++i) {
					// Pairs by index into a case-insensitive map, so a repeated old name keeps the
					// last new name given for it.
					newRefs[oldReferences[i]] = newReferences[i];
				}

				this.scriptContents.Rename(newRefs);
				this.OnReferencedComponentsChanged();
			}
			else {
				throw new InvalidOperationException("Unbalanced script name replacement");
			}
		}

		/// <summary>
		/// Warnings keep the order of the references, with up to three per reference.
		/// </summary>
		public ScriptCompileError[] GetDeployWarnings(string ownerZone) {
			var list = new List<ScriptCompileError>();
			var references = this.ReferencedComponents;
			for (var i = 0; i < references.Length; i++) {
				var c = references[i];
				list.AddRange(this.GetReferenceWarnings(c, ownerZone));
			}

			return list.ToArray();
		}

		public string GetSecurityKey(string password) {
			return this.encryptionProvider?.GetSecurityKey(password);
		}

		/// <summary>
		/// Plain text is encrypted first and then removed without touching references, so deploy
		/// warnings still see the referenced components.
		/// </summary>
		public void Encrypt(string password) {
			this.EncryptedText = this.encryptionProvider?.SignAndEncrypt(password, this.scriptContents.ScriptText);
			this.scriptContents.RemoveScriptTextWithoutUpdatingReferences();
		}

		public void Decrypt(string password) {
			// Plain text is restored before the encrypted copy is cleared.
			this.RestoreContent(password);
			this.EncryptedText = null;
		}

		public bool IsPasswordValid(string password) {
			if (this.encryptionProvider != null) {
				return this.encryptionProvider.IsDecryptedDataValid(password, this.EncryptedText);
			}

			// With no provider every password is accepted.
			return true;
		}

		public void RestoreContent(string password) {
			this.scriptContents.ScriptText = this.encryptionProvider.DecryptSigned(password, this.EncryptedText);
		}

		#endregion //IScriptDefinition Members

		#region Protected Methods

		protected virtual void OnReferencedComponentsChanged() {
			var c = this.referencedComponentsChanged;
			c?.Invoke(this, EventArgs.Empty);
		}

		private IEnumerable<ScriptCompileError> GetReferenceWarnings(ScriptObjectReference reference, string ownerZone) {
			// Runs all three checks and drops the nulls; an Unknown reference can yield only the
			// missing-component warning, because the other two checks return null for it.
			return (new[] {
				this.GetMissingComponentError(reference),
				this.GetUnreachableComponentError(reference, ownerZone),
				this.GetUsageMismatchError(reference)
			}).Where(w => w != null);
		}

		private ScriptCompileError GetMissingComponentError(ScriptObjectReference reference) {
			// Unknown references are reported without a registry lookup; others are looked up by
			// original name in the located IRegister. Reference lines are zero-based, so one is
			// added for display.
			if (reference.Type == SyntaxSegmentType.Unknown) {
				var error = new ScriptCompileError();
				error.LineNumber = reference.LineNumber + 1;
				error.ErrorText = string.Format(Resources.Line0CouldNotFindComponent1, (reference.LineNumber + 1), reference.OriginalName);
				return error;
			}

			if (!Locator.Current.GetInstance<IRegister>().Exists(reference.OriginalName)) {
				var error = new ScriptCompileError();
				error.LineNumber = reference.LineNumber + 1;
				error.ErrorText = string.Format(Resources.Line0CouldNotFindComponent1, (reference.LineNumber + 1), reference.OriginalName);
				return error;
			}

			return null;
		}

		private ScriptCompileError GetUnreachableComponentError(ScriptObjectReference reference, string ownerZone) {
			if (reference.Type == SyntaxSegmentType.Unknown) {
				return null;
			}

			if (!reference.Handle.IsAccessible(ownerZone)) {
				return new ScriptCompileError {
					LineNumber = reference.LineNumber + 1,
					ErrorText = string.Format(Resources.Line0ComponentIsUnreachableWithinThisScript, reference.LineNumber + 1, reference.OriginalName)
				};
			}

			return null;
		}

		private ScriptCompileError GetUsageMismatchError(ScriptObjectReference reference) {
			// Only a known type that differs from how the script uses it counts as a mismatch.
			if (reference != null && reference.Type != reference.Usage) {
				if (reference.Type != SyntaxSegmentType.Unknown) {
					var error = new ScriptCompileError();
					error.LineNumber = reference.LineNumber + 1;
					error.ErrorText = string.Format(Resources.Line01UsedReferringToA2ButIsUsedLikeA, 
						reference.LineNumber + 1 , reference.OriginalName, 
						this.GetSegmentTypeName(reference.Type), this.GetSegmentTypeName(reference.Usage));
					return error;
				}
			}

			return null;
		}

		private string GetSegmentTypeName(SyntaxSegmentType segmentType) {
			// Matched by name rather than by enum value.
			if (segmentType.ToString() == "Scriptable") { // the scripting's SyntaxSegmentType has no Scriptable member
				return "Consumable";
			}

			return segmentType.ToString();
		}

		private static ScriptCompileError GetScriptEngineError(IScriptEngineException engineError, int scriptLength) {
			string description;
			var lineNumber = -1;
			var columnNumber = -1;

			var match = JSScriptDefinition.errorRegex.Match(engineError.ErrorDetails);
			if (match.Success) {
				// Subtracting one removes the wrapper's header line, leaving a one-based script
				// line.
				lineNumber = int.Parse(match.Groups[1].Value) - 1;
				columnNumber = int.Parse(match.Groups[2].Value);
			}

			// The "SyntaxError: " prefix is stripped; other details are kept whole.
			if (engineError.ErrorDetails.StartsWith("SyntaxError: ")) {
				description = engineError.ErrorDetails.Substring("SyntaxError: ".Length);
			}
			else {
				description = engineError.ErrorDetails;
			}

			// A line past the last script line is clamped to the script length and reported as an
			// unexpected end of script.
			if (lineNumber > scriptLength) {
				lineNumber = scriptLength;
				description = Resources.UnexpectedEndOfScript;
			}

			return new ScriptCompileError {
				ErrorText = string.Concat(lineNumber != -1 ? string.Format(Resources.Line0, lineNumber) : string.Empty,
					description),
				LineNumber = lineNumber,
				ColumnNumber = columnNumber
			};
		}

		private static string GetArguments(ArgumentDescriptor[] args) {
			// Null gives an empty parameter list; names [a, b] give "a, b".
			if (args is null) return string.Empty;

			return string.Join(", ", args.Select(arg => arg.Name));
		}

		/// <summary>
		/// Runs under the lock just before serialization; names are refreshed only when the text is
		/// plain, since encrypted scripts keep no text to scan, and the event is raised in both
		/// cases.
		/// </summary>
		[System.Runtime.Serialization.OnSerializing]
		private void OnSerializing(System.Runtime.Serialization.StreamingContext context) {
			lock (this.syncRoot) {
				if (this.scriptContents.EncryptedScript == null) {
					this.scriptContents.RefreshObjectNames();
				}

				this.OnReferencedComponentsChanged();
			}
		}

		#endregion //Protected Methods
	}
}
