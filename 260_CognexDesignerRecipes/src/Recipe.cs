/*
 * Keeps a case-insensitive set of ingredient tag addresses with their data type names. For each
 * ingredient of primitive or string type, it registers a mirror RecipeTag with the host register
 * and tag list. AddTag, RemoveTag and SubmitChanges edit the set, and each add or remove raises
 * ConfigurationChanged. Load, Save, Contains and Remove hand named configurations to abstract
 * members. Load then pushes each ingredient's CurrentValue into its mirror tag. OnRegisterComplete
 * builds mirrors for whatever Ingredients holds at that point and registers AvailableRecipes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;

using System.Runtime.CompilerServices;
namespace Cognex.Designer.Recipes {
	public abstract partial class Recipe : ApplicationComponent, IProjectComponent {
		/// <summary>
		/// The culture-aware case-insensitive comparer makes "Cam/Gain" and "cam/gain" one
		/// ingredient, so AddTag skips the second.
		/// </summary>
		readonly Dictionary<string, RecipeTagItem> tagsInRecipe = new Dictionary<string, RecipeTagItem>(StringComparer.CurrentCultureIgnoreCase);
		string currentDescription;
		string currentName;
		/// <summary>
		/// Registered with the host under CAvailableRecipes in OnRegisterComplete.
		/// </summary>
		internal readonly CurrentConfigurationsQuery AvailableRecipes;
		// The tags that mirror the recipe's ingredients, by the same ingredient names (no copy held the table).
		readonly Dictionary<string, RecipeTag> subTags = new Dictionary<string, RecipeTag>(StringComparer.CurrentCultureIgnoreCase);
		// The name the list of available recipes is registered under.
		const string CAvailableRecipes = "AvailableRecipes";
		EventHandler configurationChanged;
		string name;
		IProjectComponentContainer parent;

		public event EventHandler ConfigurationChanged {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add {
				// This is a lock-free add. The handler is combined into a snapshot and swapped in
				// only if the field still holds that snapshot; otherwise the loop retries with the
				// value another thread stored.
				EventHandler eventHandler = this.configurationChanged;
				while (true) {
					EventHandler previous = eventHandler;
					EventHandler combination = (EventHandler)Delegate.Combine(previous, value);
					eventHandler = Interlocked.CompareExchange(ref this.configurationChanged, combination, previous);
					if (object.ReferenceEquals(eventHandler, previous))
						break;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove {
				// Uses the same compare-and-retry loop as add, so a concurrent add or remove is
				// never lost.
				EventHandler eventHandler = this.configurationChanged;
				while (true) {
					EventHandler previous = eventHandler;
					EventHandler removal = (EventHandler)Delegate.Remove(previous, value);
					eventHandler = Interlocked.CompareExchange(ref this.configurationChanged, removal, previous);
					if (object.ReferenceEquals(eventHandler, previous))
						break;
				}
			}
		}

		[Cognex.Designer.Core.Published]
		public string CurrentName {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.currentName; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				// The setter is private, so only Load and Save change the current name, and they
				// raise the change notice for bindings.
				this.currentName = value;
				OnPropertyChanged("CurrentName");
			}
		}

		[Cognex.Designer.Core.Published]
		public string CurrentDescription {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.currentDescription; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				this.currentDescription = value;
				OnPropertyChanged("CurrentDescription");
			}
		}

		[Cognex.Designer.Core.Saved]
		public RecipeTagItem[] Ingredients {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Returns a new array on each call, so resizing it does not change the recipe,
				// though its elements are the stored items.
				return tagsInRecipe.Values.ToArray();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Rebuilds the set, copying only Address and TypeID, so CurrentValue is not
				// carried over. A repeated address, ignoring case, makes Add throw. No mirror tags
				// are built here and no event is raised.
				tagsInRecipe.Clear();
				foreach (RecipeTagItem tag in value) {
					tagsInRecipe.Add(tag.Address, new RecipeTagItem { Address = tag.Address, TypeID = tag.TypeID });
				}
			}
		}


		public Dictionary<string, RecipeTagItem> TagsInRecipe {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return tagsInRecipe;
			}
		}

		public string Name {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Once registered, the handle's short name wins over the stored name.
				if (this.Handle != null) {
					return this.Handle.ShortName;
				} else
					return name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { name = value; }
		}

		public IProjectComponentContainer Parent {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return parent; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { parent = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddTag(string tagName) {
			// Unknown, already present or non-ITag names are ignored silently, and no event is
			// raised.
			if (tagsInRecipe.ContainsKey(tagName))
				return;
			if (!Host.Register.Exists(tagName))
				return;
			var tag = Host.Register.GetComponent(tagName) as ITag;
			if (tag == null)
				return;
			// The assembly-qualified type name is stored so that OnRegisterComplete can resolve
			// the type again from saved Ingredients.
			tagsInRecipe.Add(tagName, new RecipeTagItem { Address = tagName, TypeID = tag.DataType.AssemblyQualifiedName });
			AddTagInternal(tagName, tag.DataType);
			OnConfigurationChanged();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Cognex.Designer.Core.Published]
		public bool Contains(string configurationName) {
			return ContainsConfiguration(configurationName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Cognex.Designer.Core.Published]
		public void Load(string configurationName) {
			string description = null;
			// CurrentName and CurrentDescription change only after LoadConfiguration returns, so
			// an exception there leaves them as they were.
			LoadConfiguration(configurationName, ref description);
			CurrentName = configurationName;
			CurrentDescription = description;
			LoadCurrentValuesIntoTags();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Cognex.Designer.Core.Published]
		public void Remove(string configurationName) {
			RemoveConfiguration(configurationName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveTag(string tagName) {
			if (!tagsInRecipe.ContainsKey(tagName))
				return;
			tagsInRecipe.Remove(tagName);
			RemoveTagInternal(tagName);
			OnConfigurationChanged();
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[Cognex.Designer.Core.Published]
		public void Save(string configurationName, string description) {
			// If SaveConfiguration throws, the current name and description keep their old values.
			SaveConfiguration(configurationName, description);
			CurrentName = configurationName;
			CurrentDescription = description;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SubmitChanges(RecipeTagItem[] recipeTags) {
			if (recipeTags == null)
				return;

			//1.  Keep only the tags that pass validation
			string validationMessage = null;
			// Validate drops entries whose address is not registered, is not an ITag or is
			// read-only.
			recipeTags = recipeTags.Where(tag => Recipe.Validate(tag, ref validationMessage)).ToArray();

			//2.  Cast out tags without an address
			recipeTags = recipeTags.Where(tag => !string.IsNullOrEmpty(tag.Address)).ToArray();

			//3.  Find tags to add
			var distinctTags = recipeTags.Where(item => TagsInRecipe.ContainsKey(item.Address) == false).Distinct().ToArray();

			//4.  Find tags in the recipe that are no longer submitted
			List<string> tagsToRemove = new List<string>();
			// For example, if the recipe holds A and B and the submitted addresses are a and C,
			// then a matches A ignoring case, B is queued for removal and C is added.
			foreach (string s in tagsInRecipe.Keys) {
				bool result = true;
				foreach (var temp in recipeTags) {
					if (string.Compare(temp.Address, s, true) == 0) {
						result = false;
					}
				}
				if (result)
					tagsToRemove.Add(s);
			}

			//5. Add new tags
			var ingredients = distinctTags;
			// AddTag checks again, so repeated addresses that survive Distinct are added only
			// once.
			for (int i = 0; i < ingredients.Length; i++) {
				RecipeTagItem tag = ingredients[i];
				AddTag(tag.Address);
			}

			//6. Remove tags that have been removed from the recipe
			foreach (var tag in tagsToRemove) {
				// Removal comes after adding, and every add or remove raises ConfigurationChanged
				// separately.
				RemoveTag(tag);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Validate(RecipeTagItem tagItem, ref string errorDescription) {
			// Checks run in this order, so errorDescription names the first failing check.
			if (!Host.Register.Exists(tagItem.Address)) {
				errorDescription = "Tag not found.";
				return false;
			}
			var tag = Host.Register.GetComponent(tagItem.Address) as ITag;
			if (tag == null) {
				errorDescription = "Tag type not supported.";
				return false;
			}
			if (tag.IsReadOnly) {
				errorDescription = "Tag is Read-Only.";
				return false;
			}
			return true;
		}

		protected abstract bool ContainsConfiguration(string configurationName);

		protected abstract void LoadConfiguration(string configurationName, ref string description);

		protected abstract void RemoveConfiguration(string name);

		protected abstract void SaveConfiguration(string configurationName, string description);

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnConfigurationChanged() {
			// Raised with this recipe as sender and empty event arguments.
			if (configurationChanged != null)
				configurationChanged(this, new EventArgs());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnRegisterComplete() {
			base.OnRegisterComplete();
			// TypeFromName may yield null. AddTagInternal then uses UnsupportedType, which is not
			// primitive, so no mirror is made.
			foreach (var tagItem in tagsInRecipe.Values) {
				AddTagInternal(tagItem.Address, SystemTypeResolver.TypeFromName(tagItem.TypeID));
			}
			// The recipe is the owner of the AvailableRecipes query.
			Host.Register.RegisterComponent(AvailableRecipes, CAvailableRecipes, this);
			OnConfigurationChanged();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void AddTagInternal(string tagName, Type dataType) {
			// Null is mapped to UnsupportedType, which the next check drops.
			if (dataType == null)
				dataType = typeof(UnsupportedType);
			if (!dataType.IsPrimitive && dataType != typeof(string))
				return;
			// Slashes become underscores for the mirror's register name, so "Cam/Gain" becomes
			// "Cam_Gain".
			string ownerName = tagName.Replace("/", "_");
			RecipeTag recipeTag = new RecipeTag(this, dataType);
			Host.Register.RegisterComponent(recipeTag, ownerName, this);
			Host.Tags.AddTag((ITag)recipeTag);
			// Add throws if a mirror already exists under this name, so each ingredient gets at
			// most one mirror.
			subTags.Add(tagName, recipeTag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RemoveTagInternal(string tagName) {
			RecipeTag recipeTag;
			if (subTags.ContainsKey(tagName)) {
				recipeTag = subTags[tagName];
			} else {
				return;
			}
			// The mirror is unlinked from the tag list, then the register, then the local map.
			Host.Tags.RemoveTag(recipeTag.Handle);
			Host.Register.RemoveComponent(recipeTag.Handle);
			subTags.Remove(tagName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void LoadCurrentValuesIntoTags() {
			foreach (var item in TagsInRecipe) {
				// Ingredients of types that got no mirror are skipped.
				if (!subTags.ContainsKey(item.Key))
					continue;
				subTags[item.Key].SetCurrentValue(item.Value.CurrentValue);
			}
		}
	}
}
