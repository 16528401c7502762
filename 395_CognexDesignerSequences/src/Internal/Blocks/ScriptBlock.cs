/*
 * Runs a single script entry point named "Execute" as a sequence block, keeping its input pins and
 * its one "Output" pin matched to the script definition's arguments and return type. Attaching a
 * definition caches its signature, which ScriptPoints exposes, and rebuilds pins through
 * UpdatePins when AutoUpdatePins is on. CreateInputPin and MovePin work in the other direction:
 * they edit the definition first and then bring the pins in line with it. At run time
 * ExecuteSequence passes the input pin values to the script in pin index order and stores the
 * result on the output pin, while Protect and Unprotect encrypt the definition and set or clear a
 * saved security key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Properties;
using Cognex.ServiceLocator;
namespace Cognex.Designer.Sequences.Internal.Blocks
{
    [Description(typeof(Resources), nameof(Resources.SequenceBlockWhichEnablesTheUserToCreateScript))]
    [DisplayName(typeof(Resources), nameof(Resources.ScriptBlock))]
    [Category(typeof(Resources), nameof(Resources.Scripts), nameof(Resources.Script))]
    [Published(new[] { "Scripting" })]
    [TypeName("ScriptBlock")]
    public class ScriptBlock : Block, IScriptableObject, IApplicationComponent, IProtectable, IPinReorderingSupport, IInputPinCreator
    {
        // AttachScript ignores every other name, and pin updates, protection, pin creation and
        // execution all look up the definition under this name.
        public const string ScriptName = "Execute";
        private readonly ScriptObjectCollection scripts;
        private bool autoUpdatePins;
        private readonly ISupportedTypes supportedTypes;
        // Together with returnType, this caches the signature of the last non-null definition
        // passed to AttachScript so that ScriptPoints can describe it; both stay null until then.
        private ArgumentDescriptor[] arguments;
        private Type returnType;
        // This is non-null only while the block is protected: IsProtected tests it, Protect sets
        // it, and SendDecryptionChangeEvent clears it.
        private string securityKey;
        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified;
        public ScriptablePoint[] ScriptPoints
        {
            get
            {
                // A new one-element array is built on every read from the cached signature.
                return new[] { new ScriptablePoint(ScriptName, ScriptName, "", this.arguments, this.returnType, false) };
            }
        }
        [Saved]
        public string SecurityKey
        {
            get => this.securityKey;
            set => this.securityKey = value;
        }
        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            // A call for any other name returns here, so nothing is stored and no pins change.
            if (string.Compare(scriptName, ScriptName) != 0)
                return;
            if (scriptDefinition != null)
            {
                // A null definition keeps the previously cached signature, although the script and
                // definition are still passed to the collection.
                this.arguments = scriptDefinition.Arguments;
                this.returnType = scriptDefinition.ReturnType;
            }
            this.scripts.AttachScript(scriptName, script, scriptDefinition);
            // Without AutoUpdatePins the pins keep their old shape until UpdatePins runs by some
            // other route.
            if (!AutoUpdatePins)
                return;
            this.UpdatePins();
        }
        public void DetachScript(string scriptName)
        {
            this.scripts.DetachScript(scriptName);
            // Unlike attaching, detaching always reconciles pins and also clears the security key,
            // raising ProtectionChanged with a null password.
            this.UpdatePins();
            this.SendDecryptionChangeEvent();
        }
        public IScriptDefinition GetDefinition(string scriptName)
        {
            return this.scripts.GetDefinition(scriptName);
        }
        public IScriptObject GetScript(string scriptName)
        {
            return this.scripts.GetScript(scriptName);
        }
        public object RunScript(string scriptName, params object[] args)
        {
            return this.scripts.RunScriptUnsafe(scriptName, args);
        }
        protected bool AutoUpdatePins
        {
            get => this.autoUpdatePins;
            set => this.autoUpdatePins = value;
        }
        protected ScriptObjectCollection Scripts => this.scripts;
        protected override void ExecuteSequence()
        {
            // Values are taken in pin Index order rather than dictionary order, so they line up
            // with the argument order. For example, pin a with Index 1 and pin b with Index 0 give
            // args [b, a].
            List<Pin> list = this.Inputs.Values.OrderBy((p => p.Index)).ToList();
            object[] args = new object[this.Inputs.Count];
            for (int index = 0; index < list.Count; ++index)
                args[index] = list[index].Value;
            object obj = this.RunScript(ScriptName, args);
            // A void script has no output pin, so its return value is dropped.
            if (this.Outputs.Count <= 0)
                return;
            this.Outputs["Output"].Value = obj;
        }
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // The block's handle is only passed to the script collection after registration has
            // completed.
            this.Scripts.ScriptOwnerHandle = this.Handle;
        }
        protected virtual void UpdatePins()
        {
            IScriptDefinition definition = this.GetDefinition(ScriptName);
            if (definition == null)
            {
                // Without a definition there is no signature, so every pin is removed.
                this.Inputs.Clear();
                this.Outputs.Clear();
                return;
            }
            // Inputs are touched only when the count, names, types or order differ, so unchanged
            // pins stay in place.
            if (this.InputsChanged(definition.Arguments))
            {
                KeyValuePair<string, Pin>[] inputs = this.Inputs.ToArray();
                foreach (KeyValuePair<string, Pin> input in inputs)
                {
                    // A pin is kept only if an argument matches both its name and its type; a
                    // retyped argument loses its old pin and gets a new one in the next loop.
                    if (!definition.Arguments.Any(a => string.Equals(a.Name, input.Key) && a.Type == input.Value.Type))
                        this.Inputs.Remove(input.Key);
                }
                foreach (ArgumentDescriptor argument in definition.Arguments)
                {
                    if (this.Inputs.ContainsKey(argument.Name))
                        continue;
                    Pin pin = new Pin(argument.Name, argument.Type, this);
                    pin.IsInput = true;
                    this.Inputs.Add(argument.Name, pin);
                }
                // This reassigns indices in argument order: arguments (x, y) give x Index 0 and y
                // Index 1.
                ScriptBlock.MovePinsaccordingToArguments(definition.Arguments, this.Inputs);
            }
            // The output pin is rebuilt only when the return type differs, and no pin is created
            // for a null or void return type.
            if (!this.DefinesTypeChanged(definition.ReturnType))
                return;
            this.Outputs.Clear();
            if (definition.ReturnType == null || definition.ReturnType == typeof(void))
                return;
            this.Outputs.Add("Output", new Pin("Output", definition.ReturnType, this));
        }
        // Appends one argument to the existing list, or starts a new list. When no definition
        // exists it gets one from the registered language support service; otherwise it edits a
        // copy. It then attaches the result with a placeholder script, so pins change here only if
        // AutoUpdatePins is set.
        private void AddArgument(IScriptDefinition definition, string name, Type type)
        {
            ArgumentDescriptor[] existing = definition?.Arguments;
            ArgumentDescriptor[] newArguments = existing?.Concat(new[] { new ArgumentDescriptor { Name = name, Type = type } }).ToArray()
                ?? new[] { new ArgumentDescriptor { Name = name, Type = type } };
            ScriptablePoint point = new ScriptablePoint(ScriptName, ScriptName, "", newArguments, definition?.ReturnType, false);
            IScriptDefinition newDefinition;
            if (definition == null)
            {
                newDefinition = Locator.Current.GetInstance<IScriptLanguageSupport>(null).CreateDefinition(this, point);
            }
            else
            {
                newDefinition = definition.Copy();
                newDefinition.Arguments = point.Arguments;
            }
            this.AttachScript(ScriptName, new PlaceHolderScriptObject(), newDefinition);
        }
        private static void MovePinsaccordingToArguments(ArgumentDescriptor[] definitionArguments, PinCollection inputs)
        {
            int num = 0;
            foreach (ArgumentDescriptor definitionArgument in definitionArguments)
            {
                // Each argument name must already exist as an input pin, because the indexer is
                // used without checking.
                Pin p = inputs[definitionArgument.Name];
                int index = num;
                num = index + 1;
                p.Index = index;
            }
            inputs.NotifyPinOrderChanged();
        }
        private bool InputsChanged(ArgumentDescriptor[] definitionArguments)
        {
            if (definitionArguments.Count() != this.Inputs.Count)
                return true;
            for (int index = 0; index < definitionArguments.Length; ++index)
            {
                ArgumentDescriptor argument = definitionArguments[index];
                if (!this.Inputs.ContainsKey(argument.Name))
                    return true;
                Pin input = this.Inputs[argument.Name];
                if (input.Type != argument.Type)
                    return true;
                if (input.Index != index)
                    return true;
            }
            return false;
        }
        private bool DefinesTypeChanged(Type newType)
        {
            // When an output pin exists, any different type counts as a change, including void or
            // null, which then removes the pin.
            if (this.Outputs.Count != 0)
                return this.Outputs["Output"].Type != newType;
            // With no output pin, only a real non-void type counts as a change.
            if (newType != null)
                return newType != typeof(void);
            return false;
        }
        private void InformScriptsModified(object sender, ScriptReferenceModifiedEventArgs args)
        {
            if (this.ScriptsModified == null)
                return;
            // The event is raised again with this block as the sender instead of the original
            // sender.
            this.ScriptsModified(this, args);
        }
        public event ProtectionChangedEventHandler ProtectionChanged;
        public bool IsProtected
        {
            get
            {
                return this.SecurityKey != null;
            }
        }
        public bool CanBeProtected
        {
            get
            {
                // Protection needs a definition to encrypt.
                return this.GetDefinition(ScriptName) != null;
            }
        }
        public void Protect(string password)
        {
            // A definition that does not implement IEncryptable makes Protect do nothing, so no
            // key is stored.
            if (!(this.GetDefinition(ScriptName) is IEncryptable definition))
                return;
            // The key is derived from the password before encryption and stored, which makes
            // IsProtected true; listeners then receive the password.
            this.SecurityKey = definition.GetSecurityKey(password);
            definition.Encrypt(password);
            ProtectionChangedEventHandler protectionChanged = this.ProtectionChanged;
            if (protectionChanged == null)
                return;
            protectionChanged(this, new ProtectionChangedEventArgs(password));
        }
        public void Unprotect(string password)
        {
            if (!(this.GetDefinition(ScriptName) is IEncryptable definition))
                return;
            // After decryption the key is cleared and listeners are notified with a null password.
            definition.Decrypt(password);
            this.SendDecryptionChangeEvent();
        }
        private void SendDecryptionChangeEvent()
        {
            this.SecurityKey = null;
            ProtectionChangedEventHandler protectionChanged = this.ProtectionChanged;
            if (protectionChanged == null)
                return;
            protectionChanged(this, new ProtectionChangedEventArgs(null));
        }
        public bool IsPasswordValid(string password)
        {
            IEncryptable encryptable = this.GetDefinition(ScriptName) as IEncryptable;
            // When there is no encryptable definition, any password is accepted.
            if (encryptable == null)
                return true;
            return encryptable.IsPasswordValid(password);
        }
        public void MovePin(int oldIndex, int newIndex, bool isInputPin)
        {
            // Only input pins can be reordered, so requests for output pins are ignored.
            if (!isInputPin)
                return;
            IScriptDefinition definition = this.GetDefinition(ScriptName);
            // This rotates the argument within the definition's own array. For example, (a, b, c)
            // with oldIndex 0 and newIndex 2 becomes (b, c, a), and the pin indices are then
            // reassigned. A definition must exist, and both indices must lie inside the array.
            ArgumentDescriptor argumentDescriptor = definition.Arguments[oldIndex];
            if (oldIndex < newIndex)
            {
                for (int index = oldIndex; index < newIndex; ++index)
                    definition.Arguments[index] = definition.Arguments[index + 1];
            }
            else
            {
                for (int index = oldIndex; index > newIndex; --index)
                    definition.Arguments[index] = definition.Arguments[index - 1];
            }
            definition.Arguments[newIndex] = argumentDescriptor;
            ScriptBlock.MovePinsaccordingToArguments(definition.Arguments, this.Inputs);
        }
        public Pin CreateInputPin(Type t, string name)
        {
            IScriptDefinition definition = this.GetDefinition(ScriptName);
            // Dots are removed from the name. While the name is taken, _1, _2 and so on are added
            // to the original name: "Value", with "Value" and "Value_1" already used, becomes
            // "Value_2".
            string pinName = name.Replace(".", "");
            int num = 1;
            if (definition != null)
            {
                while (definition.Arguments.Any(ad => ad.Name == pinName))
                    pinName = string.Format("{0}_{1}", name, num++).Replace(".", "");
            }
            this.AddArgument(definition, pinName, t);
            return this.Inputs[pinName];
        }
        public bool CanCreateInputPin(Type type)
        {
            // Whether a type can become a pin is decided entirely by the supported-types service.
            return this.supportedTypes.IsTypeSupported(type);
        }
    }
}
