using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;
using cDbOOYr8pbGX6QhMDI;
using c0OCO7SRhLtsPkXAYH;
using wmFGAjn7BtlIa0clO7;

namespace Transitions
{
    /// <summary>
    /// Class that represents a combination of transitions.
    /// </summary>
    internal class CompositeTransition : ParallelTimeline
    {
        #region Constructors

        public CompositeTransition()
        {
            // Defaults to true, so animations return to their starting values unless the caller
            // turns this off.
            RestoreInitialValues = true;
        }

        #endregion Constructors

        #region Properties

        public rWgUoLHajU180NIfYK Transitions
        {
            get
            {
                // Created on first access, so Transitions never returns null.
                if (transitions == null)
                    transitions = new rWgUoLHajU180NIfYK();
                return transitions;
            }
        }

        public bool RestoreInitialValues
        {
            get { return restoreInitialValues; }
            set { restoreInitialValues = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Creates the composite transition from the list of transitions.
        /// </summary>
        public void Create()
        {
            Dictionary<TargetPropertyKey, AnimationTimeline> animations =
                new Dictionary<TargetPropertyKey, AnimationTimeline>();
            foreach (tarSq5OhYsAnEse3DV transition in Transitions)
            {
                // this works only for double animation, but handling the rest of them as well
                // would make the composite transition more complex and, given the purpose and
                // the foreseen usage, it is oversized.
                foreach (Setter setter in transition)
                {
                    // One animation per target element and property: setters naming the same pair
                    // in different transitions add keyframes to a single animation.
                    TargetPropertyKey key = new TargetPropertyKey(setter.TargetName, setter.Property);
                    if (!animations.ContainsKey(key))
                    {
                        AnimationTimeline created = CreateAnimation(setter.Property.PropertyType);
                        Storyboard.SetTargetName(created, setter.TargetName);
                        Storyboard.SetTargetProperty(created, new PropertyPath(setter.Property));

                        // Without this the animation keeps the default duration, which may not
                        // cover the later keyframes; every child must span the composite's own
                        // duration.
                        created.Duration = Duration; // necessary. Otherwise a transition with duration equal to zero will be added
                        animations.Add(key, created);
                    }

                    // the animation may already be there: uses it to add another keyframe
                    AnimationTimeline target = animations[key];
                    ((IKeyFrameAnimation)target).KeyFrames.Add(
                        CreateKeyFrame(setter.Property.PropertyType,
                        setter.Value,
                        transition.GetKeyTime()));
                }
            }
            foreach (AnimationTimeline animationTimeline in animations.Values)
            {
                // The return keyframe sits at the end of the child's Duration; it is added only
                // when Duration is a time span.
                if (RestoreInitialValues && Duration.HasTimeSpan)
                {
                    IKeyFrameAnimation keyFrameAnimation = (IKeyFrameAnimation)animationTimeline;
                    // The earliest keyframe in time, whatever the order of the transitions.
                    IKeyFrame first = (IKeyFrame)keyFrameAnimation.KeyFrames[0];
                    foreach (IKeyFrame frame in keyFrameAnimation.KeyFrames)
                    {
                        if (frame.KeyTime.Type == KeyTimeType.TimeSpan && first.KeyTime.Type == KeyTimeType.TimeSpan && frame.KeyTime.TimeSpan < first.KeyTime.TimeSpan)
                        {
                            first = frame;
                        }
                    }
                    keyFrameAnimation.KeyFrames.Add(
                        CreateKeyFrame(first.Value.GetType(),
                        first.Value.ToString(),
                        KeyTime.FromTimeSpan(Duration.TimeSpan)));
                }
                Children.Add(animationTimeline);
            }
        }

        private static AnimationTimeline CreateAnimation(System.Type propertyType)
        {
            // Only double properties are supported; any other property type throws an
            // ArgumentException, aborting Create with some animations already built but none added
            // to Children.
            if (propertyType.ToString() == "System.Double")
                return new DoubleAnimationUsingKeyFrames();
            throw new System.ArgumentException(string.Format(global::yCbGigkqYqJlrOH2m3.emFpmejj0fvHPHyob1.jwESMhfun3(6266), propertyType), global::yCbGigkqYqJlrOH2m3.emFpmejj0fvHPHyob1.jwESMhfun3(6748));
        }

        private static IKeyFrame CreateKeyFrame(System.Type propertyType, object value, KeyTime keyTime)
        {
            if (propertyType.ToString() == "System.Double")
                return new LinearDoubleKeyFrame(double.Parse(value.ToString()), keyTime);
            throw new System.ArgumentException(string.Format(global::yCbGigkqYqJlrOH2m3.emFpmejj0fvHPHyob1.jwESMhfun3(6266), propertyType), global::yCbGigkqYqJlrOH2m3.emFpmejj0fvHPHyob1.jwESMhfun3(6748));
        }

        #endregion Methods

        #region Data Members

        private rWgUoLHajU180NIfYK transitions;

        private bool restoreInitialValues;

        #endregion Data Members

    }
}
