/*
 * Wraps a natively owned list of graphic children, which can also be looked up by string key,
 * behind the .NET list, collection and read-only dictionary interfaces. Apart from the
 * constructors, each public member that calls a native entry point first throws
 * ObjectDisposedException when the handle field is null. It then forwards to an import in the
 * nested InteropSupport class, passes the returned status to ThrowIfError, and only after that
 * converts out values into managed strings or objects. Enumeration, CopyTo, AddRange and the Keys
 * and Values views are built in managed code on Count, GetItem, Key and TryGetByIndex, so each
 * element costs at least one native call. The eleven events are routed through EventManager to
 * handler classes in InteropSupport, which turn native callbacks into managed event arguments.
 */
#nullable enable
#pragma warning disable CS3016, CS0108, CS8618, CS0067, CS1591, CS0612, CS0618, CS8632
namespace MivaNix
{

///<summary cref="MivaNix.GraphicChildren"/>
public sealed class GraphicChildren : global::MivaNix.ChangedEventShareableBase, global::MivaNix.Meta.IHaveFakePropertyMeta, global::Cognex.Rbbt.IObject, global::Cognex.Rbbt.IReadOnlyCollection<global::MivaNix.IGraphicParentChild>, global::System.Collections.Generic.IReadOnlyList<global::MivaNix.IGraphicParentChild>, global::System.Collections.Generic.IEnumerable<global::MivaNix.IGraphicParentChild>, global::System.Collections.IEnumerable, global::System.Collections.Generic.IReadOnlyCollection<global::MivaNix.IGraphicParentChild>, global::Cognex.Rbbt.ICollection<global::MivaNix.IGraphicParentChild>, global::System.Collections.Generic.IList<global::MivaNix.IGraphicParentChild>, global::System.Collections.Generic.ICollection<global::MivaNix.IGraphicParentChild>, global::Cognex.Rbbt.ICollectionEvents<global::MivaNix.IGraphicParentChild>, global::Cognex.Rbbt.IReadOnlyDictionary<string, global::MivaNix.IGraphicParentChild>, global::System.Collections.Generic.IReadOnlyDictionary<string, global::MivaNix.IGraphicParentChild>, global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, global::MivaNix.IGraphicParentChild>>, global::System.Collections.Generic.IReadOnlyCollection<global::System.Collections.Generic.KeyValuePair<string, global::MivaNix.IGraphicParentChild>>
{
        /// <summary cref="MivaNix.GraphicChildren.Handle"/>
        global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        ///<summary cref="MivaNix.GraphicChildren.Handle"/>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            // Returns the field with no disposed check, so it yields null where other members
            // would throw. GetHashCode and Equals read it directly, and the event accessors pass
            // it to EventManager.
            get
            {
                
                return _interopHandle;
            }
        }
        
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public GraphicChildren()
        {
            
            // The first InstanceData receives the status returned by the native call and the
            // second receives the new native instance through the out parameter.
            global::Cognex.Rbbt.Interop.InstanceData _outResult0_, _outResult1_;
            _outResult0_ = InteropSupport.MivaNix_GraphicChildren_Construct_(out _outResult1_);
            // ThrowIfError runs before any handle is built. A failed native construction therefore
            // surfaces as an exception from the constructor, and the out data is never wrapped.
            _outResult0_.ThrowIfError();
            // Every later member tests this field against null, so until this assignment the
            // object counts as having no handle.
            this._interopHandle = new global::Cognex.Rbbt.Interop.InteropHandle(_outResult1_);
        }
        
