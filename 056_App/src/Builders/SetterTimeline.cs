/*
 * Builds keyframe animations from groups of setters, where each group carries one key time, and
 * runs them in parallel. BuildAnimations walks every group and setter, keeps one animation per
 * target name and property, and adds a linear frame per setter. When the built flag is set and
 * Duration is a time span, it repeats each animation's earliest frame one Duration later, then
 * adds the animation as a child. Only double-typed properties are handled; any other type throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;
using Lists;
using StoryboardSetters;

namespace Builders
{
    partial class SetterTimeline : ParallelTimeline
    {
        /// <summary>
        /// Creates the list on first use, so callers always get the same non-null list and can add
        /// groups before building.
        /// </summary>
        public SetterGroupList GetSetterGroups()
        {
            if (setterGroups == null)
            {
                setterGroups = new SetterGroupList();
            }
            return setterGroups;
        }
        public bool GetIsBuilt()
        {
            return isBuilt;
        }
        public void SetIsBuilt(bool value)
        {
            isBuilt = value;
        }
        private SetterGroupList setterGroups;
        private bool isBuilt;
        public SetterTimeline()
        {
            InitializeBase(this);
            // The flag starts set, so BuildAnimations adds the closing frame unless
            // SetIsBuilt(false) is called first.
            SetIsBuilt(true);
        }
        public void BuildAnimations()
        {
            // Keyed by target name and property, so setters that hit the same pair in several
            // groups share one animation: two groups at 0 s and 1 s, each setting one double on
            // the same target, yield one animation with two frames.
            Dictionary<SetterKeyFrames.TargetPropertyKey, AnimationTimeline> animations = new Dictionary<SetterKeyFrames.TargetPropertyKey, AnimationTimeline>();
            foreach (SetterGroup group in GetSetterGroups())
            {
                foreach (Setter setter in group)
                {
                    SetterKeyFrames.TargetPropertyKey key = new SetterKeyFrames.TargetPropertyKey(setter.TargetName, setter.Property);
                    if (!animations.ContainsKey(key))
                    {
                        AnimationTimeline newAnimation = CreateAnimation(setter.Property.PropertyType);
                        Storyboard.SetTargetName(newAnimation, setter.TargetName);
                        Storyboard.SetTargetProperty(newAnimation, new PropertyPath(setter.Property));
                        newAnimation.Duration = Duration;
                        animations.Add(key, newAnimation);
                    }
                    // The frame takes the group's key time, not the setter's. The cast holds
                    // because CreateAnimation only returns key-frame animations.
                    AnimationTimeline animation = animations[key];
                    ((IKeyFrameAnimation)animation).KeyFrames.Add(CreateKeyFrame(setter.Property.PropertyType, setter.Value, group.GetKeyTime()));
                }
            }
            foreach (AnimationTimeline animation in animations.Values)
            {
                IList keyFrames = ((IKeyFrameAnimation)animation).KeyFrames;
                // Every animation holds at least one frame here, so index zero exists. With a
                // first frame at 0.5 s and a 2 s duration, the copy lands at 2.5 s. It is added only
                // when Duration is a time span.
                if (GetIsBuilt() && Duration.HasTimeSpan)
                {
                    IKeyFrame firstFrame = (IKeyFrame)keyFrames[0];
                    foreach (IKeyFrame frame in keyFrames)
                    {
                        // Only time-span key times take part in the comparison, so other kinds of
                        // key time never replace the current choice.
                        if (frame.KeyTime.Type == KeyTimeType.TimeSpan && firstFrame.KeyTime.Type == KeyTimeType.TimeSpan && frame.KeyTime.TimeSpan < firstFrame.KeyTime.TimeSpan)
                        {
                            firstFrame = frame;
                        }
                    }
                    // The copy is rebuilt from the value's type and text, so it goes through the
                    // same double parse as any setter value.
                    keyFrames.Add(CreateKeyFrame(firstFrame.Value.GetType(), firstFrame.Value.ToString(), KeyTime.FromTimeSpan(firstFrame.KeyTime.TimeSpan + Duration.TimeSpan)));
                }
                Children.Add(animation);
            }
        }
        private static AnimationTimeline CreateAnimation(Type type)
        {
            string typeName = type.ToString();
            if (typeName != null && typeName == "System.Double")
            {
                return new DoubleAnimationUsingKeyFrames();
            }
            // Any property type other than double stops the whole build with this exception.
            throw new ArgumentException(string.Format("{0} is not supported.", type), "type");
        }
        private static IKeyFrame CreateKeyFrame(Type type, object value, KeyTime keyTime)
        {
            string typeName = type.ToString();
            if (typeName != null && typeName == "System.Double")
            {
                // Values arrive as objects and are parsed from their string form, so a setter
                // value must print as a parseable double.
                return new LinearDoubleKeyFrame(double.Parse(value.ToString()), keyTime);
            }
            throw new ArgumentException(string.Format("{0} is not supported.", type), "type");
        }
    }
}
