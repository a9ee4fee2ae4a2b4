/*
 * Runs a timer-driven frame counter that steps FFrameIndex through 0 to FFrameCount-1 on each
 * tick. At the end of the range it either turns back (Bounce), wraps to the start (Loop) or stops.
 * The timer, frame index and direction flag are the shared state. OnTimerExecute advances them,
 * and Start, Pause and Stop switch the timer on or off. Every tick and every Start, Pause or Stop
 * call reports through the single OnChange handler, with the animator as sender.
 */
namespace Animator
{
    [global::Borland.Delphi.TUnitNameAttribute("Animator")]
    public partial class TAnimator
    {
        /// <summary>
        /// Holds at most one handler, because the OnChange event's add accessor replaces it rather
        /// than chaining. DoOnChange invokes it with the animator as sender.
        /// </summary>
        internal Borland.Vcl.TNotifyEvent FOnChange;
        internal Borland.Vcl.TTimer FTimer;
        /// <summary>
        /// Number of frames in a pass. In normal stepping the index stays between 0 and
        /// FFrameCount-1.
        /// </summary>
        internal int FFrameCount;
        internal int FFrameIndex;
        internal bool FLoop;
        internal bool FBounce;
        internal int FLoopsDone;
        /// <summary>
        /// Step direction: true counts up, false counts down. Only Bounce mode ever sets it to
        /// false.
        /// </summary>
        internal bool FLeftToRight;
        /// <summary>
        /// Writes straight through to the timer, so the value is the tick period in milliseconds.
        /// The Interval property uses this method.
        /// </summary>
        internal void SetTimer([global::System.Runtime.InteropServices.InAttribute()] int value)
        {
            FTimer.Interval = (int)((uint)(value));
        }

        internal int GetTimer()
        {
            int result = (int)(FTimer.Interval);
            return result;
        }

        internal bool GetRunning()
        {
            bool result = FTimer.@Enabled;
            return result;
        }

        /// <summary>
        /// Rewinds to frame 0 moving forward. It neither touches the timer nor notifies, so Stop
        /// does both around this call.
        /// </summary>
        internal void Reset()
        {
            FFrameIndex = 0;
            FLoopsDone = 0;
            FLeftToRight = true;
        }

        /// <summary>
        /// Called after every state change so that a listener can redraw the frame at FFrameIndex.
        /// </summary>
        internal void DoOnChange()
        {
            if ((object)FOnChange != null) FOnChange(this);
        }

        /// <summary>
        /// Tick handler: moves one frame in the current direction and resolves the end of the range
        /// before notifying. Trace with FFrameCount 4, Bounce and Loop on: 0, 1, 2, 3, 2, 1, 0, 1,
        /// 2, 3, ... Each end frame is shown once per turn.
        /// </summary>
        internal void OnTimerExecute(object Sender)
        {
            if (FLeftToRight)
            {
                FFrameIndex = FFrameIndex + 1;
                if (FFrameIndex == FFrameCount)
                {
                    // Turning at the top end skips the last frame rather than repeating it. With
                    // FFrameCount 4 the index reaches 4 and is set to 2, since frame 3 was just
                    // shown.
                    if (FBounce)
                    {
                        FLeftToRight = false;
                        FFrameIndex = FFrameCount - 2;
                    }
                    else
                    {
                        // Without Bounce, Loop wraps 4 back to 0 (for FFrameCount 4). Otherwise
                        // Stop halts the timer and rewinds to frame 0.
                        if (FLoop)
                            FFrameIndex = 0;
                        else
                            Stop();
                    }
                }
            }
            else
            {
                FFrameIndex = FFrameIndex - 1;
                // At the bottom end of a bounce the index is -1. Looping resumes at frame 1,
                // because frame 0 was just shown. Without Loop the animation stops.
                if (FFrameIndex == -1)
                {
                    if (FLoop)
                    {
                        FFrameIndex = 1;
                        FLeftToRight = true;
                    }
                    else
                    {
                        // Stop rewinds and notifies, and the DoOnChange call after this block then
                        // notifies a second time for the same tick.
                        Stop();
                    }
                }
            }

            DoOnChange();
        }

