/*
 * Keeps a list of animations and drives them from a WinForms timer that ticks every 10 ms,
 * measuring time with a Stopwatch rather than the tick count. Add queues an animation with a
 * sentinel start time. The next Update swaps that sentinel for the current time, advances each
 * animation by the time since its start, raises AnimationHappened, then fires Completed for
 * animations that are deleted or past their duration and drops them. Channels hold one current
 * animation per key and channel name, so Replace can end the previous one. While Enabled is false,
 * new animations jump straight to their end state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace MineSched.WinForms.Animation
{
    public class AnimationManager : Component {
        public AnimationManager() {
            this._AccurateTimer = new Stopwatch();
            this._AccurateTimer.Start();
            this._Animations = new List<Animator>();
            this.InitializeComponent();
            this.timer.Enabled = false;
            this.timer.Interval = 10;
            // Each tick runs a full Update with events, so AnimationHappened is raised once per
            // tick while animations run.
            this.timer.Tick += new EventHandler((sender, e) => this.Update(true));
        }

        /// <summary>
        /// Stamped by every Update so that CheckOnTimer can tell how long the timer has gone
        /// without ticking.
        /// </summary>
        int lastTimerCheck = 0;
        /// <summary>
        /// Sentinel start time for animations that have not had an update yet, so an animation's
        /// clock starts at its first tick rather than at Add.
        /// </summary>
        readonly int NEXT_UPDATE_TIME = int.MinValue;
        public int CurrentTime => (int)_AccurateTimer.ElapsedMilliseconds;
        public IEnumerable<Animator> Animations => _Animations;

        /// <summary>
        /// For each key, maps a channel name to the animation now running there; entries are
        /// removed by the animation's Completed handler.
        /// </summary>
        Dictionary<object, Dictionary<string, Animator>> _Channels = new Dictionary<object, Dictionary<string, Animator>>();
        Stopwatch _AccurateTimer;
        List<Animator> _Animations;

        public event EventHandler AnimationHappened;

        bool enabled = true;
        [DefaultValue(true)]
        public bool Enabled {
            get { return this.enabled; }
            set {
                this.enabled = value;

                if (!value) {
                    // Each animation is marked deleted before its Completed handlers run, and the
                    // list is cleared only after the loop, because removing items inside the
                    // foreach would throw.
                    foreach (var a in this._Animations) {
                        a.Deleted = true;
                        a.FireCompletedAndClear();
                    }

                    this._Animations.Clear();
                }
            }
        }

        public Animator Add(Animator anim)
        {
            // Restarts a stalled timer before the new animation depends on it.
            this.CheckOnTimer();

            if (this.enabled) {
                this._Animations.Add(anim);
                anim.StartTime = NEXT_UPDATE_TIME;
                this.timer.Enabled = (this._Animations.Count > 0);
            } else {
                // A disabled manager never holds animations: the end state is applied at once and
                // Completed fires before Add returns.
                anim.Update(anim.Duration);
                anim.Deleted = true;
                anim.FireCompletedAndClear();
            }

            return anim;
        }

        public bool HasAnimationInChannel(object key, string channel)
        {
            return (this.GetAnimationInChannel(key, channel) != null);
        }

        /// <summary>
        /// The previous animation is ended first, and its Completed handler clears the channel
        /// entry; only then is the new one registered. Reversing the order would let that handler
        /// remove the new entry. If Add completed the new animation at once (manager disabled), the
        /// channel is left empty.
        /// </summary>
        public Animator Replace(object key, string channel, Animator anim)
        {
            var prev = this.GetAnimationInChannel(key, channel);

            this.Replace(prev, anim);

            if (!anim.Deleted) {
                this.AddToChannel(key, channel, anim);

                anim.Completed += a => this.ClearChannel(key, channel);
            }

            return anim;
        }

        public Animator Replace(Animator animationToReplace, Animator newAnimation)
        {
            // A null or already deleted animation is skipped, since its Completed has already
            // fired or it has none.
            if (animationToReplace != null && !animationToReplace.Deleted) {
                animationToReplace.Deleted = true;
                animationToReplace.FireCompletedAndClear();
            }

            return this.Add(newAnimation);
        }

        public void Update(bool fireEvents)
        {
            var ct = this.CurrentTime;

            // Save this time so we can compare on the next call to see
            // if the windows timer has been stopped for a while
            this.lastTimerCheck = ct;

            // Remove deleted animations
            this._Animations.RemoveAll(a => a.Deleted);

            // A copy is iterated so that the list can change during the loop without breaking the
            // enumeration.
            var animationArray = this.Animations.ToArray();

            foreach (var a in animationArray) {
                if (a.StartTime == NEXT_UPDATE_TIME) {
                    a.StartTime = ct;
                }

                // Example: StartTime 1000 and ct 1250 give Update(250).
                a.Update(ct - a.StartTime);
            }

            if (fireEvents && (this._Animations.Count > 0 || animationArray.Length > 0)) {
                if (this.AnimationHappened != null) {
                    this.AnimationHappened(this, new EventArgs());
                }
            }

            // Remove those that may have been deleted in the above loop
            this._Animations.RemoveAll(a => {
                // Example: with start 1000 and duration 300, the animation is kept at ct 1300 and
                // removed on a later tick, for instance at ct 1310 after Update(310). The last
                // Update it gets therefore has a time of at least its duration.
                if (a.Deleted || ct > a.StartTime + a.Duration) {
                    // Allow the animation to do any final dirty work
                    a.FireCompletedAndClear();
                    return true;
                } else {
                    return false;
                }
            });

            this.timer.Enabled = (this._Animations.Count > 0);
        }
        
        /// <summary>
        /// Creates the inner dictionary on first use; a second animation for the same key and
        /// channel overwrites the entry.
        /// </summary>
        void AddToChannel(object key, string channel, Animator anim)
        {
            if (!this._Channels.ContainsKey(key)) {
                this._Channels[key] = new Dictionary<string, Animator>();
            }

            this._Channels[key][channel] = anim;
        }

        /// <summary>
        /// Drops an inner dictionary once it is empty, so that keys with no running animations are
        /// not kept.
        /// </summary>
        void ClearChannel(object key, string channel)
        {
            if (this._Channels.ContainsKey(key)) {
                if (this._Channels[key].ContainsKey(channel)) {
                    this._Channels[key].Remove(channel);
                }

                if (this._Channels[key].Count == 0) {
                    this._Channels.Remove(key);
                }
            }
        }

        void CheckOnTimer()
        {
            // The gap is measured from the last Update. A gap over 5000 ms while the timer is on
            // causes the timer to be replaced with a fresh 10 ms timer.
            if (this.timer.Enabled && (this.CurrentTime - this.lastTimerCheck) > 5000) {
                // If we haven't updated in a while, then the windows timers may just be
                // slow.  This will reset the windows timer so that it runs again quickly
                this.lastTimerCheck = this.CurrentTime;

                this.timer.Dispose();
                this.timer = new Timer();
                this.timer.Interval = 10;
                this.timer.Tick += (sender, e) => this.Update(true);
                this.timer.Start();
            }
        }

        Animator GetAnimationInChannel(object key, string channel)
        {
            if (this._Channels.ContainsKey(key) && this._Channels[key].ContainsKey(channel)) {
                return this._Channels[key][channel];
            } else {
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is created inside the components container, so Dispose(true) disposes it along
        /// with the container.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            this.timer = new Timer(this.components);
            this.timer.Interval = 10;
        }

        IContainer components;
        Timer timer;
    }
}
