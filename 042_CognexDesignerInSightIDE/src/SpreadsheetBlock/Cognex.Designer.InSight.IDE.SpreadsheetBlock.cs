/*
 * Binds the input and output pins of an InSight tool block to memory tags held by the registered
 * memory tag service, reusing a fitting tag where it can and otherwise adding a new one. GetTag
 * first looks for a tag already bound to the pin whose settings match a freshly built template.
 * Failing that, it tries names derived from the pin name until one is free or names a matching,
 * unbound tag. A pin counts as bound when its operation's display name equals the tag's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.ServiceLocator;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock {
  public class TagGenerator{
    private readonly InSightToolBlock block;
    private readonly MemoryTagService tagService;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TagGenerator(InSightToolBlock block) {
      this.block = block;
      this.tagService = (MemoryTagService) Cognex.Designer.Core.Internal.Host.Register.GetComponent("MemoryTagService");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MemoryTag GetTag(Cognex.Designer.Sequences.Pin pin, object defaultValue) {
      var tag = this.GetTag(pin);
      // The default is set after lookup, so it also overwrites the default of a reused tag.
      tag.DefaultValue = defaultValue;
      return tag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MemoryTag GetTag(Cognex.Designer.Sequences.Pin pin) {
      var tag = this.FindReusableTag(pin);
      if (tag != null)
        return tag;
      // Candidate names run base, base1, base2 and so on; the loop ends only when FindTagByPin
      // accepts a name.
      var num = 0;
      var tagName = this.GetBaseTagName(pin.Name);
      tag = this.FindTagByPin(pin, tagName);
      while (tag == null) {
        num++;
        tagName = this.GetBaseTagName(pin.Name) + num;
        tag = this.FindTagByPin(pin, tagName);
      }
      return tag;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetBaseTagName(string name) {
      return (this.block as InSightToolBlock).TraceID(name);
    }

    /// <summary>
    /// Returns null when the name is held by a tag with different settings or one already bound to
    /// a pin of the block; a free name adds the new tag to the service as a side effect.
    /// </summary>
    private MemoryTag FindTagByPin(Pin a, string name) {
      var newTag = this.CreateMemoryTag(a, name);
      var existingTag = this.FindMemoryTagByName(name);
      if (existingTag == null) {
        this.tagService.AddChild((IProjectComponent) newTag);
        AssignPinHelper.ToTag(a, newTag.Name);
        return newTag;
      }
      if (!this.AreTagsSimilar(existingTag, newTag))
        return null;
      if (this.FindBindingPin(existingTag) != null)
        return null;
      AssignPinHelper.ToTag(a, existingTag.Name);
      return existingTag;
    }

    private MemoryTag FindReusableTag(Pin a) {
      var memoryTag = this.FindMemoryTagByPin(a);
      if (memoryTag == null)
        return null;
      var expected = this.CreateMemoryTag(a, memoryTag.Name);
      return this.AreTagsSimilar(memoryTag, expected) ? memoryTag : null;
    }

    private MemoryTag FindMemoryTagByPin(Pin a) {
      return Enumerable.FirstOrDefault<MemoryTag>(this.tagService.GetAll<MemoryTag>(), t => a == this.FindBindingPin(t));
    }

    private Pin FindBindingPin(MemoryTag a) {
      return Enumerable.FirstOrDefault<Pin>(this.block.Inputs.Concat<KeyValuePair<string, Pin>>(this.block.Outputs).Select(p => p.Value), p => p.Operation != null && p.Operation.DisplayName == a.Name);
    }

    private MemoryTag FindMemoryTagByName(string name) {
      var a = this.tagService.GetAll<MemoryTag>();
      return Enumerable.FirstOrDefault<MemoryTag>(a, t => t.Name == name);
    }

    private bool AreTagsSimilar(MemoryTag a, MemoryTag b) {
      // Either side being null makes the tags dissimilar.
      return a != null && b != null && (this.AreTextsEqual(a.Comment, b.Comment) && a.TagDataType == b.TagDataType && a.IsTagReadOnly == b.IsTagReadOnly && this.AreTextsEqual(a.SelectedPath, b.SelectedPath)) && a.IsPersistent == b.IsPersistent;
    }

    private bool AreTextsEqual(string a, string b) {
      // Null and empty strings count as equal, so a blank comment or path matches the template's
      // empty string.
      return string.IsNullOrEmpty(a) && string.IsNullOrEmpty(b) || a == b;
    }

    private MemoryTag CreateMemoryTag(Pin a, string b) {
      // The template gets the type's default value and the pin's current value, so similarity
      // never depends on those.
      var o = TypeHelper.GenerateDefaultValueForType(a.Type);
      var a1 = new MemoryTag(Locator.Current.GetInstanceOrDefault<IMemoryTagResolver>(), (ITagFunctionPublisher) null);
      a1.Address = b;
      a1.Comment = "";
      a1.TagDataType = a.Type;
      a1.DefaultValue = o;
      a1.IsTagReadOnly = false;
      a1.SelectedPath = "";
      a1.IsPersistent = false;
      a1.SetValue(a.Value);
      return a1;
    }
  }
}
