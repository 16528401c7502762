/*
 * Holds one JavaScript script for a scriptable point and routes its lines, optional encrypted form
 * and referenced components through a single JsScript instance, raising
 * ReferencedComponentsChanged after most changes made through this class. Compile wraps the lines
 * in a named function whose parameters are the argument names, evaluates it in a fresh V8 engine
 * and turns any engine exception into a ScriptCompileError. GetDeployWarnings runs three checks on
 * every referenced component. Encrypt, Decrypt and RestoreContent move the text between plain and
 * signed encrypted form, and serialization refreshes object names first while the script is plain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using Cognex.Designer.Core;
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
using IRegister = Cognex.Designer.Core.Internal.IRegister;
using ScriptablePoint = Cognex.Designer.Scripting.Internal.ScriptablePoint;

namespace Cognex.Designer.Scripting.JavaScript {
	[DataContract(Name = "JSScriptDefinition")]
	public class JSScriptDefinition : IEncryptableScriptDefinition {
		/// <summary>
		/// Used only by OnSerializing to lock.
		/// </summary>
		private readonly object _syncRoot;

		/// <summary>
		/// Backing store for the script text, lines, encrypted text and references exposed below.
		/// </summary>
		private readonly JsScript _script;

		/// <summary>
		/// Captures the line and column that follow the function name used in Compile's wrapper, as
		/// found in engine error details.
		/// </summary>
		private static readonly Regex _columnExtractionRegex = new Regex(@"<anonymous_function>\:(\d+)\:(\d+)");

		public event EventHandler ReferencedComponentsChanged;

		private readonly EncryptionProvider _scriptEncryptor;

		public JSScriptDefinition() {
			_syncRoot = new object();
			_script = new JsScript(string.Empty);
			_scriptEncryptor = new EncryptionProvider(new AesEncryptionService<HMACSHA256>());
		}

		public JSScriptDefinition(IScriptDefinition prototype) {
			_syncRoot = new object();
			_script = new JsScript(string.Empty);
			_scriptEncryptor = new EncryptionProvider(new AesEncryptionService<HMACSHA256>());
			// Throws InvalidCastException for any other IScriptDefinition; the Arguments array
			// reference is shared with the prototype, and ReferencedComponents is not assigned
			// here.
			var definition = (JSScriptDefinition)prototype;
			Arguments = definition.Arguments;
			ReturnType = definition.ReturnType;
			ScriptText = definition.ScriptText;
			EncryptedText = definition.EncryptedText;
		}

		public JSScriptDefinition(ScriptablePoint scriptPoint) {
			_syncRoot = new object();
			_script = new JsScript(string.Empty);
			_scriptEncryptor = new EncryptionProvider(new AesEncryptionService<HMACSHA256>());
			Arguments = scriptPoint.Arguments;
			ReturnType = scriptPoint.ReturnType;
			// No encrypted text is set, so a new definition from a script point starts in plain
			// form.
			ScriptText = scriptPoint.DefaultCode;
		}

		public string Language => "JavaScript";

		[DataMember(Order = 1)]
		public ArgumentDescriptor[] Arguments { get; set; }

		[DataMember(Order = 2)]
		public Type ReturnType { get; set; }

		public string[] ScriptText {
			get => _script.ScriptLines;
			set {
				// Null becomes an empty array so the lines are never null through this setter.
				_script.ScriptLines = value ?? new string[0];
				OnReferencedComponentsChanged();
			}
		}

		[DataMember(Order = 3)]
		public string Text {
			// Returns null while encrypted text exists, so the plain text is not written out
			// alongside it.
			get => _script.EncryptedScript == null ? _script.ScriptText : null;
			set {
				_script.ScriptText = value ?? string.Empty;
				OnReferencedComponentsChanged();
			}
		}

		/// <summary>
		/// Shares Order 3 with Text; because Text yields null while this is set, at most one of the
		/// two carries content.
		/// </summary>
		[DataMember(Order = 3)]
		public string EncryptedText {
			get => _script.EncryptedScript;
			set => _script.EncryptedScript = value;
		}

		[DataMember(Order = 4)]
		public ScriptObjectReference[] ReferencedComponents {
			get => _script.References;
			// Private setter, reached by the data contract serializer on load.
			private set {
				_script.References = value;
				OnReferencedComponentsChanged();
			}
		}

		public void Clean() {
			_script.Clean();
			OnReferencedComponentsChanged();
		}

		public void RefreshObjectNames() {
			_script.RefreshObjectNames();
			OnReferencedComponentsChanged();
		}

		public IScriptDefinition Copy() => new JSScriptDefinition(this);

		public IScriptObject Compile(out ScriptCompileError[] errors) {
			try {
				IScriptObject returnValue;
				// A new engine per call, disposed at the end of the using block; compilation only
				// checks that the wrapped script evaluates.
				using(var engine = new V8ScriptEngine("", V8ScriptEngineFlags.EnableDebugging)) {
					returnValue = new JsScriptObject();
					try {
						engine.AddHostType(nameof(JsUtils), typeof(JsUtils));
						// Braces are doubled for string.Format; with arguments a and b and the
						// line "return a + b;", the result assigns JsUtils a function that defines
						// anonymous_function(a, b) around that line and returns it without calling
						// it.
						const string compileFunctionWrapper =
							nameof(JsUtils) + @" = function () {{
									var {0} = function ({1}) {{
										{2}
									}};
									return {0}
								}}();";
						var scriptText = string.Format(compileFunctionWrapper, "anonymous_function", MakeFunctionArgumentList(Arguments), ScriptUtilities.LinesToText(this.ScriptText));
						engine.Evaluate("<anonymous_library>", scriptText);
					} catch(ScriptEngineException e) {
						// The line count lets the converter clamp a line reported past the end of
						// the script.
						var error = GetErrorFromScriptEngineException(e, this.ScriptText.Length);

						errors = new[] {
							error
						};
						return null;
					}
				}

				errors = null;
				return returnValue;
			} catch(Exception e) {
				errors = new[] {
					new ScriptCompileError {
						ErrorText = e.Message
					}
				};
				return null;
			}
		}

		public bool HasChanged(IScriptDefinition other) {
			// A null other counts as changed; only the script lines are compared, not arguments or
			// return type.
			return other == null || !ScriptUtilities.Compare(this.ScriptText, other.ScriptText);
		}

		public void ReplaceReferences(string[] oldReferences, string[] newReferences) {
			if(oldReferences == null) throw new ArgumentNullException(nameof(oldReferences));
			if(newReferences == null) throw new ArgumentNullException(nameof(newReferences));
			if(oldReferences.Length != newReferences.Length) throw new InvalidOperationException("The sizes of the arrays must match");
			// Keys match case-insensitively, so with old names "Cam" and "cam" the later new name
			// wins.
			var id_mapping = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for(var i = 0; i < oldReferences.Length; i++) {
				id_mapping[oldReferences[i]] = newReferences[i];
			}
			_script.Rename(id_mapping);
			OnReferencedComponentsChanged();
		}

		public ScriptCompileError[] GetDeployWarnings(string ownerZone) {
			var returnValue = new List<ScriptCompileError>();
			for(var i = 0; i < this.ReferencedComponents.Length; i++) {
				var reference = this.ReferencedComponents[i];
				// Each reference adds up to three errors, in the order existence, zone, type.
				returnValue.AddRange(this.FindErrors(reference, ownerZone));
			}

			return returnValue.ToArray();
		}

		private IEnumerable<ScriptCompileError> FindErrors(ScriptObjectReference reference, string ownerZone) {
			return new[] {
				this.CheckIfReferencedComponentExists(reference),
				this.CheckIfCurrentZoneHasComponent(reference, ownerZone),
				this.CheckForTypeMismatch(reference)
			}.Where(w => w != null);
		}

		private ScriptCompileError CheckIfReferencedComponentExists(ScriptObjectReference reference) {
			// A Value reference is reported as not found without consulting the register.
			if(reference.Type == SyntaxSegmentType.Value) {
				var error = new ScriptCompileError();
				// Reported line numbers are one greater than reference.LineNumber.
				error.LineNumber = reference.LineNumber + 1;
				error.ErrorText = string.Format(Resources.Line0CouldNotFindComponent1, reference.LineNumber + 1, reference.OriginalName);
				return error;
			}

			// The register is resolved from the service locator on every call.
			IRegister register = Cognex.ServiceLocator.Locator.Current.GetInstance<IRegister>();
			if(!register.Exists(reference.OriginalName)) {
				var error = new ScriptCompileError {
					LineNumber = reference.LineNumber + 1
				};
				error.ErrorText = string.Format(Resources.Line0CouldNotFindComponent1, reference.LineNumber + 1, reference.OriginalName);
				return error;
			}

			return null;
		}

		private ScriptCompileError CheckIfCurrentZoneHasComponent(ScriptObjectReference reference, string ownerZone) {
			// Value references were already reported by the existence check.
			if(reference.Type == SyntaxSegmentType.Value) return null;

			if(!reference.Handle.IsAccessible(ownerZone)) {
				var error = new ScriptCompileError {
					LineNumber = reference.LineNumber + 1
				};
				error.ErrorText = string.Format(Resources.Line0ComponentIsUnreachableWithinThisScript, reference.LineNumber + 1, reference.OriginalName);
				return error;
			}

			return null;
		}

		private ScriptCompileError CheckForTypeMismatch(ScriptObjectReference reference) {
			if(reference == null) return null;

			// A mismatch is a declared type that differs from its usage, except for Value
			// references.
			if(reference.Type != reference.Usage && reference.Type != SyntaxSegmentType.Value) {
				ScriptCompileError error;
				error = new ScriptCompileError();
				error.LineNumber = reference.LineNumber + 1;
				error.ErrorText = string.Format(Resources.Line01UsedReferringToA2ButIsUsedLikeA, reference.LineNumber + 1, reference.OriginalName, this.GetTypeString(reference.Type), this.GetTypeString(reference.Usage));
				return error;
			}

			return null;
		}

		private string GetTypeString(SyntaxSegmentType type) {
			// Only Image is lowercased; other types use the enum name.
			if(type == SyntaxSegmentType.Image) return "image";

			return type.ToString();
		}

		/// <summary>Method to convert <see cref="IScriptEngineException"/> to <see cref="ScriptCompileError"/></summary>
		/// <param name="e">Engine exception.</param>
		/// <param name="scriptLineCount">Number of lines of the script text.</param>
		private static ScriptCompileError GetErrorFromScriptEngineException(IScriptEngineException e, int scriptLineCount) {
			// A value of -1 means no line or column was found in the error details.
			int errorLine = -1;
			string errorMessage;
			int errorColumn = -1;

			var match = _columnExtractionRegex.Match(e.ErrorDetails);
			if(match.Success) {
				errorLine = int.Parse(match.Groups[1].Value);
				errorLine -= 1; // Line number is 1 less.
				errorColumn = int.Parse(match.Groups[2].Value);
			}

			// Strips the prefix so the line text added below is not followed by it.
			errorMessage = e.ErrorDetails.StartsWith("SyntaxError:")
				? e.ErrorDetails.Substring("SyntaxError:".Length)
				: e.ErrorDetails;

			// Example: five script lines and a reported line of 7 give 6 here, which is clamped to
			// 5 with the end-of-script message.
			if(errorLine > scriptLineCount) {
				errorLine = scriptLineCount;
				errorMessage = Resources.UnexpectedEndOfScript;
			}

			var error = new ScriptCompileError();
			// The line prefix appears only when a line was parsed.
			error.ErrorText = (errorLine != -1 ? string.Format(Resources.Line0, errorLine) : String.Empty) + errorMessage;
			error.LineNumber = errorLine;
			error.ColumnNumber = errorColumn;
			return error;
		}

		private static string MakeFunctionArgumentList(ArgumentDescriptor[] arguments) {
			// Null arguments give a function with no parameters.
			if(arguments == null) return string.Empty;

			return String.Join(", ", arguments.Select(arg => arg.Name));
		}

		[OnSerializing]
		private void OnSerializing(StreamingContext c) {
			lock(_syncRoot) {
				// Names are refreshed only while the script is plain; an encrypted script keeps
				// its stored references.
				if(_script.EncryptedScript == null) {
					_script.RefreshObjectNames();
				}
				OnReferencedComponentsChanged();
			}
		}

		public string GetSecurityKey(string password) => _scriptEncryptor?.GetSecurityKey(password);

		public void Encrypt(string password) {
			// The plain text is read before it is removed, so this order must stay; no change
			// event is raised here.
			EncryptedText = _scriptEncryptor?.SignAndEncrypt(password, _script.ScriptText);
			_script.RemoveScriptTextWithoutUpdatingReferences();
		}

		public void Decrypt(string password) {
			// RestoreContent reads EncryptedText, so it must run before that value is cleared.
			RestoreContent(password);

			EncryptedText = null;
		}

		/// <summary>
		/// With no provider every password is treated as valid.
		/// </summary>
		public bool IsPasswordValid(string password) => _scriptEncryptor == null || _scriptEncryptor.IsDecryptedDataValid(password, EncryptedText);

		/// <summary>
		/// Writes the script directly instead of through Text, so no change event is raised.
		/// </summary>
		public void RestoreContent(string password) => _script.ScriptText = _scriptEncryptor.DecryptSigned(password, EncryptedText);

		protected virtual void OnReferencedComponentsChanged() {
			// Copying the delegate to a local keeps a handler removed on another thread from
			// leaving a null between the check and the call.
			var temp = this.ReferencedComponentsChanged;
			if(temp != null) {
				temp(this, EventArgs.Empty);
			}
		}
	}

}