        /// <summary>
        /// Constructs GraphicChildren and sets parent to input parent
        /// 
        /// </summary>
        /// <param name="parent">parent of graphical object</param>
        public GraphicChildren(global::MivaNix.IGraphicParentChild parent)
        {
            
            global::Cognex.Rbbt.Interop.InstanceData _outResult3_, _outResult4_;
            // Conversion.ToHandle turns the managed parent into the pointer the native constructor
            // expects. The wrapper does not check for a null parent; the native call receives
            // whatever ToHandle produces.
            _outResult3_ = InteropSupport.MivaNix_GraphicChildren_Construct_0_std_shared_ptr_MivaNix_IGraphicParentChild_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(parent), out _outResult4_);
            _outResult3_.ThrowIfError();
            this._interopHandle = new global::Cognex.Rbbt.Interop.InteropHandle(_outResult4_);
        }
        
        /// <summary>
        /// Adopts an existing handle without a native call or a check, so the new wrapper refers to
        /// the same native object as the handle. If null is passed, every checked member of the new
        /// instance throws ObjectDisposedException.
        /// </summary>
        internal GraphicChildren(global::Cognex.Rbbt.Interop.InteropHandle handle)
        {
            this._interopHandle = handle;
        }
        
        /// <summary cref="MivaNix.GraphicChildren.Changed"/>
        public override event System.EventHandler<global::MivaNix.ChangedEventArgs> Changed
        {
            // Overrides the base class event so that handlers are registered with the native
            // object through EventManager instead of a managed delegate list. The disposed check
            // runs first, so adding a handler to an instance without a handle throws rather than
            // doing nothing.
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
                // EventManager receives the handle, the constant 0 and the handler. The second
                // type argument names the InteropSupport class whose Subscribe calls the native
                // Changed subscription import. Removal must pass the same constant, as the remove
                // accessor below does.
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0x0000000000000000, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
                // Unsubscribe is given only the event-args type, the handle, the constant and the
                // delegate. Whatever matching EventManager performs can rest on those alone, so a
                // handler removed from a different wrapper handle is not this subscription.
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::MivaNix.ChangedEventArgs>(this.Handle, 0x0000000000000000, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.Clearing"/>
        public event System.EventHandler<System.EventArgs> Clearing
        {
            // Clearing and Cleared use plain EventArgs because their native callbacks carry only
            // the sender. The handler classes pass EventArgs.Empty, so subscribers receive no
            // payload.
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                // The constant 1 keeps this subscription apart from the other events on the same
                // handle. The eleven events use the constants 0 through 0xA, one each, and each
                // add and remove pair uses the same one.
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, InteropSupport.ClearingEvent>(this.Handle, 0x0000000000000001, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(this.Handle, 0x0000000000000001, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.Cleared"/>
        public event System.EventHandler<System.EventArgs> Cleared
        {
            // Cleared has its own constant, 2, and its own handler class, so a handler attached to
            // Clearing receives nothing when Cleared fires, and the reverse holds too.
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, InteropSupport.ClearedEvent>(this.Handle, 0x0000000000000002, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(this.Handle, 0x0000000000000002, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.InsertingItem"/>
        public event System.EventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>> InsertingItem
        {
            // Insert events deliver a CollectionInsertEventArgs built from the native index and
            // the item converted with Conversion.GetObject. InsertingItem and InsertedItem share
            // that argument type but use separate constants, 3 and 4, and separate native
            // registrations.
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>, InteropSupport.InsertingItemEvent>(this.Handle, 0x0000000000000003, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>>(this.Handle, 0x0000000000000003, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.InsertedItem"/>
        public event System.EventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>> InsertedItem
        {
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                // Registers through the InsertedItemEvent handler class. Its native callback
                // supplies an index and the inserted item's instance data, which are converted
                // before managed handlers run.
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>, InteropSupport.InsertedItemEvent>(this.Handle, 0x0000000000000004, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>>(this.Handle, 0x0000000000000004, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.MovingItem"/>
        public event System.EventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
        {
            // Move events carry two integers from the native callback, passed to
            // CollectionMoveEventArgs in the order received. No item is converted for them, so
            // handlers must look the item up by index if they need it.
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(this.Handle, 0x0000000000000005, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 0x0000000000000005, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.MovedItem"/>
        public event System.EventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
        {
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                // The constant 6 gives MovedItem a registration separate from MovingItem, so
                // removing a handler from one event does not detach it from the other.
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(this.Handle, 0x0000000000000006, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionMoveEventArgs>(this.Handle, 0x0000000000000006, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.RemovingItem"/>
        public event System.EventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>> RemovingItem
        {
            // Remove events deliver an index and the removed item's instance data, which are
            // converted to CollectionRemoveEventArgs by the handler classes. The constants 7 and 8
            // keep RemovingItem and RemovedItem apart.
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>, InteropSupport.RemovingItemEvent>(this.Handle, 0x0000000000000007, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>>(this.Handle, 0x0000000000000007, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.RemovedItem"/>
        public event System.EventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>> RemovedItem
        {
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>, InteropSupport.RemovedItemEvent>(this.Handle, 0x0000000000000008, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>>(this.Handle, 0x0000000000000008, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.ReplacingItem"/>
        public event System.EventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>> ReplacingItem
        {
            // Replace events carry an index and two items, each converted separately with
            // Conversion.GetObject in the order the native callback supplies them. The constants 9
            // and 0xA are the last two in the range.
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>, InteropSupport.ReplacingItemEvent>(this.Handle, 0x0000000000000009, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>>(this.Handle, 0x0000000000000009, value); 
            }
                    
        }
        
        /// <summary cref="MivaNix.GraphicChildren.ReplacedItem"/>
        public event System.EventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>> ReplacedItem
        {
            add
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>, InteropSupport.ReplacedItemEvent>(this.Handle, 0x000000000000000A, value); }
            remove
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");;
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>>(this.Handle, 0x000000000000000A, value); 
            }
                    
        }
        
        ///<summary cref="Cognex.Rbbt.ICollection.Count"/>
        public int Count
        {
            // Read from native code on every access and never cached, so a loop that tests Count
            // on each step pays one native call per test. The enumerators read it once into a
            // local, and CopyTo reads it once for validation and again for the loop.
            get
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData _outResult0_;
                int _outResult1_;
                // Conversion.ToHandle(this) supplies the native instance pointer. The count
                // arrives through the out parameter and is returned only after ThrowIfError has
                // accepted the status.
                _outResult0_ = InteropSupport.MivaNix_GraphicChildren_Get_Count(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult1_);
                _outResult0_.ThrowIfError();
                return _outResult1_;
            }
        }
        ///<summary cref="Cognex.Rbbt.ICollection.IsReadOnly"/>
        public bool IsReadOnly
        {
            // Asked of native code rather than fixed here. The import marshals the bool as a
            // single byte, as its I1 attribute declares.
            get
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData _outResult3_;
                bool _outResult4_;
                _outResult3_ = InteropSupport.MivaNix_GraphicChildren_Get_IsReadOnly(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult4_);
                _outResult3_.ThrowIfError();
                return _outResult4_;
            }
        }
        ///<summary cref="MivaNix.ChangedEventShareableBase.ChangedEventSuspended"/>
        public override int ChangedEventSuspended
        {
            // The wrapper keeps no state of its own for this value. Each read returns whatever the
            // native object reports at that moment.
            get
            {
                if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData _outResult5_;
                int _outResult6_;
                _outResult5_ = InteropSupport.MivaNix_GraphicChildren_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult6_);
                _outResult5_.ThrowIfError();
                return _outResult6_;
            }
        }
        
        ///<summary cref="Cognex.Rbbt.IReadOnlyDictionary.ContainsKey"/>
        public bool ContainsKey(string key)
        {
            
            
            // The key is marshalled as UTF-8 for the call. A null key is passed on unchanged, and
            // any error the native side reports comes back through ThrowIfError.
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult7_;
            bool _outResult8_;
            _outResult7_ = InteropSupport.MivaNix_GraphicChildren_ContainsKey_0_const_std_string_ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out _outResult8_);
            _outResult7_.ThrowIfError();
            return _outResult8_;
        
        }
        
        ///<summary cref="Cognex.Rbbt.IReadOnlyDictionary.Key"/>
        public string Key(int index)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult10_;
            global::System.IntPtr _outResult11_;
            // The key comes back as a pointer rather than a string. An index outside 0 to Count -
            // 1 is not checked here and is left to the native call and its status.
            _outResult10_ = InteropSupport.MivaNix_GraphicChildren_Key_0_int32_tconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _outResult11_);
            _outResult10_.ThrowIfError();
            // Conversion.GetString decides how the native text behind the pointer becomes a
            // managed string.
            return global::Cognex.Rbbt.Interop.Conversion.GetString(_outResult11_);
        
        }
        
        ///<summary cref="Cognex.Rbbt.IReadOnlyDictionary.Item"/>
        public global::MivaNix.IGraphicParentChild GetItemByKey(string key)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult13_, _outResult14_;
            // The read-only string indexer this[key] forwards here. A missing key is not checked
            // in managed code; the outcome depends on the native call and ThrowIfError.
            _outResult13_ = InteropSupport.MivaNix_GraphicChildren_Item_0_const_std_string_ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out _outResult14_);
            _outResult13_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(_outResult14_);
        
        }
        
        ///<summary cref="Cognex.Rbbt.IReadOnlyDictionary.TryGetValue"/>
        public bool TryGetValue(string key, out global::MivaNix.IGraphicParentChild value)
        {
            
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult16_, _outResult17_;
            bool _outResult18_;
            // The found item and the success flag come back through separate out parameters in a
            // single native call.
            _outResult16_ = InteropSupport.MivaNix_GraphicChildren_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out _outResult17_, out _outResult18_);
            _outResult16_.ThrowIfError();
            // value is assigned from the native out data whatever the boolean says. Callers should
            // use it only when the method returns true.
            value = global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(_outResult17_);
            return _outResult18_;
        
        }
        
        ///<summary cref="Cognex.Rbbt.IReadOnlyDictionary.TryGetByIndex"/>
        public bool TryGetByIndex(int index, out string key, out global::MivaNix.IGraphicParentChild value)
        {
            
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult20_;
            global::System.IntPtr _outResult21_;
            global::Cognex.Rbbt.Interop.InstanceData _outResult22_;
            bool _outResult23_;
            // Returns both key and value in one native call, so the pair-wise CopyTo and the
            // key/value enumerator need one call per entry instead of Key plus GetItem. Both
            // outputs are converted even when the result is false, and those callers skip any
            // index whose result is false.
            _outResult20_ = InteropSupport.MivaNix_GraphicChildren_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _outResult21_, out _outResult22_, out _outResult23_);
            _outResult20_.ThrowIfError();
            key = global::Cognex.Rbbt.Interop.Conversion.GetString(_outResult21_);
            value = global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(_outResult22_);
            return _outResult23_;
        
        }
        
        ///<summary cref="Cognex.Rbbt.IReadOnlyDictionary.Item"/>
        public global::MivaNix.IGraphicParentChild GetItem(int index)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult25_, _outResult26_;
            // Backs the int indexer, CopyTo and the item enumerator. Each call crosses into native
            // code and converts the instance data again, so repeated reads of one index cost
            // repeated calls.
            _outResult25_ = InteropSupport.MivaNix_GraphicChildren_Item_0_int32_tconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _outResult26_);
            _outResult25_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(_outResult26_);
        
        }
        
        ///<summary cref="Cognex.Rbbt.ICollection.Add"/>
        public void Add(global::MivaNix.IGraphicParentChild value)
        {
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // Appends without a key. There is no out value to read, so the returned status is
            // checked inline.
            InteropSupport.MivaNix_GraphicChildren_Add_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.ICollection.Clear"/>
        public void Clear()
        {
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // Forwards straight to native code. The wrapper caches no items or keys, so the Keys
            // and Values views show the emptied list on their next read.
            InteropSupport.MivaNix_GraphicChildren_Clear_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.ICollection.Contains"/>
        public bool Contains(global::MivaNix.IGraphicParentChild item)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult28_;
            bool _outResult29_;
            // Membership is decided by the native call on the item's converted handle, so managed
            // Equals overrides on the item are not consulted. Contains for a key/value pair,
            // further down, does consult them.
            _outResult28_ = InteropSupport.MivaNix_GraphicChildren_Contains_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _outResult29_);
            _outResult28_.ThrowIfError();
            return _outResult29_;
        
        }
        
        ///<summary cref="Cognex.Rbbt.IList.IndexOf"/>
        public int IndexOf(global::MivaNix.IGraphicParentChild item)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult31_;
            int _outResult32_;
            // The position comes from native code. What it returns for an absent item is decided
            // there, not in this wrapper.
            _outResult31_ = InteropSupport.MivaNix_GraphicChildren_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(item), out _outResult32_);
            _outResult31_.ThrowIfError();
            return _outResult32_;
        
        }
        
        ///<summary cref="Cognex.Rbbt.IList.Insert"/>
        public void Insert(int index, global::MivaNix.IGraphicParentChild value)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // The index is not range-checked here. For example, Insert(5, x) on a three-item list
            // is passed on as 5, and the outcome is reported by the native status.
            InteropSupport.MivaNix_GraphicChildren_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, global::Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.IList.Item"/>
        public void setItem(int index, global::MivaNix.IGraphicParentChild value)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // Backs the setter of the int indexer, so list[i] = x reaches native code through this
            // method.
            InteropSupport.MivaNix_GraphicChildren_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, global::Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.IList.Move"/>
        public void Move(int fromIndex, int toIndex)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // Both indices go to native code unchecked. For example, Move(0, 2) on a three-item
            // list is passed as 0 and 2, and how the other items shift is decided there.
            InteropSupport.MivaNix_GraphicChildren_Move_0_int32_t_1_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), fromIndex, toIndex).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.ICollection.Remove"/>
        public bool Remove(global::MivaNix.IGraphicParentChild value)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult35_;
            bool _outResult36_;
            // The boolean from native code is returned as the ICollection<T>.Remove result.
            // RemoveAt below removes by position and returns nothing.
            _outResult35_ = InteropSupport.MivaNix_GraphicChildren_Remove_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value), out _outResult36_);
            _outResult35_.ThrowIfError();
            return _outResult36_;
        
        }
        
        ///<summary cref="Cognex.Rbbt.IList.RemoveAt"/>
        public void RemoveAt(int index)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // The index goes to native code unchecked, and failure comes back only through the
            // status.
            InteropSupport.MivaNix_GraphicChildren_RemoveAt_0_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.IDictionary.Add"/>
        public void Add(global::MivaNix.IGraphicParentChild value, string key)
        {
            
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // Keyed append. Here the value comes before the key, while the keyed Insert takes
            // index, value, key and the keyed setItem takes the key first. Whether a duplicate key
            // is accepted is decided by native code and reported through ThrowIfError.
            InteropSupport.MivaNix_GraphicChildren_Add_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref__1_const_std_string_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value), key).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.IDictionary.Insert"/>
        public void Insert(int index, global::MivaNix.IGraphicParentChild value, string key)
        {
            
            
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // Places the item and assigns its key in one native call instead of Insert followed by
            // SetKey, so only one status needs checking.
            InteropSupport.MivaNix_GraphicChildren_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref__2_const_std_string_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, global::Cognex.Rbbt.Interop.Conversion.ToHandle(value), key).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.IDictionary.Item"/>
        public void setItem(string key, global::MivaNix.IGraphicParentChild value)
        {
            
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // The key comes first in this overload. The string indexer does not use this overload,
            // because that indexer only reads.
            InteropSupport.MivaNix_GraphicChildren_setItem_0_const_std_string_ref__1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, global::Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.IDictionary.SetKey"/>
        public void SetKey(int index, string key)
        {
            
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // Renames the entry at a position. ContainsKey, IndexOfKey and the Keys view see the
            // new key on their next call because none of them cache.
            InteropSupport.MivaNix_GraphicChildren_SetKey_0_int32_t_1_const_std_string_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, key).ThrowIfError();
        
        }
        
        ///<summary cref="Cognex.Rbbt.IDictionary.IndexOfKey"/>
        public int IndexOfKey(string key)
        {
            
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult40_;
            int _outResult41_;
            _outResult40_ = InteropSupport.MivaNix_GraphicChildren_IndexOfKey_0_const_std_string_ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out _outResult41_);
            _outResult40_.ThrowIfError();
            // The position of the key is computed by native code, and the value returned for an
            // unknown key is set there.
            return _outResult41_;
        
        }
        
        ///<summary cref="MivaNix.ChangedEventShareableBase.ResumeAndRaiseChangedEvent"/>
        public override void ResumeAndRaiseChangedEvent()
        {
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // Forwards to native code with no managed bookkeeping. No managed handler is called
            // directly from this method.
            InteropSupport.MivaNix_GraphicChildren_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        ///<summary cref="MivaNix.ChangedEventShareableBase.SuspendChangedEvent"/>
        public override void SuspendChangedEvent()
        {
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            // Like ResumeAndRaiseChangedEvent, this only forwards. ChangedEventSuspended reads the
            // resulting native state back.
            InteropSupport.MivaNix_GraphicChildren_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        
        ///<summary cref="MivaNix.IShareable.GetTypeMeta"/>
        public override  global::MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult43_, _outResult44_;
            _outResult43_ = InteropSupport.MivaNix_GraphicChildren_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult44_);
            _outResult43_.ThrowIfError();
            // The TypeMeta is converted from native instance data on every call; nothing is cached
            // in the wrapper.
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_outResult44_);
        }
        ///<summary cref="global::MivaNix.GraphicChildren.ToString"/>
        public override string ToString()
        {
            
            if(_interopHandle == null)
                        throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData _outResult46_;
            global::System.IntPtr _outResult47_;
            _outResult46_ = InteropSupport.MivaNix_GraphicChildren_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult47_);
            _outResult46_.ThrowIfError();
            // The text is produced by native code and converted from a pointer with
            // Conversion.GetString. On an instance without a handle even ToString throws
            // ObjectDisposedException, and string interpolation of such an instance throws too.
            return global::Cognex.Rbbt.Interop.Conversion.GetString(_outResult47_);
        }
        /// <summary cref="global::MivaNix.GraphicChildren.GetHashCode"/>
        public override int GetHashCode()
        {
            if (this.Handle == null)
                throw new global::System.ObjectDisposedException("Handle");
            // The hash comes from the native address, so two wrappers around one native object
            // hash alike. For example, wrappers a and b built over handles with the same address
            // give equal hashes even though they are separate managed objects.
            return this.Handle.Address.GetHashCode();
        }
        /// <summary cref="global::MivaNix.GraphicChildren.Equals"/>
        public override bool Equals(object obj)
        {
            // A null argument or an object of another type is never equal; another collection is
            // equal when both wrap the same native address.
            if (!(obj is GraphicChildren other))
                return false;
            // The hash comparison is a quick reject before the address comparison. Because
            // GetHashCode throws when a handle is null, comparing against a wrapper with no handle
            // throws ObjectDisposedException instead of returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary cref="global::MivaNix.GraphicChildren.equal"/>
        public static bool operator ==(GraphicChildren a, GraphicChildren b)
        {
            // The cast to object makes this a reference null check and keeps the operator from
            // calling itself. When a is null, the result is true only if b is also null; otherwise
            // Equals handles b, so a non-null a and a null b give false.
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }
        /// <summary cref="global::MivaNix.GraphicChildren.notequal"/>
        public static bool operator !=(GraphicChildren a, GraphicChildren b)
        {
            // Mirrors the == operator. When a is null the answer is whether b is non-null, so null
            // != null is false.
            if ((object)a == null)
                return (object)b != null;
            return !a.Equals(b);
        }

        /// <summary>
        /// arrayIndex may equal array.Length only when nothing is to be copied. For example, a
        /// length-5 array with arrayIndex 2 has room for 3, so Count 3 fills slots 2 to 4, while
        /// Count 4 throws ArgumentOutOfRangeException. Each slot is filled by its own GetItem call.
        /// </summary>
        public void CopyTo(global::MivaNix.IGraphicParentChild[] array, int arrayIndex)
        {
            if (array == null)
                throw new global::System.ArgumentNullException(nameof(array));
            if (arrayIndex < 0 || arrayIndex > array.Length)
                throw new global::System.ArgumentOutOfRangeException(nameof(arrayIndex));
            if (array.Length - arrayIndex < Count)
                throw new global::System.ArgumentOutOfRangeException(nameof(arrayIndex));
            // The loop bound is read once into this local rather than on every step, which saves
            // one native Count call per element.
            var count = Count;
            for (int i = 0; i < count; i++)
            {
                array[arrayIndex + i] = GetItem(i);
            }
        }

        /// <summary>
        /// As an iterator, this runs nothing until the first MoveNext, so the disposed check inside
        /// Count and the count itself happen then, not when GetEnumerator is called. Each element
        /// is then fetched live with GetItem, so changes made during enumeration are not detected.
        /// A foreach directly on this class picks this item enumerator, not the key/value one.
        /// </summary>
        public global::System.Collections.Generic.IEnumerator<global::MivaNix.IGraphicParentChild> GetEnumerator()
        {
            var count = Count;
            for (int i = 0; i < count; i++)
            {
                yield return GetItem(i);
            }
        }

        /// <summary>
        /// The non-generic enumerator reuses the generic iterator, so a foreach over the collection
        /// as a plain IEnumerable yields the same items.
        /// </summary>
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The int indexer is a thin pair over GetItem and setItem(int, value). The string indexer
        /// further down has only a getter.
        /// </summary>
        public global::MivaNix.IGraphicParentChild this[int index]
        {
            get => GetItem(index);
            set => setItem(index, value);
        }

        /// <summary>
        /// Adds items one at a time through Add, with one native call and one status check each. If
        /// an Add throws partway, the items already added stay in the list and the rest are not
        /// added. A null element is passed to Add like any other.
        /// </summary>
        public void AddRange(global::System.Collections.Generic.IEnumerable<global::MivaNix.IGraphicParentChild> items)
        {
            if (items == null)
                throw new global::System.ArgumentNullException(nameof(items));

            foreach (var item in items)
                Add(item);
        }

        /// <summary>
        /// Matches only when the key exists and the stored item equals item.Value under
        /// EqualityComparer.Default, which calls the item's Equals override when it has one. For
        /// example, a missing key gives false without any comparison, and a present key whose item
        /// equals item.Value gives true.
        /// </summary>
        public bool Contains(global::System.Collections.Generic.KeyValuePair<string, global::MivaNix.IGraphicParentChild> item)
        {
            if (!TryGetValue(item.Key, out var got))
                return false;
            return global::System.Collections.Generic.EqualityComparer<global::MivaNix.IGraphicParentChild>.Default.Equals(got, item.Value);
        }

        /// <summary>
        /// Unlike the item CopyTo, a too-small array here raises ArgumentException. The size check
        /// still reserves Count slots even though fewer may be written.
        /// </summary>
        public void CopyTo(global::System.Collections.Generic.KeyValuePair<string, global::MivaNix.IGraphicParentChild>[] array, int arrayIndex)
        {
            if (array == null)
                throw new global::System.ArgumentNullException("Array is null");
            if (arrayIndex < 0 || arrayIndex > array.Length)
                throw new global::System.ArgumentOutOfRangeException("arrayIndex is out of range");
            if (array.Length - arrayIndex < Count)
                throw new global::System.ArgumentException("Array is too small");
            var count = Count;
            for (int i = 0; i < count; i++)
            {
                // arrayIndex advances only when TryGetByIndex succeeds, so a failed index leaves
                // no gap. For example, with three entries where the middle one fails, the other
                // two land in consecutive slots.
                if (TryGetByIndex(i, out var key, out var value))
                    array[arrayIndex++] = new global::System.Collections.Generic.KeyValuePair<string, global::MivaNix.IGraphicParentChild>(key, value);
            }
        }

        /// <summary cref="Cognex.Rbbt.IReadOnlyDictionary.Item(string)"/>
        public global::MivaNix.IGraphicParentChild this[string key] => GetItemByKey(key);
        /// <summary>
        /// Created on the first read of Keys and reused afterwards. It holds no keys itself and
        /// reads the parent on every use, so it acts as a live view, not a snapshot.
        /// </summary>
        private KeysCollection _keys;
        /// <summary cref="Cognex.Rbbt.IReadOnlyDictionary.Keys"/>
        public global::System.Collections.Generic.ICollection<string> Keys => _keys ?? (_keys = new KeysCollection(this));
        /// <summary>
        /// The IReadOnlyDictionary Keys property returns the same cached view, so both interfaces
        /// see identical keys.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<string> global::System.Collections.Generic.IReadOnlyDictionary<string, global::MivaNix.IGraphicParentChild>.Keys => Keys;

        /// <summary>
        /// Built lazily like _keys. The ValuesCollection it holds reaches each item through the key
        /// at that index, not through GetItem.
        /// </summary>
        private ValuesCollection _values;
        /// <summary cref="Cognex.Rbbt.IReadOnlyDictionary.Values"/>
        public global::System.Collections.Generic.ICollection<global::MivaNix.IGraphicParentChild> Values => _values ?? (_values = new ValuesCollection(this));
        global::System.Collections.Generic.IEnumerable<global::MivaNix.IGraphicParentChild> global::System.Collections.Generic.IReadOnlyDictionary<string, global::MivaNix.IGraphicParentChild>.Values => Values;

        /// <summary>
        /// The pair-wise enumerator is reachable only through
        /// IEnumerable&lt;KeyValuePair&lt;...&gt;&gt;. Its count is fixed at the first MoveNext,
        /// and any index whose TryGetByIndex returns false is skipped rather than yielded.
        /// </summary>
        global::System.Collections.Generic.IEnumerator<global::System.Collections.Generic.KeyValuePair<string, global::MivaNix.IGraphicParentChild>> global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, global::MivaNix.IGraphicParentChild>>.GetEnumerator()
        {
            var count = Count;
            for (int i = 0; i < count; i++)
            {
                if (TryGetByIndex(i, out var key, out var value))
                    yield return new global::System.Collections.Generic.KeyValuePair<string, global::MivaNix.IGraphicParentChild>(key, value);
            }
        }

        /// <summary>
        /// Wraps any item sequence and shows it as an array for a debugger. Items enumerates the
        /// target again on every read, so the view shows current contents at the cost of native
        /// calls. A null target shows as an empty array.
        /// </summary>
        internal class DebugView
        {
            private global::System.Collections.Generic.IEnumerable<global::MivaNix.IGraphicParentChild> _target;
            public DebugView(global::System.Collections.Generic.IEnumerable<global::MivaNix.IGraphicParentChild> t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden makes a debugger show the array's elements directly instead of under an
            /// Items node.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public global::MivaNix.IGraphicParentChild[] Items
            {
                get
                {
                    if (_target != null)
                        return global::System.Linq.Enumerable.ToArray(_target);
                    return new global::MivaNix.IGraphicParentChild[0];
                }
            }

        }

        /// <summary>
        /// A read-only ICollection&lt;string&gt; over the parent's keys. Every member reads the
        /// parent on demand, IsReadOnly is true, and each mutator throws NotSupportedException.
        /// </summary>
        private class KeysCollection : global::System.Collections.Generic.ICollection<string>
        {
            private readonly global::Cognex.Rbbt.IReadOnlyDictionary<string, global::MivaNix.IGraphicParentChild> _parent;

            public KeysCollection(global::Cognex.Rbbt.IReadOnlyDictionary<string, global::MivaNix.IGraphicParentChild> parent) => _parent = parent;

            /// <summary>
            /// Yields Key(i) for each i below the count read at the first MoveNext. For an empty
            /// parent it yields nothing.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<string> GetEnumerator()
            {
                var count = _parent.Count;
                for (int i = 0; i < count; i++)
                    yield return _parent.Key(i);
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

            public void Add(string item) => throw new global::System.NotSupportedException("Keys are read-only");
            public void Clear() => throw new global::System.NotSupportedException("Keys are read-only");
            /// <summary>
            /// Delegates to ContainsKey, a single native lookup, instead of scanning the keys.
            /// </summary>
            public bool Contains(string item) => _parent.ContainsKey(item);
            /// <summary>
            /// The size check uses the parent's count, and the loop reads it again. Unlike the
            /// pair-wise CopyTo, every index is copied and none is skipped.
            /// </summary>
            public void CopyTo(string[] array, int arrayIndex)
            {
                if (array == null)
                    throw new global::System.ArgumentNullException("array is null");
                if (arrayIndex < 0 || arrayIndex > array.Length)
                    throw new global::System.ArgumentOutOfRangeException("arrayIndex is out of range");
                if (array.Length - arrayIndex < Count)
                    throw new global::System.ArgumentException("Array is too small");
                var count = _parent.Count;
                for (int i = 0; i < count; i++)
                    array[arrayIndex++] = _parent.Key(i);
            }

            public bool Remove(string item) => throw new global::System.NotSupportedException("Keys are read-only");
            public int Count => _parent.Count;
            public bool IsReadOnly => true;
        }

        /// <summary>
        /// A read-only view of the parent's items in index order. Its mutators throw
        /// NotSupportedException like those of KeysCollection.
        /// </summary>
        private class ValuesCollection : global::System.Collections.Generic.ICollection<global::MivaNix.IGraphicParentChild>
        {
            private readonly global::Cognex.Rbbt.IReadOnlyDictionary<string, global::MivaNix.IGraphicParentChild> _parent;

            public ValuesCollection(global::Cognex.Rbbt.IReadOnlyDictionary<string, global::MivaNix.IGraphicParentChild> parent) => _parent = parent;

            /// <summary>
            /// Each value is found by reading the key at index i and then looking the item up by
            /// that key, which costs two native calls per item.
            /// </summary>
            public global::System.Collections.Generic.IEnumerator<global::MivaNix.IGraphicParentChild> GetEnumerator()
            {
                var count = _parent.Count;
                for (int i = 0; i < count; i++)
                    yield return _parent[_parent.Key(i)];
            }

            global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

            public void Add(global::MivaNix.IGraphicParentChild item) => throw new global::System.NotSupportedException("Values are read-only");
            public void Clear() => throw new global::System.NotSupportedException("Values are read-only");
            /// <summary>
            /// Scans the values and matches by reference only, so an equal but distinct object is
            /// not found. The outer Contains(KeyValuePair) instead uses EqualityComparer.Default.
            /// An empty parent gives false at once.
            /// </summary>
            public bool Contains(global::MivaNix.IGraphicParentChild item)
            {
                foreach (var o in this)
                {
                    if (ReferenceEquals(o, item))
                        return true;
                }
                return false;
            }
            /// <summary>
            /// Builds a temporary array from a full enumeration and lets Array.CopyTo check array
            /// and arrayIndex. Argument errors therefore arise only after all the native reads have
            /// run.
            /// </summary>
            public void CopyTo(global::MivaNix.IGraphicParentChild[] array, int arrayIndex) => global::System.Linq.Enumerable.ToArray(this).CopyTo(array, arrayIndex);
            public bool Remove(global::MivaNix.IGraphicParentChild item) => throw new global::System.NotSupportedException("Values are read-only");
            public int Count => _parent.Count;
            public bool IsReadOnly => true;
        }

        /// <summary>
        /// Holds the imports, the callback delegate types and the event handler classes. Each
        /// import returns an InstanceData status. Strings passed in are marshalled as UTF-8,
        /// strings coming out arrive as pointers for Conversion.GetString, objects arrive as
        /// InstanceData for Conversion.GetObject, and bools are one byte wide.
        /// </summary>
        private class InteropSupport
        {
            

            #region Imports

            /// <summary>
            /// Both constructor imports hand the new native instance back through the out
            /// parameter. Their return value is the status that the constructors pass to
            /// ThrowIfError.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Construct_(
                    out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Construct_0_std_shared_ptr_MivaNix_IGraphicParentChild_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr parent, 
                    out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Get_Count(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    out int _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Get_IsReadOnly(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Get_ChangedEventSuspended(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    out int _OutResult_);

            /// <summary>
            /// LPUTF8Str means a managed key is converted to a null-terminated UTF-8 buffer for the
            /// duration of the call.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_ContainsKey_0_const_std_string_ref_const_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, 
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// String results arrive as a raw IntPtr rather than a marshalled string, so the
            /// conversion and reading of the native text happen in Conversion.GetString.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Key_0_int32_tconst_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] int index, 
                    out global::System.IntPtr _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Item_0_const_std_string_ref_const_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, 
                    out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The found object and the success flag are separate out parameters. The managed
            /// wrapper converts the object whatever the flag says.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_TryGetValue_0_const_std_string_ref__1_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, 
                    out global::Cognex.Rbbt.Interop.InstanceData value, 
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] int index, 
                    out global::System.IntPtr key, 
                    out global::Cognex.Rbbt.Interop.InstanceData value, 
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Item_0_int32_tconst_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] int index, 
                    out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Mutating imports without a result have only the status return, which the wrappers
            /// check inline.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Add_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr value);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Clear_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Contains_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr item, 
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_IndexOf_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_const_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr item, 
                    out int _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] int index, 
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr value);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_setItem_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] int index, 
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr value);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Move_0_int32_t_1_int32_t(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] int fromIndex, 
                    [global::System.Runtime.InteropServices.In] int toIndex);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Remove_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr value, 
                    [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_RemoveAt_0_int32_t(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] int index);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Add_0_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref__1_const_std_string_ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr value, 
                    [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Insert_0_int32_t_1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref__2_const_std_string_ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] int index, 
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr value, 
                    [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_setItem_0_const_std_string_ref__1_const_std_shared_ptr_MivaNix_IGraphicParentChild__ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, 
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr value);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_SetKey_0_int32_t_1_const_std_string_ref_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In] int index, 
                    [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_IndexOfKey_0_const_std_string_ref_const_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    [global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, 
                    out int _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_ResumeAndRaiseChangedEvent_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_SuspendChangedEvent_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_GetTypeMeta_const_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_ToString_(
                    [global::System.Runtime.InteropServices.In] global::System.IntPtr instance, 
                    out global::System.IntPtr _OutResult_);

            /// <summary>
            /// Native getters for the members named SfItem and SfCount, each returning a long
            /// through an out parameter.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Member_Get_SfItem(
                    out long _OutResult_);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData 
                MivaNix_GraphicChildren_Member_Get_SfCount(
                    out long _OutResult_);

            /// <summary>
            /// Each event has a Subscribe and an Unsubscribe import. Subscribe takes the native
            /// instance, a subscriber id, the managed callback marshalled as a function pointer and
            /// a releaseGCHandle pointer. Unsubscribe takes only the instance and the id, so the id
            /// alone links a removal to its registration.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ChangedEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenChangedEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ChangedEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ClearingEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenClearingEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ClearingEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ClearedEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenClearedEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ClearedEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_InsertingItemEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenInsertingItemEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_InsertingItemEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_InsertedItemEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenInsertedItemEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_InsertedItemEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_MovingItemEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenMovingItemEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_MovingItemEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_MovedItemEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenMovedItemEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_MovedItemEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_RemovingItemEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenRemovingItemEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_RemovingItemEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_RemovedItemEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenRemovedItemEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_RemovedItemEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ReplacingItemEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenReplacingItemEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ReplacingItemEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ReplacedItemEvent_Subscribe(
                        global::System.IntPtr instance, 
                        long subscriberId,
                        GraphicChildrenReplacedItemEventCallback callback, 
                        global::System.IntPtr releaseGCHandle);

            [global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_GraphicChildren_ReplacedItemEvent_Unsubscribe(
                        global::System.IntPtr instance,
                        long subscriberId);
            #endregion
            /// <summary>
            /// The callback signatures that native code invokes. sender is the raising instance's
            /// data, and the remaining parameters are the payload that the handler classes convert
            /// before calling Raise.
            /// </summary>
            public delegate void GraphicChildrenChangedEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender,
                 [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg0);

            public delegate void GraphicChildrenClearingEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender);

            public delegate void GraphicChildrenClearedEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// The insert, remove and replace callbacks put the index first and the item data after
            /// it. The move callbacks carry two ints and no item.
            /// </summary>
            public delegate void GraphicChildrenInsertingItemEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender,
                 [global::System.Runtime.InteropServices.Out] int arg0,
                 [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1);

            public delegate void GraphicChildrenInsertedItemEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender,
                 [global::System.Runtime.InteropServices.Out] int arg0,
                 [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1);

            public delegate void GraphicChildrenMovingItemEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender,
                 [global::System.Runtime.InteropServices.Out] int arg0,
                 [global::System.Runtime.InteropServices.Out] int arg1);

            public delegate void GraphicChildrenMovedItemEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender,
                 [global::System.Runtime.InteropServices.Out] int arg0,
                 [global::System.Runtime.InteropServices.Out] int arg1);

            public delegate void GraphicChildrenRemovingItemEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender,
                 [global::System.Runtime.InteropServices.Out] int arg0,
                 [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1);

            public delegate void GraphicChildrenRemovedItemEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender,
                 [global::System.Runtime.InteropServices.Out] int arg0,
                 [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1);

            public delegate void GraphicChildrenReplacingItemEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender,
                 [global::System.Runtime.InteropServices.Out] int arg0,
                 [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1,
                 [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg2);

            public delegate void GraphicChildrenReplacedItemEventCallback(
                [global::System.Runtime.InteropServices.In] global::Cognex.Rbbt.Interop.InstanceData sender,
                 [global::System.Runtime.InteropServices.Out] int arg0,
                 [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg1,
                 [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg2);
            #region EventHandlers
            /// <summary>
            /// Bridges the native Changed callback to managed handlers. The callback converts
            /// sender to object and the argument to ChangedEventArgs, then calls Raise from
            /// InteropEventHandler.
            /// </summary>
            public class ChangedEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the callback in a field keeps the delegate reachable as long as this
                /// handler object lives. Native code holds only a function pointer to it, and that
                /// pointer is only valid while the delegate has not been collected.
                /// </summary>
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenChangedEventCallback callback;

                public ChangedEvent()
                    {
                        // Created once in the constructor, so every Subscribe call on this object
                        // passes the same delegate instance to native code.
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender, 
                    				global::Cognex.Rbbt.Interop.InstanceData arg0) =>
                        {
                            // sender is converted as a plain object, not as GraphicChildren, so
                            // handlers must cast it themselves.
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ChangedEventArgs>(arg0));
                        };
                    }

                /// <summary>
                /// Overrides the base hook and passes the event source, the subscriber id and
                /// releaseGCHandleFP to the native import unchanged. A failure from the native side
                /// propagates through ThrowIfError.
                /// </summary>
                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                /// <summary>
                /// Removal passes only the owner and the subscriber id; the callback is not passed
                /// again.
                /// </summary>
                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// The same bridge for Clearing. Its callback receives only sender and raises with
            /// EventArgs.Empty.
            /// </summary>
            public class ClearingEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenClearingEventCallback callback;

                public ClearingEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender)  =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                global::System.EventArgs.Empty);
                        };
                    }
                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// The same shape as ClearingEvent, bound to the Cleared subscribe and unsubscribe
            /// imports.
            /// </summary>
            public class ClearedEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenClearedEventCallback callback;

                public ClearedEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender)  =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                global::System.EventArgs.Empty);
                        };
                    }
                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// Builds CollectionInsertEventArgs from the index, passed through as received, and the
            /// item converted with GetObject&lt;IGraphicParentChild&gt;.
            /// </summary>
            public class InsertingItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenInsertingItemEventCallback callback;

                public InsertingItemEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender, 
                    				int arg0, 
                    				global::Cognex.Rbbt.Interop.InstanceData arg1) =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                new global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>(arg0,
                                    global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(arg1)));
                        };
                    }

                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// Uses the same conversion as InsertingItemEvent but is bound to the InsertedItem
            /// imports, so each of the two events has its own native registration.
            /// </summary>
            public class InsertedItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenInsertedItemEventCallback callback;

                public InsertedItemEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender, 
                    				int arg0, 
                    				global::Cognex.Rbbt.Interop.InstanceData arg1) =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                new global::Cognex.Rbbt.CollectionInsertEventArgs<global::MivaNix.IGraphicParentChild>(arg0,
                                    global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(arg1)));
                        };
                    }

                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// Passes the two ints straight into CollectionMoveEventArgs in callback order. Neither
            /// is instance data, so no conversion is needed.
            /// </summary>
            public class MovingItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenMovingItemEventCallback callback;

                public MovingItemEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender, 
                    				int arg0, 
                    				int arg1) =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                new global::Cognex.Rbbt.CollectionMoveEventArgs(arg0,
                                    arg1));
                        };
                    }

                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_MovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// The counterpart of MovingItemEvent, bound to the MovedItem imports with the same
            /// argument order.
            /// </summary>
            public class MovedItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::Cognex.Rbbt.CollectionMoveEventArgs>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenMovedItemEventCallback callback;

                public MovedItemEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender, 
                    				int arg0, 
                    				int arg1) =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                new global::Cognex.Rbbt.CollectionMoveEventArgs(arg0,
                                    arg1));
                        };
                    }

                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_MovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// Converts the removed item with GetObject before raising, so handlers receive a
            /// managed wrapper rather than raw instance data.
            /// </summary>
            public class RemovingItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenRemovingItemEventCallback callback;

                public RemovingItemEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender, 
                    				int arg0, 
                    				global::Cognex.Rbbt.Interop.InstanceData arg1) =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                new global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>(arg0,
                                    global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(arg1)));
                        };
                    }

                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// The counterpart of RemovingItemEvent, bound to the RemovedItem imports.
            /// </summary>
            public class RemovedItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenRemovedItemEventCallback callback;

                public RemovedItemEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender, 
                    				int arg0, 
                    				global::Cognex.Rbbt.Interop.InstanceData arg1) =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                new global::Cognex.Rbbt.CollectionRemoveEventArgs<global::MivaNix.IGraphicParentChild>(arg0,
                                    global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(arg1)));
                        };
                    }

                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// Replace arguments are the index and two items. arg1 and arg2 are converted in the
            /// order the native callback supplies them, and that order decides which slot of
            /// CollectionReplaceEventArgs each item fills.
            /// </summary>
            public class ReplacingItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenReplacingItemEventCallback callback;

                public ReplacingItemEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender, 
                    				int arg0, 
                    				global::Cognex.Rbbt.Interop.InstanceData arg1, 
                    				global::Cognex.Rbbt.Interop.InstanceData arg2) =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                new global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>(arg0,
                                    global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(arg1),
                                    global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(arg2)));
                        };
                    }

                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            /// <summary>
            /// Mirrors ReplacingItemEvent for the ReplacedItem imports, with the same argument
            /// order.
            /// </summary>
            public class ReplacedItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>>
            {
                private global::MivaNix.GraphicChildren.InteropSupport.GraphicChildrenReplacedItemEventCallback callback;

                public ReplacedItemEvent()
                    {
                        callback = (global::Cognex.Rbbt.Interop.InstanceData sender, 
                    				int arg0, 
                    				global::Cognex.Rbbt.Interop.InstanceData arg1, 
                    				global::Cognex.Rbbt.Interop.InstanceData arg2) =>
                        {
                            Raise(
                                global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                new global::Cognex.Rbbt.CollectionReplaceEventArgs<global::MivaNix.IGraphicParentChild>(arg0,
                                    global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(arg1),
                                    global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IGraphicParentChild>(arg2)));
                        };
                    }

                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                    {
                        MivaNix_GraphicChildren_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                    }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                    {
                        MivaNix_GraphicChildren_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                    }
            }
            #endregion
        }
      /// <summary>
      /// As const fields, these values are copied into calling assemblies at compile time, so
      /// changing them takes effect in callers only after those callers are rebuilt.
      /// </summary>
      public const long SfItem = 1L;
      public const long SfCount = 2L;
}
}
