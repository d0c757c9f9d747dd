using MineSched.WinForms.Animation;
using Xunit;

namespace MineSched.Tests
{
    public class DiagramTests
    {
        class Target
        {
            public float Value { get; set; }
        }

        [Fact]
        public void EasingAnimatorFollowsItsCurveAndStopsAtTheEnd()
        {
            var target = new Target { Value = 10 };
            var animator = new FloatPropertyAnimator(100, target, "Value", 20, EasingAnimator.Easings.EaseOut);

            animator.Update(0);
            Assert.Equal(10f, target.Value, 3);
            animator.Update(50);
            Assert.Equal(17.5f, target.Value, 3);
            animator.Update(100);
            Assert.Equal(20f, target.Value, 3);
            animator.Update(250);
            Assert.Equal(20f, target.Value, 3);

            var inOut = new FloatPropertyAnimator(100, target, "Value", 40, EasingAnimator.Easings.QuadraticInOut);
            inOut.Update(25);
            Assert.Equal(22.5f, target.Value, 3);
            inOut.Update(75);
            Assert.Equal(37.5f, target.Value, 3);
        }

        [Fact]
        public void ReplacedAnimationCompletesOnceAndDisabledManagerJumpsToTheEnd()
        {
            var target = new Target { Value = 0 };
            using (var manager = new AnimationManager())
            {
                int completed = 0;
                var first = manager.Replace(target, "value", new FloatPropertyAnimator(1000, target, "Value", 5));
                first.Completed += a => completed++;
                manager.Replace(target, "value", new FloatPropertyAnimator(1000, target, "Value", 8));
                manager.Update(false);
                Assert.Equal(1, completed);
                Assert.True(first.Deleted);

                manager.Enabled = false;
                manager.Add(new DelegateAnimator(1000, 3f, (t, p) => target.Value = t * (float)p));
                Assert.Equal(3f, target.Value, 3);
            }
        }
    }
}
