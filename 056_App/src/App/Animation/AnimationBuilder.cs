/*
 * Builds WPF keyframe animations from groups of setters and adds them as children of this parallel
 * timeline. BuildChildTimelines walks the groups in key-time order. It creates one keyframe
 * animation the first time it meets each target name and property, then adds a keyframe for each
 * setter's value at its group's key time. CreateAnimation and CreateKeyFrame accept only the
 * property type whose name matches resource string 0 and throw ArgumentException for any other.
 * When enabled, which the constructor sets, and the duration is a fixed span, each animation also
 * gets a closing keyframe that repeats its first value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Animation;
using NPMWlV7PXelphs4nn4;
using BNKGOopyWRBiJQTtPs;
using lhsLsd1vOsu66Lq9sG;

namespace App.Animation
{
    internal partial class AnimationBuilder : ParallelTimeline
    {
        #region Private Fields
        /// <summary>
        /// Created lazily by Groups(), so read it through that method to avoid a null collection.
        /// </summary>
        private GroupCollection groups = null;

        private bool isEnabled = false;
        #endregion

        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnimationBuilder()
        {
            LZh9sSE8v7VgW19l6l(this);
            SetEnabled(true);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupCollection Groups()
        {
            if ((groups == null))
            {
                groups = new GroupCollection();
            }
            return groups;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEnabled()
        {
            return isEnabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEnabled(bool value)
        {
            this.isEnabled = value;
        }

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildChildTimelines()
        {
            // Holds one animation per target name and property pair, so setters from different
            // groups on the same pair share a single timeline.
            Dictionary<TargetKey, AnimationTimeline> timelines = new Dictionary<TargetKey, AnimationTimeline>();
            foreach (KeyframeGroup group in Groups().OrderBy(g => g.GetKeyTime()))
            {
                foreach (Setter setter in group)
                {
                    TargetKey key = new TargetKey(setter.TargetName, setter.Property);
                    if (!timelines.ContainsKey(key))
                    {
                        AnimationTimeline created = CreateAnimation(setter.Property.PropertyType);
                        Storyboard.SetTargetName(created, setter.TargetName);
                        Storyboard.SetTargetProperty(created, new PropertyPath(setter.Property));
                        // Every child takes this builder's duration at the moment it is created.
                        created.Duration = this.Duration;
                        timelines.Add(key, created);
                    }
                    AnimationTimeline animation = timelines[key];
                    ((IKeyFrameAnimation)animation).KeyFrames.Add(CreateKeyFrame(setter.Property.PropertyType, setter.Value, group.GetKeyTime()));
                }
            }
            foreach (AnimationTimeline animation in timelines.Values)
            {
                if (IsEnabled() && this.Duration.HasTimeSpan)
                {
                    IList keyFrames = ((IKeyFrameAnimation)animation).KeyFrames;
                    IKeyFrame first = (IKeyFrame)keyFrames[0];
                    // Repeats the first value one duration after the first key time; for example,
                    // a first keyframe at 0.5 s with a 2 s duration adds one at 2.5 s.
                    // keyFrames[0] always exists because each animation gets a keyframe right
                    // after it is created.
                    keyFrames.Add(CreateKeyFrame(first.Value.GetType(), first.Value.ToString(), KeyTime.FromTimeSpan(first.KeyTime.TimeSpan + this.Duration.TimeSpan)));
                }
                this.Children.Add(animation);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static AnimationTimeline CreateAnimation(Type type)
        {
            string typeName = type.ToString();
            if (typeName != null && typeName == (string)GetResourceString(0))
            {
                return new DoubleAnimationUsingKeyFrames();
            }
            throw new ArgumentException(string.Format((string)GetResourceString(30), type), l4hNJ7IUROcYchsgpx.pCqMHYKTcnWvQ1f9yS.oLCcG15vGr(512));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IKeyFrame CreateKeyFrame(Type type, object value, KeyTime keyTime)
        {
            string typeName = type.ToString();
            if (typeName != null && typeName == (string)GetResourceString(0))
            {
                // The value passes through its string form and double.Parse, which is how the
                // closing keyframe can hand over first.Value.ToString().
                return new LinearDoubleKeyFrame(double.Parse(value.ToString()), keyTime);
            }
            throw new ArgumentException(string.Format((string)GetResourceString(30), type), l4hNJ7IUROcYchsgpx.pCqMHYKTcnWvQ1f9yS.oLCcG15vGr(512));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceString(int index)
        {
            // All resource lookups go through this helper: index 0 names the accepted property
            // type and index 30 is the error message format.
            return l4hNJ7IUROcYchsgpx.pCqMHYKTcnWvQ1f9yS.oLCcG15vGr(index);
        }
        #endregion
    }
}
