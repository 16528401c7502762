/*
 * A sequence block that runs one script, "Execute", passing its input pin values in pin index
 * order as arguments and writing any return value to a "Result" output pin. Attaching a script
 * definition caches its argument and return types and, when auto-update is on, rebuilds the pins
 * to match it, so the definition is what decides the pin set. Pins the user creates or moves are
 * written back as new or reordered definition arguments and then reflected onto the pins.
 * Protection stores a key obtained from an encryptable definition, encrypts that definition and
 * raises ProtectionChanged. Both events keep their handlers with lock-free compare-exchange loops.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences.Properties;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading;

namespace Cognex.Designer.Sequences.Internal.Blocks
{
    using Resources = Cognex.Designer.Sequences.Properties.Resources;
    [Published(new[] { "Scripting" })]
    [DisplayName(typeof(Resources), "ScriptBlock")]
    [Description(typeof(Resources), "SequenceBlockWhichEnablesTheUserToCreateScript")]
    [TypeName("ScriptBlock")]
    [Category(typeof(Resources), "Scripts", "Script")]
    public class ScriptBlock : Block, IScriptableObject, IProtectable, IPinReorderingSupport, IInputPinCreator
    {
        // The only script point this block exposes; AttachScript ignores any other name.
        public const string ScriptName = "Execute";

        // Holds the attached script and definition; its ScriptsModified event is re-raised from
        // this block with the block as sender.
        private readonly ScriptObjectCollection _scripts;
        // When true, each AttachScript call rebuilds the pins from the new definition.
        private bool _autoUpdatePins = true;
        private readonly ISupportedTypes _supportedTypes;
        // Arguments and return type from the last non-null definition attached, used by
        // ScriptPoints; starts empty so ScriptPoints never reports null arguments before a script
        // is attached.
        private ArgumentDescriptor[] _args = new ArgumentDescriptor[] { };
        private Type _returnType;
        private EventHandler<ScriptReferenceModifiedEventArgs> _scriptsModified;
        // Backing store for SecurityKey; null means the block is not protected.
        private string _passwordHash;
        private ProtectionChangedEventHandler _protectionChanged;

        public ScriptBlock([Import("Scripts")] ISupportedTypes supportedTypes)
        {
            _scripts = new ScriptObjectCollection();
            _scripts.ScriptsEnabled = true;
            _supportedTypes = supportedTypes;
            _scripts.ScriptsModified += OnScriptsModified;
        }

        public event EventHandler<ScriptReferenceModifiedEventArgs> ScriptsModified
        {
            // Reads the current handler list, combines the new handler into it and publishes it
            // only if no other thread replaced the field meanwhile; on a lost race the loop
            // retries with the value it found.
            add
            {
                EventHandler<ScriptReferenceModifiedEventArgs> scriptsModified = _scriptsModified;
                EventHandler<ScriptReferenceModifiedEventArgs> previous;
                do
                {
                    previous = scriptsModified;
                    EventHandler<ScriptReferenceModifiedEventArgs> updatedValue =
                        (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Combine(previous, value);
                    scriptsModified =
                        Interlocked.CompareExchange(ref _scriptsModified, updatedValue, previous);
                } while (scriptsModified != previous);
            }
            remove
            {
                EventHandler<ScriptReferenceModifiedEventArgs> scriptsModified = _scriptsModified;
                EventHandler<ScriptReferenceModifiedEventArgs> previous;
                do
                {
                    previous = scriptsModified;
                    EventHandler<ScriptReferenceModifiedEventArgs> updatedValue =
                        (EventHandler<ScriptReferenceModifiedEventArgs>)Delegate.Remove(previous, value);
                    scriptsModified =
                        Interlocked.CompareExchange(ref _scriptsModified, updatedValue, previous);
                } while (scriptsModified != previous);
            }
        }

        private void OnScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            _scriptsModified?.Invoke(this, e);
        }

        // Builds a new single-element array on each access from the cached arguments and return
        // type.
        public ScriptablePoint[] ScriptPoints =>
            new[] { new ScriptablePoint(ScriptName, ScriptName, "", _args, _returnType, false) };

        // Persisted with the block, so protection survives a save and reload because IsProtected
        // only tests this for null.
        [Saved]
        public string SecurityKey
        {
            get { return _passwordHash; }
            set { _passwordHash = value; }
        }

        public void AttachScript(string scriptName, IScriptObject script, IScriptDefinition scriptDefinition)
        {
            // Case-sensitive comparison; a call for any other script name returns without caching
            // types or attaching.
            if (string.Compare(scriptName, ScriptName) != 0) return;

            // A null definition leaves the previously cached arguments and return type in place.
            if (scriptDefinition != null)
            {
                _returnType = scriptDefinition.ReturnType;
                _args = scriptDefinition.Arguments;
            }

            _scripts.AttachScript(scriptName, script, scriptDefinition);

            // With auto-update off, pins stay as they were until something calls UpdatePins.
            if (AutoUpdatePins)
            {
                UpdatePins();
            }
        }

        // Detaches without checking the name; UpdatePins then clears all pins if no definition is
        // left, and ClearProtection raises ProtectionChanged with a null password.
        public void DetachScript(string scriptName)
        {
            _scripts.DetachScript(scriptName);
            UpdatePins();
            ClearProtection();
        }

        public IScriptDefinition GetDefinition(string scriptName)
        {
            return _scripts.GetDefinition(scriptName);
        }

        public IScriptObject GetScript(string scriptName)
        {
            return _scripts.GetScript(scriptName);
        }

        public object RunScript(string scriptName, params object[] args)
        {
            return _scripts.RunScriptUnsafe(scriptName, args);
        }

        protected bool AutoUpdatePins
        {
            get
            {
                return _autoUpdatePins;
            }
            set
            {
                _autoUpdatePins = value;
            }
        }

        protected ScriptObjectCollection Scripts => _scripts;

        // Arguments are ordered by pin Index, which UpdatePins sets to each argument's position in
        // the definition; for example pins a with Index 1 and b with Index 0 give args [b.Value,
        // a.Value].
        protected override void ExecuteSequence()
        {
            object[] args = new object[Inputs.Count];
            //Execute the Execute script
            int i = 0;
            foreach (Pin inputPin in Inputs.Values.OrderBy(p => p.Index))
            {
                args[i] = inputPin.Value;
                i++;
            }

            object result = RunScript(ScriptName, args);

            // No outputs means the return type was null or void, so the result is dropped.
            if (Outputs.Count <= 0) return;

            Outputs["Result"].Value = result;
        }

        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // The owner handle is given to the script collection only here, after registration has
            // supplied it.
            Scripts.ScriptOwnerHandle = Handle;
        }

        // Makes the pins mirror the definition: inputs are pruned, added and reindexed only when
        // ArgumentsChanged reports a difference, and outputs are rebuilt only when the return type
        // differs.
        protected virtual void UpdatePins()
        {
            IScriptDefinition definition = GetDefinition(ScriptName);
            if (definition == null)
            {
                Inputs.Clear();
                Outputs.Clear();
                return;
            }

            if (ArgumentsChanged(definition.Arguments))
            {
                var allInputPins = Inputs.ToArray();

                //Remove inputs that no longer match an argument
                for (int i = 0; i < allInputPins.Length; i++)
                {
                    var inputPin = allInputPins[i];
                    // A pin survives only if some argument has its name and its type, so a retyped
                    // argument loses its old pin and gets a new one below.
                    if (!definition.Arguments.Any(arg =>
                            string.Equals(arg.Name, inputPin.Key) && arg.Type == inputPin.Value.Type))
                    {
                        Inputs.Remove(inputPin.Key);
                    }
                }

                var arguments = definition.Arguments;

                //Add missing arguments as inputs
                for (var i = 0; i < arguments.Length; i++)
                {
                    var arg = arguments[i];
                    // Pins kept by the pruning step are not recreated; only names with no pin get
                    // a new input.
                    if (Inputs.ContainsKey(arg.Name)) continue;
                    var pin = new Pin(arg.Name, arg.Type, this) { IsInput = true };
                    Inputs.Add(arg.Name, pin);
                }

                //Update the Indices on the arguments
                var indx = 0;
                foreach (var arg in arguments)
                {
                    Inputs[arg.Name].Index = indx++;
                }

                //Put things back in their order
                Inputs.NotifyPinOrderChanged();
            }

            if (!ReturnTypeChanged(definition.ReturnType)) return;

            Outputs.Clear();
            // A null return type leaves no output; a void one also adds none.
            if (definition.ReturnType == null) return;

            if (definition.ReturnType != typeof(void))
            {
                Outputs.Add("Result", new Pin("Result", definition.ReturnType, this));
            }
        }

        // Appends a new argument to the current definition, or starts a one-argument list when
        // there is no definition or it has no arguments. With no definition a new one is created
        // through the located script language support; otherwise the definition is copied and
        // given the longer list. Attaching it with a placeholder script then rebuilds the pins
        // when AutoUpdatePins is on.
        private void AddInputArgument(IScriptDefinition definition, string name, Type type)
        {
            ArgumentDescriptor[] arguments = definition?.Arguments?.Concat(new[]
                {
                    new ArgumentDescriptor()
                    {
                        Name = name,
                        Type = type,
                    },
                }).ToArray() ?? new[]
                {
                    new ArgumentDescriptor()
                    {
                        Name = name,
                        Type = type,
                    },
                };

            var scriptablePoint = new ScriptablePoint(ScriptName, ScriptName, "", arguments, definition?.ReturnType, false);

            IScriptDefinition newDefinition;
            if (null == definition)
            {
                newDefinition = Locator.Current.GetInstance<IScriptLanguageSupport>().CreateDefinition(this, scriptablePoint);
            }
            else
            {
                newDefinition = definition.Copy();
                newDefinition.Arguments = scriptablePoint.Arguments;
            }

            AttachScript(ScriptName, new PlaceHolderScriptObject(), newDefinition);
        }

        // Sets each argument's pin Index to the argument's position, then signals the collection
        // so the new order is applied.
        private static void UpdatePinOrder(ArgumentDescriptor[] arguments, PinCollection pins)
        {
            //Update the order of the inputs
            ArgumentDescriptor[] ScriptablePoints = arguments;
            int i = 0;
            foreach (ArgumentDescriptor arg in ScriptablePoints)
            {
                Pin pin = pins[arg.Name];
                pin.Index = i++;
            }

            pins.NotifyPinOrderChanged();
        }

        // Reports a change when the count differs or any argument lacks a pin with the same name,
        // the same type and an Index equal to its position; arguments [a, b] against pins a at
        // Index 1 and b at Index 0 count as changed.
        private bool ArgumentsChanged(ArgumentDescriptor[] arguments)
        {
            if (arguments.Count() != Inputs.Count)
            {
                return true;
            }

            for (int i = 0; i < arguments.Length; i++)
            {
                var arg = arguments[i];

                if (!Inputs.ContainsKey(arg.Name))
                {
                    return true;
                }

                if (Inputs[arg.Name].Type != arg.Type)
                {
                    return true;
                }

                if (Inputs[arg.Name].Index != i)
                {
                    return true;
                }
            }
            return false;
        }

        // With no outputs, only a non-null, non-void return type is a change; otherwise the
        // existing Result pin's type is compared, so an int Result against a void definition
        // returns true and the outputs are cleared.
        private bool ReturnTypeChanged(Type returnType)
        {
            if (Outputs.Count == 0)
            {
                if (returnType == null)
                {
                    return false;
                }

                return returnType != typeof(void);
            }

            return Outputs["Result"].Type != returnType;
        }


        // Same compare-exchange pattern as ScriptsModified, applied to the protection handlers.
        public event ProtectionChangedEventHandler ProtectionChanged
        {
            add
            {
                ProtectionChangedEventHandler protectionChangedEventHandler = _protectionChanged;
                ProtectionChangedEventHandler previous;
                do
                {
                    previous = protectionChangedEventHandler;
                    ProtectionChangedEventHandler updatedValue =
                        (ProtectionChangedEventHandler)Delegate.Combine(previous, value);
                    protectionChangedEventHandler =
                        Interlocked.CompareExchange(ref _protectionChanged, updatedValue, previous);
                } while (protectionChangedEventHandler != previous);
            }
            remove
            {
                ProtectionChangedEventHandler protectionChangedEventHandler = _protectionChanged;
                ProtectionChangedEventHandler previous;
                do
                {
                    previous = protectionChangedEventHandler;
                    ProtectionChangedEventHandler updatedValue =
                        (ProtectionChangedEventHandler)Delegate.Remove(previous, value);
                    protectionChangedEventHandler =
                        Interlocked.CompareExchange(ref _protectionChanged, updatedValue, previous);
                } while (protectionChangedEventHandler != previous);
            }
        }

        public bool IsProtected => SecurityKey != null;

        // Needs an attached definition; Protect additionally needs that definition to be
        // encryptable.
        public bool CanBeProtected => GetDefinition(ScriptName) != null;

        public void Protect(string password)
        {
            // this script has an encryptable arg, so we need to encrypt it
            if (!(GetDefinition(ScriptName) is IEncryptable encryptableArg)) return;

            // The key is stored before encryption, so IsProtected is already true when the
            // definition is encrypted.
            SecurityKey = encryptableArg.GetSecurityKey(password);

            // encrypt this block script
            encryptableArg.Encrypt(password);

            // forward this event to higher level classes
            var protectionChanged = _protectionChanged;
            if (protectionChanged == null) return;
            protectionChanged(this, new ProtectionChangedEventArgs(password));
        }

        // The password is not checked here; with a non-encryptable definition SecurityKey stays as
        // it was.
        public void Unprotect(string password)
        {
            // if this script had an encryptable parameter, we need to unprotect this encryptable arg.
            if (GetDefinition(ScriptName) is IEncryptable securityKey)
            {
                securityKey.Decrypt(password);
                ClearProtection();
            }
        }

        private void ClearProtection()
        {
            SecurityKey = null;

            var protectionChanged = _protectionChanged;
            if (protectionChanged == null) return;
            protectionChanged(this, new ProtectionChangedEventArgs(null));
        }

        // Any password is accepted when there is no definition or it is not encryptable.
        public bool IsPasswordValid(string password)
        {
            // if this script has any encryptable parameters, we need to check if the password is correct
            return !(GetDefinition(ScriptName) is IEncryptable securityKey) || securityKey.IsPasswordValid(password);
        }

        // Output moves are ignored; an input move rotates the definition's own argument array in
        // place and needs an attached definition. For arguments [a, b, c, d], moving index 0 to 2
        // shifts b and c down and gives [b, c, a, d], after which the pins are reindexed to match.
        public void MovePin(int oldIndex, int newIndex, bool isInputPin)
        {
            if (!isInputPin) return;

            var def = GetDefinition(ScriptName);

            // Backup the old pin
            ArgumentDescriptor oldArg = def.Arguments[oldIndex];

            // Shift based on where it was moved
            if (oldIndex < newIndex)
            {
                // Shift pins down
                for (int i = oldIndex; i < newIndex; i++)
                {
                    def.Arguments[i] = def.Arguments[i + 1];
                }
            }
            else
            {
                // Shift pins up
                for (int i = oldIndex; i > newIndex; i--)
                {
                    def.Arguments[i] = def.Arguments[i - 1];
                }
            }

            // Set the new pin
            def.Arguments[newIndex] = oldArg;


            UpdatePinOrder(def.Arguments, Inputs);
        }

        // Hyphens become underscores, and a clashing name gets a numeric suffix that is also
        // sanitized; "x-y" with an existing "x_y" tries "x_y_1", then "x_y_2". The returned pin
        // exists only if AttachScript rebuilt the pins, which needs AutoUpdatePins to be true.
        public Pin CreateInputPin(Type t, string name)
        {
            var sanitizedName = name.Replace('-', '_');
            IScriptDefinition def = GetDefinition(ScriptName);

            //Find a unique name
            if (def != null && def.Arguments.Any(ad => ad.Name == sanitizedName))
            {
                var i = 1;
                do
                {
                    sanitizedName = (name + "-" + i).Replace('-', '_');
                    i++;
                } while (def.Arguments.Any(ad => ad.Name == sanitizedName));
            }

            AddInputArgument(def, sanitizedName, t);

            return Inputs[sanitizedName];
        }

        // Whether a type can become an input is left to the supported-types service imported in
        // the constructor.
        public virtual bool CanCreateInputPin(Type type)
        {
            return _supportedTypes.IsTypeSupported(type);
        }
    }
}
