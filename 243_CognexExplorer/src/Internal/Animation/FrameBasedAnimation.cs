/*
 * Builds WPF key-frame animations from a set of frames, each frame holding setters that give a
 * target name, a dependency property and a value. Render walks the frames in time order and groups
 * their setters by target name and property, so each pair gets one key-frame animation that holds
 * a key for every frame that sets it. Each animation takes this timeline's Duration and is added
 * as a child. Only Double properties are supported; any other property type throws
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;

namespace Cognex.Explorer.Internal.Animation
{
    class FrameBasedAnimation : ParallelTimeline
    {
        private AnimationFrameCollection _Frames;
        private bool _LoopAnimation;

        public FrameBasedAnimation()
        {
            // Looping is on by default, so Render adds a closing key that returns each property to
            // its first value.
            LoopAnimation = true;
        }

        public AnimationFrameCollection Frames { get { if (_Frames == null) { _Frames = new AnimationFrameCollection(); } return _Frames; } }
        public bool LoopAnimation { get { return _LoopAnimation; } set { _LoopAnimation = value; } }


        public void Render()
        {
            Dictionary<ObjectPropertyPair, AnimationTimeline> timelines = new Dictionary<ObjectPropertyPair, AnimationTimeline>();


            System.Collections.Generic.IEnumerator<AnimationFrame> frameEnum = Frames.GetEnumerator();

            // Sorting by KeyTime.TimeSpan adds key frames in time order, so KeyFrames[0] later
            // holds each property's earliest key; KeyTime.TimeSpan throws for Uniform or Paced key
            // times.
            frameEnum = this.Frames.OrderBy(f => f.KeyTime.TimeSpan).GetEnumerator();

            while (frameEnum.MoveNext())
            {
                AnimationFrame frame = frameEnum.Current;
                foreach (Setter setter in frame)
                {
                    // Determine whether an animation exists for this frame for this object's property.
                    ObjectPropertyPair key = new ObjectPropertyPair(setter.TargetName, setter.Property);
                    AnimationTimeline animation;
                    // Setters that share a target name and DependencyProperty instance share one
                    // animation, via ObjectPropertyPair equality.
                    if (!timelines.ContainsKey(key))
                    {
                        animation = (AnimationTimeline) GetAnimationFromType(setter.Property.PropertyType);

                        Storyboard.SetTargetProperty(animation, new PropertyPath(setter.Property));
                        Storyboard.SetTargetName(animation, setter.TargetName);
                        animation.Duration = this.Duration;

                        timelines.Add(key, animation);
                    }
                    else
                    {
                        animation = timelines[key];
                    }
                    ((IKeyFrameAnimation)animation).KeyFrames.Add(GetKeyFrameFromType(setter.Property.PropertyType, setter.Value, frame.KeyTime));
                }
            }
            
            foreach (AnimationTimeline animation in timelines.Values)
            {
                // HasTimeSpan is false for Automatic or Forever durations, so those animations get
                // no closing key.
                if (LoopAnimation && this.Duration.HasTimeSpan)
                {
                    IKeyFrameAnimation kfa = (IKeyFrameAnimation)animation;
                    IKeyFrame firstKey = (IKeyFrame)kfa.KeyFrames[0];
                    // Example: first key 0s at 1.0 and Duration 2s gives a key at 2s with value
                    // 1.0, so the last segment interpolates back to the start.
                    IKeyFrame repeatKey = GetKeyFrameFromType(firstKey.Value.GetType(), firstKey.Value.ToString(), KeyTime.FromTimeSpan(firstKey.KeyTime.TimeSpan + this.Duration.TimeSpan));
                    ((IKeyFrameAnimation)animation).KeyFrames.Add(repeatKey);
                }
                this.Children.Add(animation);
            }

        }

        private static AnimationTimeline GetAnimationFromType(Type type)
        {
            string s = type.ToString();
            if (s == "System.Double")
            {
                return new DoubleAnimationUsingKeyFrames();
            }

            throw new System.ArgumentException(String.Format("The animation engine does not support setting the property (of type: {0}).", type), "type");
        }

        private static IKeyFrame GetKeyFrameFromType(Type type, object value, KeyTime time)
        {
            string s = type.ToString();
            if (s == "System.Double")
            {
                // The value is round-tripped through ToString and parsed with the current culture,
                // so both string setter values and boxed doubles are accepted.
                return new LinearDoubleKeyFrame(Double.Parse(value.ToString()), time);
            }

            throw new System.ArgumentException(String.Format("The animation engine does not support setting the property (of type: {0}).", type), "type");
        }
    }
}
