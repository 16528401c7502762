/*
 * Turns groups of setters, each group tied to a key time, into key-frame animations that run side
 * by side as children of one parallel timeline. BuildKeyFrameTimelines walks every setter of every
 * group, keeps one animation per target name and property pair, and adds a linear key frame
 * holding the setter's value at its group's key time. When Active is on and Duration is a time
 * span, each animation also gets a closing frame. Groups and Duration are read only during the
 * build, so both must be set before calling it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;

namespace SetterKeyFrames
{
    internal class SetterKeyFrameTimeline : ParallelTimeline
    {

        /// <summary>
        /// Created on first read by the SetterGroups getter, so reading through the property never
        /// gives null.
        /// </summary>
        private SetterGroupCollection setterGroups;

        private bool active;

        public SetterKeyFrameTimeline()
        {
            // New timelines start active, so closing frames are added unless Active is turned off
            // before building.
            Active = true;
        }

        /// <summary>
        /// Setter groups to be animated by this timeline
        /// </summary>
        public SetterGroupCollection SetterGroups
        {
            get
            {
                if (this.setterGroups == null)
                    this.setterGroups = new SetterGroupCollection();

                return this.setterGroups;
            }
        }

        public bool Active
        {
            get { return this.active; }
            set { this.active = value; }
        }

        public void BuildKeyFrameTimelines()
        {
            // Setters in different groups that touch the same target and property share one
            // animation here, so their frames end up in a single key-frame list.
            Dictionary<TargetPropertyKey, AnimationTimeline> dic = new Dictionary<TargetPropertyKey, AnimationTimeline>();

            foreach (KeyedSetterGroup group in SetterGroups)
            {
                foreach (Setter item in group)
                {
                    AnimationTimeline timeline;
                    var key = new TargetPropertyKey(item.TargetName, item.Property);

                    if (!dic.ContainsKey(key))
                    {
                        timeline = CreateAnimationTimeline(item.Property.PropertyType);
                        dic.Add(key, timeline);
                    }
                    timeline = dic[key];

                    ((IKeyFrameAnimation)timeline).KeyFrames.Add(CreateKeyFrame(item.Property.PropertyType, item.Value, group.KeyTime));

                    Storyboard.SetTargetName(timeline, item.TargetName);
                    Storyboard.SetTargetProperty(timeline, new PropertyPath(item.Property));
                    // Each animation copies the parent's Duration at build time; later changes to
                    // Duration do not reach it.
                    timeline.Duration = this.Duration;
                }
            }

            foreach (AnimationTimeline item in dic.Values)
            {
                if (this.Active && this.Duration.HasTimeSpan)
                {
                    IList keyFrames = ((IKeyFrameAnimation)item).KeyFrames;
                    // The frame with the earliest key time, whatever the order of the groups.
                    IKeyFrame first = (IKeyFrame)keyFrames[0];
                    foreach (IKeyFrame frame in keyFrames)
                    {
                        if (frame.KeyTime.Type == KeyTimeType.TimeSpan && first.KeyTime.Type == KeyTimeType.TimeSpan && frame.KeyTime.TimeSpan < first.KeyTime.TimeSpan)
                        {
                            first = frame;
                        }
                    }
                    // Adds a closing frame one Duration after the first frame, carrying the first
                    // frame's value. For example, a first frame at 0s with a Duration of 2s gets a
                    // closing frame at 2s. It is added only when Duration holds a TimeSpan.
                    keyFrames.Add(CreateKeyFrame(first.Value.GetType(), first.Value.ToString(), KeyTime.FromTimeSpan(first.KeyTime.TimeSpan + this.Duration.TimeSpan)));
                }

                // Children is not cleared first, so building twice adds a second set of
                // animations.
                this.Children.Add(item);
            }
        }


        private static AnimationTimeline CreateAnimationTimeline(Type type)
        {
            // Only double properties are supported; any other type throws and stops the build at
            // the first such setter.
            if (type.ToString()== "System.Double" )
                return new DoubleAnimationUsingKeyFrames();
            else
                throw new ArgumentException($"Unsupported type {type}", nameof(SetterGroups));
        }


        private static IKeyFrame CreateKeyFrame(Type type, object value, KeyTime keyTime)
        {
            // The value is turned into a string and parsed, so it may come as text or as a boxed
            // number.
            if (type.ToString()== "System.Double")
                return new LinearDoubleKeyFrame(double.Parse(value.ToString()), keyTime);
            else
                throw new ArgumentException($"Unsupported type {type}", nameof(SetterGroups));
        }

    }
}