        /// <summary>
        /// The timer is created without an owner and starts disabled, so nothing moves until Start
        /// is called. Defaults: 200 ms per frame, 20 frames, frame 0 going forward.
        /// </summary>
        public TAnimator()
        {
            FTimer = new Borland.Vcl.TTimer(null);
            FTimer.Interval = 200;
            FTimer.@Enabled = false;
            FTimer.OnTimer = OnTimerExecute;
            FFrameCount = 20;
            Reset();
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool Loop
        {
            get
            {
                bool result = FLoop;
                return result;
            }
            set
            {
                FLoop = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool Bounce
        {
            get
            {
                bool result = FBounce;
                return result;
            }
            set
            {
                FBounce = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public int FrameCount
        {
            get
            {
                int result = FFrameCount;
                return result;
            }
            set
            {
                FFrameCount = value;
            }
        }

        /// <summary>
        /// The setter stores the value as given. It does not notify, and the next tick steps from
        /// that value in the current direction.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public int FrameIndex
        {
            get
            {
                int result = FFrameIndex;
                return result;
            }
            set
            {
                FFrameIndex = value;
            }
        }

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public int Interval
        {
            get
            {
                int result = GetTimer();
                return result;
            }
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set
            {
                SetTimer(value);
            }
        }

        /// <summary>
        /// True while the timer is enabled, that is, between Start and the next Pause or Stop.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public bool Running
        {
            get
            {
                bool result = GetRunning();
                return result;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnChange()
        {
            Borland.Vcl.TNotifyEvent result = FOnChange;
            return result;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnChange(Borland.Vcl.TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// The add accessor overwrites any earlier handler, so only the last subscriber is kept.
        /// The remove accessor clears the handler only if it is the one being removed.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public event Borland.Vcl.TNotifyEvent OnChange
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnChange() == value) set_OnChange((Borland.Vcl.TNotifyEvent)null);
            }
        }

        /// <summary>
        /// Resumes from the current frame and direction without calling Reset, so Start after Pause
        /// continues where it left off.
        /// </summary>
        public void Start()
        {
            FTimer.@Enabled = true;
            DoOnChange();
        }

        /// <summary>
        /// Unlike Pause, Stop also rewinds to frame 0 going forward before notifying.
        /// </summary>
        public void Stop()
        {
            FTimer.@Enabled = false;
            Reset();
            DoOnChange();
        }

        public void Pause()
        {
            FTimer.@Enabled = false;
            DoOnChange();
        }

        /// <summary>
        /// This method and the class-level helpers below forward to TObjectHelper with this
        /// instance or the given metaclass.
        /// </summary>
        public void Free()
        {
            global::Borland.Delphi.TObjectHelper.Free(this);
        }

        [return: global::Borland.Delphi.TAliasTypeAttribute(typeof(global::Borland.Delphi.__na21253d601aa31a4612b438b))]
        public global::Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return global::Borland.Delphi.TObjectHelper.ClassType(this);
        }

        [global::Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TAnimator.AnimatorMetaClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassName(Self);
        }

        [global::Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TAnimator.AnimatorMetaClass Self, [global::System.Runtime.InteropServices.InAttribute()] string Name)
        {
            return global::Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [global::Borland.Delphi.TMethodAttribute(4u)]
        [return: global::Borland.Delphi.TAliasTypeAttribute(typeof(global::Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static global::Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TAnimator.AnimatorMetaClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassParent(Self);
        }

        [global::Borland.Delphi.TMethodAttribute(4u)]
        public static global::System.Type ClassInfo(TAnimator.AnimatorMetaClass Self)
        {
            return global::Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }

        [global::Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TAnimator.AnimatorMetaClass Self, global::Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return global::Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [global::Borland.Delphi.TMethodAttribute(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(TAnimator.AnimatorMetaClass Self, [global::System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [global::Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TAnimator.AnimatorMetaClass Self, global::System.Reflection.MemberInfo ACode)
        {
            return global::Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([global::System.Runtime.InteropServices.InAttribute()] string AName)
        {
            return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the static initializer of the Animator unit type to run before this class is
        /// first used.
        /// </summary>
        static TAnimator()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Animator.Units.@Animator).TypeHandle);
        }
    }
}
