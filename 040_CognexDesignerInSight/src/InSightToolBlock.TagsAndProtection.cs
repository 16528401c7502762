/*
 * Builds the block's input and output pins from spreadsheet cells, keeps view tags for input-image
 * cells registered with the host, exposes the spreadsheet config as recipe content, and implements
 * password protection and encryption. Tags are tracked in objectTable, which mirrors what the host
 * holds: RegisterTag and UnregisterTag update the table, the host register and the tag collection
 * together, and SyncCellTags rebuilds all of them from the live results. Protect snapshots the
 * spreadsheet data into encryptedSpreadsheetData before Encrypt signs and encrypts it, and
 * IsPasswordValid later checks passwords against that same data. Protection changes are reported
 * through an event whose subscriptions are updated without locks.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Sequences;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Tracing;
using Cognex.InSight.Controls.Display;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Remote;

namespace Cognex.Designer.InSight
{
    public partial class InSightToolBlock : ConfigurableBlock, IGetDevice, IRecipeContent, IApplicationComponent, INotifyProjectComponent, IProjectComponent, IProtectable, IEncryptable, ISharedResourceComponent
    {
        #region Methods
        #region Config & Pin/Tag construction
        /// <summary>
        /// Creates an input pin named after the cell and adds it to Inputs only when no pin with
        /// that name exists yet, so repeated calls for the same cell keep the first pin; nothing is
        /// added when CanAddInputs is false or the cell yields no pin.
        /// </summary>
        private void UpdateInputPin(NamedCell c)
        {
            if (!CanAddInputs)
            {
                return;
            }

            var source = c.ConstructPin();
            if (source != null)
            {
                // The name is set before the lookup because Inputs is keyed on it.
                source.Name = c.Name;
                source.Parent = this;

                Pin existing = null;
                if (Inputs.Keys.Contains(source.Name))
                {
                    existing = Inputs[source.Name];
                }

                if (existing == null)
                {
                    source.IsInput = true;
                    Inputs.Add(source.Name, source);
                }
            }
        }

        /// <summary>
        /// Unlike UpdateInputPin, this appends to the caller's list rather than to Inputs and does
        /// no duplicate check, so the caller decides what to do with repeats.
        /// </summary>
        private void AddInputPin(SolmetorCell c, List<Pin> inputs)
        {
            if (CanAddInputs)
            {
                var pin = CellExtensions.ConstructInputPin(c);
                if (pin != null)
                {
                    pin.Parent = this;
                    pin.IsInput = true;
                    inputs.Add(pin);
                }
            }
        }

        /// <summary>
        /// Output counterpart of UpdateInputPin: the lookup uses the name the constructed pin
        /// already carries, since the name is not copied from the cell here, and IsInput is left
        /// unset.
        /// </summary>
        private void UpdateOutputPin(NamedCell c)
        {
            if (!CanAddOutputs)
            {
                return;
            }

            var source = c.ConstructPin();
            if (source != null)
            {
                source.Parent = this;

                Pin existing = null;
                if (Outputs.Keys.Contains(source.Name))
                {
                    existing = Outputs[source.Name];
                }

                if (existing == null)
                {
                    Outputs.Add(source.Name, source);
                }
            }
        }

        /// <summary>
        /// Appends an output pin to the caller's list without a duplicate check; skipped when
        /// CanAddOutputs is false or no pin can be built.
        /// </summary>
        private void AddOutputPin(SolmetorCell c, List<Pin> outputs)
        {
            if (CanAddOutputs)
            {
                var pin = CellExtensions.ConstructOutputPin(c);
                if (pin != null)
                {
                    pin.Parent = this;
                    outputs.Add(pin);
                }
            }
        }
        #endregion

        #region Tag construction
        /// <summary>
        /// Resets edit state and then refreshes the edit tags, in that order; any exception is
        /// logged at debug level and swallowed, so the caller never sees it.
        /// </summary>
        private void Initialize()
        {
            using (TraceFunction())
            {
                try
                {
                    OnEditReset();
                    UpdateEditTags();
                }
                catch (Exception ex)
                {
                    InSightLogger.LogDebugException(TraceID(nameof(Initialize)), ex);
                }
            }
        }

        private void SyncCellTags()
        {
            using (TraceFunction())
            {
                // Runs only when results exist and the device is not offline; otherwise the
                // current tags are left as they are.
                if ((this.InSight?.Results != null) && (this.InSight.State != SolmetorInSightState.Offline))
                {
                    // The table is cleared before re-registering so RegisterTag's duplicate check
                    // does not skip cells that are still present; the tags it held are removed
                    // from the host first so they are not registered twice.
                    foreach (InSightTag oldTag in objectTable.Values.OfType<InSightTag>().ToList())
                    {
                        Host.Tags.RemoveTag(oldTag.Handle);
                        Host.Register.RemoveComponent(oldTag);
                    }
                    objectTable.Clear();
                    foreach (SolmetorCell c in this.InSight.Results.Cells)
                    {
                        // Only named input-image cells get tags; unnamed cells and all other
                        // results are skipped.
                        if (c.IsInputImage && !string.IsNullOrEmpty(c.Name))
                        {
                            RegisterTag(c.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers a view tag under the pin name derived from the cell, first with the host
        /// register as a child of this block, then with the tag collection, and records it in
        /// objectTable; a name already in the table is ignored, so repeated calls register once.
        /// </summary>
        private void RegisterTag(string cell)
        {
            var fullName = ToPinName(cell);
            if (!objectTable.Contains(fullName))
            {
                var tag = new InSightTag(this, fullName, InSightTagType.View);
                Host.Register.RegisterComponent(tag, fullName, this);
                Host.Tags.AddTag(tag, TagCreationOption.None);
                objectTable.Add(fullName, tag);
            }
        }

        /// <summary>
        /// Reverses RegisterTag: drops the table entry, removes the tag from the tag collection by
        /// its handle, then removes the component; names not in the table do nothing.
        /// </summary>
        private void UnregisterTag(string cell)
        {
            var fullName = ToPinName(cell);
            if (objectTable.ContainsKey(fullName))
            {
                var tag = objectTable[fullName] as InSightTag;
                objectTable.Remove(tag.Name);
                Host.Tags.RemoveTag(tag.Handle);
                Host.Register.RemoveComponent(tag);
            }
        }
        #endregion

        #region IGetDevice Members
        /// <summary>
        /// Gets the device.
        /// </summary>
        string IGetDevice.GetDevice(string pinName)
        {
            // Every pin maps to the same selected device; pinName is not consulted.
            return SelectedDevice;
        }
        #endregion

        #region IRecipeContent Members
        /// <summary>
        /// Gets the config.
        /// </summary>
        public object GetValue()
        {
            // Returns the live Config object itself as the recipe value.
            return Config;
        }

        /// <summary>
        /// Sets the config.
        /// </summary>
        public bool SetValue(object value)
        {
            // Anything that is not a SpreadsheetConfig, including null, fails this cast and is
            // rejected with the same message.
            SpreadsheetConfig n = value as SpreadsheetConfig;

            if (n == null)
            {
                logger.Error("The value to be set is null.");
                return false;
            }
            else if (IsEncrypted != n.IsEncrypted)
            {
                // Encryption state must match: an encrypted block refuses an unencrypted config,
                // and an unencrypted block refuses an encrypted one.
                logger.Error("Cannot recall recipe from a product template with different encryption.");
                return false;
            }
            else if (IsEncrypted && SecurityKey != n.SecurityKey)
            {
                // When both are encrypted, the security key strings must also be equal.
                logger.Error("Cannot recall recipe from a product template with a different security key.");
                return false;
            }
            else
            {
                Config = n;

                // The connected device is told about the new config; every rejected case above
                // returns false and leaves Config unchanged.
                NotifyOnlineChanges(this.InSight);

                return true;
            }
        }

        public bool SupportsBatchUpdate => true;

        /// <summary>
        /// Gets the type of the configuration.
        /// </summary>
        public System.Type DataType
        {
            get
            {
                return typeof(SpreadsheetConfig);
            }
        }
        #endregion
        #endregion
        #region Trace Support
        private string GetTraceName()
        {
            // Falls back to a fixed name while the block has no handle yet.
            if (Handle == null)
            {
                return "InSightToolBlock";
            }
            return Handle.Name;
        }

        public string TraceID(string id)
        {
            // For a handle named Cam1 and id Initialize this yields [Cam1.Initialize].
            return String.Format("[{0}.{1}]", GetTraceName(), id);
        }

        public IDisposable TraceFunction([System.Runtime.CompilerServices.CallerMemberName] string function = null)
        {
            // Returns null when no trace plug-in is loaded; a using statement accepts a null
            // resource, so callers need no check.
            return TracePlugIn.Info == null ? null : TracePlugIn.Info.TraceFunction(TraceID(function));
        }

        #region IAddingRemoving
        /// <summary>
        /// Adding, Added and Removing do nothing; all teardown happens in Removed.
        /// </summary>
        public void Adding() { }

        public void Added() { }

        public void Removing() { }

        /// <summary>
        /// Unsubscribes from the shutdown, device collection and deployment events, clears the
        /// current device, asks an online device to remove its sheet, then drops the device and
        /// sheet references.
        /// </summary>
        public void Removed()
        {
            using (TraceFunction())
            {
                hostApplication.ApplicationShuttingDown -= new EventHandler(OnApplicationShuttingDown);
                deviceService.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnChildComponentsChanged);
                deploymentService.Loaded -= new EventHandler(OnDeploymentLoaded);
                SetCurrentDevice(null);
                if (this.InSight != null)
                {
                    // The sheet is removed only when the device is not offline and a sheet id
                    // exists; the wait is capped at 3000 ms, after which teardown continues
                    // whether or not removal finished.
                    if (this.InSight.State != SolmetorInSightState.Offline && !string.IsNullOrEmpty(this.InSight.CogSocket.Sheet.Id))
                    {
                        ((SolmetorCogSocket)this.InSight.CogSocket).RemoveSheetAsync(this.InSight.CogSocket.Sheet.Id).Wait(3000);
                    }
                    this.InSight = null;
                }
                SetCurrentSheet(null);
            }
        }
        #endregion

        #region IProtectable Members
        /// <summary>
        /// Raised when IsProtected or IsEncrypted property changes.
        /// </summary>
        public event ProtectionChangedEventHandler ProtectionChanged
        {
            add
            {
                // Lock-free add: Delegate.Combine is retried until no other thread has replaced
                // the handler between the read and the swap.
                ProtectionChangedEventHandler old, current;
                do
                {
                    old = protectionChangedHandler;
                    current = (ProtectionChangedEventHandler)Delegate.Combine(old, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref protectionChangedHandler, current, old) != old);
            }

            remove
            {
                // Same compare-and-swap loop, using Delegate.Remove for unsubscribing.
                ProtectionChangedEventHandler old, current;
                do
                {
                    old = protectionChangedHandler;
                    current = (ProtectionChangedEventHandler)Delegate.Remove(old, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref protectionChangedHandler, current, old) != old);                
            }
        }

        /// <summary>
        /// Gets a value indicating whether this InSightToolBlock is protected.
        /// </summary>
        /// <remarks>
        /// IsProtected means that one InSightToolBlock defines a security key.
        /// </remarks>
        public bool IsProtected
        {
            get
            {
                // A non-null key alone means protected, regardless of IsEncrypted.
                return SecurityKey != null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this InSightToolBlock can be protected.
        /// </summary>
        /// <remarks>
        /// InSightToolBlock can be protected if and only if the InSight is not offline.
        /// </remarks>
        public bool CanBeProtected
        {
            get
            {
                return ((this.InSight != null) && (this.InSight.State != SolmetorInSightState.Offline));
            }
        }

        /// <summary>
        /// Protect InSightToolBlock, define the encryption key using a password.
        /// </summary>
        /// <param name="password">The password used to compute the encryption key.</param>
        public void Protect(string password)
        {
            // An already encrypted block is left as it is, so a second Protect neither
            // re-snapshots nor re-encrypts.
            if (IsEncrypted)
            {
                return;
            }

            // The plain spreadsheet data is captured first so Encrypt has data to sign and
            // encrypt.
            encryptedSpreadsheetData = GetSpreadsheetData();

            // The key comes from the encryption provider; with no provider it is null and
            // IsProtected stays false.
            SecurityKey = GetSecurityKey(password);

            Encrypt(password);

            // The handler is copied to a local so a concurrent unsubscribe cannot clear it between
            // the null check and the call.
            ProtectionChangedEventHandler handlers = protectionChangedHandler;
            if (handlers != null)
            {
                handlers(this, new ProtectionChangedEventArgs(password));
            }
        }

        /// <summary>
        /// Unprotect this InSightToolBlock, remove the security key and decrypt this InSightToolBlock.
        /// </summary>
        /// <param name="password">The password of this InSight</param> 
        public void Unprotect(string password)
        {
            // Decrypts only when encrypted, but the key is cleared either way, so a protected but
            // unencrypted block also becomes unprotected.
            if (IsEncrypted)
            {
                Decrypt(password);
            }

            SecurityKey = null;

            ProtectionChangedEventHandler handlers = protectionChangedHandler;
            if (handlers != null)
            {
                // The event args carry null here, where Protect passes the password.
                handlers(this, new Core.Project.ProtectionChangedEventArgs(null));
            }
        }

        /// <summary>
        /// Verifies if the password parameter is correct to unlock this InSightToolBlock.
        /// </summary>
        /// <param name="password">The password to be verified.</param> 
        /// <returns>True when the password is correct, false otherwise.</returns>
        public bool IsPasswordValid(string password)
        {
            // Three cases: encrypted data is checked by the provider against the stored encrypted
            // data; a protected but unencrypted block checks the password against its security
            // key; anything else, including an unprotected block, accepts any password.
            if (IsEncrypted && encryptionProvider != null && encryptedSpreadsheetData != null)
            {
                return encryptionProvider.IsDecryptedDataValid(password, encryptedSpreadsheetData);
            }
            else if (IsProtected && !IsEncrypted)
            {
                return Cognex.Designer.Implementation.ObjectModel.ProtectionController.IsPasswordValid(password, this.SecurityKey);
            }
            return true;
        }

        /// <summary>
        /// Gets the implementation security key (which can be used to unlock encrypted InSight).
        /// Can be computed from the password (one password leads to a specific security key).
        /// </summary>
        /// <param name="password">The password to be processed.</param>
        public string GetSecurityKey(string password)
        {
            // Returns null when no encryption provider is set.
            return encryptionProvider?.GetSecurityKey(password);
        }

        /// <summary>
        /// Encrypt this implementation.
        /// </summary>
        /// <param name="password">The password to be used.</param>
        public void Encrypt(string password)
        {          
            // With no captured data nothing is encrypted, yet IsEncrypted is still set to true.
            if (encryptedSpreadsheetData != null)
            {
                encryptedSpreadsheetData = encryptionProvider?.SignAndEncrypt(password, this.encryptedSpreadsheetData);
            }

            IsEncrypted = true;
        }
        #endregion
        #endregion
    }
}
