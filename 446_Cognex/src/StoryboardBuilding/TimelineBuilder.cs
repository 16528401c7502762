/*
 * Builds double key-frame animations from grouped setters and adds them as children of this
 * parallel timeline. UpdateSetters walks every setter in every group, keeps one animation per
 * target and property key, and appends a key frame per setter at its group's key time. When
 * CreateIfNotFound is true and Duration has a time span, each animation also gets a closing frame.
 * Each call adds new animations to Children without removing earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;

namespace StoryboardBuilding
{
    class TimelineBuilder : ParallelTimeline
    {
        /// <summary>
        /// Created lazily by the Setters getter, so callers never see null.
        /// </summary>
        WlIkSlvrmNrHWbwjNn.SetterGroupCollection _setters;
        bool _createIfNotFound;
        public TimelineBuilder()
            : base()
        {
            // Defaults to true, so closing frames are added unless a caller turns this off.
            CreateIfNotFound = true;
        }

        public WlIkSlvrmNrHWbwjNn.SetterGroupCollection Setters
        {
            get
            {
                if (_setters == null)
                {
                    _setters = new WlIkSlvrmNrHWbwjNn.SetterGroupCollection();
                }
                return _setters;
            }
        }
        public bool CreateIfNotFound
        {
            get
            {
                return _createIfNotFound;
            }
            set
            {
                _createIfNotFound = value;
            }
        }

        public void UpdateSetters()
        {
            // Setters whose keys match here share one animation, so their frames accumulate on the
            // same timeline.
            Dictionary<ReYMOXAywIhc9wj2k7.TargetKey, AnimationTimeline> timelines = new Dictionary<ReYMOXAywIhc9wj2k7.TargetKey, AnimationTimeline>();
            foreach (bNoFSlcsVtvPqNurhp.SetterGroup m in Setters)
            {
                foreach (Setter s in m)
                {
                    ReYMOXAywIhc9wj2k7.TargetKey x = new ReYMOXAywIhc9wj2k7.TargetKey(s.TargetName, s.Property);
                    AnimationTimeline y;
                    if (timelines.ContainsKey(x))
                    {
                        y = timelines[x];
                    }
                    else
                    {
                        // The animation copies this timeline's Duration, so Duration must be set
                        // before UpdateSetters runs.
                        y = CreateAnimation(s.Property.PropertyType);
                        y.Duration = Duration;
                        timelines.Add(x, y);
                        // These attached properties let a Storyboard resolve the target element by
                        // name and the animated dependency property.
                        Storyboard.SetTargetName(y, s.TargetName);
                        Storyboard.SetTargetProperty(y, new PropertyPath(s.Property));
                    }
                    ((IKeyFrameAnimation)y).KeyFrames.Add(CreateKeyFrame(s.Property.PropertyType, s.Value, m.KeyTime));
                }
            }
            // Animations join Children only after every setter has added its frames.
            foreach (AnimationTimeline animation in timelines.Values)
            {
                if (CreateIfNotFound && Duration.HasTimeSpan)
                {
                    // Every animation here received at least one key frame when it was created, so
                    // index 0 exists; the frame with the earliest key time is repeated one full
                    // Duration later; for example, a first frame at 0.5 s with a Duration of 2 s
                    // closes at 2.5 s.
                    IKeyFrame firstFrame = (IKeyFrame)((IKeyFrameAnimation)animation).KeyFrames[0];
                    foreach (IKeyFrame frame in ((IKeyFrameAnimation)animation).KeyFrames)
                    {
                        // Only key times of TimeSpan type are compared; other key times never
                        // replace the current earliest frame.
                        if (frame.KeyTime.Type == KeyTimeType.TimeSpan && firstFrame.KeyTime.Type == KeyTimeType.TimeSpan && frame.KeyTime.TimeSpan < firstFrame.KeyTime.TimeSpan)
                        {
                            firstFrame = frame;
                        }
                    }
                    ((IKeyFrameAnimation)animation).KeyFrames.Add(CreateKeyFrame(firstFrame.Value.GetType(),
                        firstFrame.Value.ToString(),
                        KeyTime.FromTimeSpan(firstFrame.KeyTime.TimeSpan + Duration.TimeSpan)));
                }
                Children.Add(animation);
            }
        }

        private static AnimationTimeline CreateAnimation(Type type)
        {
            // Only double properties pass; any other type throws and stops UpdateSetters before
            // anything reaches Children.
            if (type.ToString() == "System.Double")
            {
                return new DoubleAnimationUsingKeyFrames();
            }
            throw new ArgumentException(string.Format("Unsupported type {0}", type), string.Empty);
        }
        private static IKeyFrame CreateKeyFrame(Type type, object value, KeyTime keyTime)
        {
            if (type.ToString() == "System.Double")
            {
                // The value is turned into text and parsed, so a setter value of "0.5" at a key
                // time of 1 s gives a linear frame reaching 0.5 at 1 s.
                return new LinearDoubleKeyFrame(double.Parse(value.ToString()), keyTime);
            }
            throw new ArgumentException(string.Format("Unsupported type {0}", type), string.Empty);
        }
        
    }
}
