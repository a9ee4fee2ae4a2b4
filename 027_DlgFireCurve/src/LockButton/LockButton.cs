/*
 * A speed button that holds a property state and switches the Enabled flag of its associated
 * controls to match; the button is shown only while that state is locked or unlocked. Check boxes
 * added as state controllers have their OnClick taken over: each click works out whether the
 * property must be disabled and then calls the handler the check box had before. Each state change
 * redraws the button. While the lock is visible, a state change also pushes locked or not locked
 * to the child lock buttons, which cascade further through their own state setters.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace LockButton
{
    /*$REGION Declaratie TStateController*/
    [TUnitNameAttribute("LockButton")]
    public class TStateController
    {
        internal TCheckBox FController;
        internal bool FInverted;
        /// <summary>
        /// The check box's earlier OnClick handler, or null if it had none.
        /// </summary>
        internal TNotifyEvent FControllerUserOnClickMethod;

        public TStateController(TCheckBox AControl, bool AInverted, TNotifyEvent StateControllerOnClickMethod)
        {
            FController = AControl;
            FInverted = AInverted;
            // The existing handler is kept before OnClick is replaced, so
            // StateControllerOnClickMethod can still call it.
            if (AControl.OnClick != null)
            {
                FControllerUserOnClickMethod = AControl.OnClick;
            }
            AControl.OnClick = StateControllerOnClickMethod;
        }

        public bool PropertyMustBeDisabled()
        {
            // XOR: if Inverted is false, a checked box means disable; if Inverted is true, an
            // unchecked box does. For example, Checked true with Inverted true gives false.
            return FController.Checked ^ FInverted;
        }

        [Browsable(false)]
        public TCheckBox Controller
        {
            get { return FController; }
        }

        [Browsable(false)]
        public bool Inverted
        {
            get { return FInverted; }
        }

        [Browsable(false)]
        public TNotifyEvent ControllerUserOnClickMethod
        {
            get { return FControllerUserOnClickMethod; }
        }
    }
    /*$ENDREGION*/

    /*$REGION Declaratie TLockButton*/
    [TUnitNameAttribute("LockButton")]
    public partial class TLockButton : TSpeedButton
    {
        internal EPropertyState FPropertyState;
        internal TControl[] FControls;
        internal TLockButton[] FChildLocks;
        /// <summary>
        /// Holds TStateController entries, which PropertyMustBeDisabled combines with OR.
        /// </summary>
        internal ArrayList FStateControllers;

        public TLockButton(Component AOwner) : base(AOwner)
        {
            FPropertyState = EPropertyState.psDefault;
            FStateControllers = new ArrayList();
            Height = 21;
            Width = 25;
            UpdateGUI();
        }

        internal void AdaptChildLocks(bool disable)
        {
            // A null child list counts as empty.
            int count = FChildLocks != null ? FChildLocks.Length : 0;
            for (int i = 0; i < count; i++)
            {
                // When enabling, a child whose own controllers still demand disabling is skipped
                // and keeps its state.
                if (disable || !FChildLocks[i].PropertyMustBeDisabled())
                {
                    EPropertyState state = FChildLocks[i].PropertyState;
                    if (disable)
                    {
                        // Disabling changes only children in the default or unlocked state, and
                        // enabling moves locked or disabled children back to default. Each
                        // assignment goes through the child's SetPropertyState, so the change can
                        // cascade further down.
                        if (state == EPropertyState.psDefault || state == EPropertyState.psUnlocked)
                        {
                            FChildLocks[i].PropertyState = EPropertyState.psDisabled;
                        }
                    }
                    else if (state == EPropertyState.psLocked || state == EPropertyState.psDisabled)
                    {
                        FChildLocks[i].PropertyState = EPropertyState.psDefault;
                    }
                }
            }
        }

        internal bool PropertyMustBeDisabled()
        {
            bool result = false;
            // The loop stops at the first controller that requires disabling; with no controllers
            // the result is false.
            for (int i = 0; !result && i < FStateControllers.Count; i++)
            {
                result = (FStateControllers[i] as TStateController).PropertyMustBeDisabled();
            }
            return result;
        }

        internal void SetPropertyState(EPropertyState APropertyState)
        {
            FPropertyState = APropertyState;
            UpdateGUI();
            // Children are adapted only while this lock is visible, so moving to default or
            // disabled leaves them as they are.
            if (LockVisible())
            {
                AdaptChildLocks(FPropertyState == EPropertyState.psLocked);
            }
        }

        internal void StateControllerOnClickMethod(object Sender)
        {
            if (PropertyMustBeDisabled())
            {
                PropertyState = EPropertyState.psDisabled;
            }
            else
            {
                PropertyState = EPropertyState.psDefault;
            }
            // A null Sender, as passed by AddStateController, matches no controller, so no user
            // handler runs.
            TStateController controller = GetStateController(Sender);
            if (controller != null && controller.ControllerUserOnClickMethod != null)
            {
                controller.ControllerUserOnClickMethod(Sender);
            }
        }

        internal TStateController GetStateController(object Sender)
        {
            TStateController result = null;
            for (int i = 0; result == null && i < FStateControllers.Count; i++)
            {
                if (object.Equals((FStateControllers[i] as TStateController).Controller, Sender))
                {
                    result = FStateControllers[i] as TStateController;
                }
            }
            return result;
        }

        internal void UpdateGUI()
        {
            bool controlsEnabled = Enabled();
            int count = FControls != null ? FControls.Length : 0;
            for (int i = 0; i < count; i++)
            {
                FControls[i].Enabled = controlsEnabled;
            }
            Visible = LockVisible();
            // The glyph changes only for locked or unlocked; in the other states the button is
            // hidden and keeps its last glyph.
            if (FPropertyState == EPropertyState.psLocked)
            {
                Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "LOCK_CLOSED");
            }
            else if (FPropertyState == EPropertyState.psUnlocked)
            {
                Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(Borland.Vcl.Units.WinUtils.HInstance(), "LOCK_OPEN");
            }
        }

        public override void Click()
        {
            // A click toggles between locked and unlocked, and default or disabled stay unchanged.
            // base.Click runs afterwards, so OnClick handlers see the new state.
            if (FPropertyState == EPropertyState.psLocked)
            {
                SetPropertyState(EPropertyState.psUnlocked);
            }
            else if (FPropertyState == EPropertyState.psUnlocked)
            {
                SetPropertyState(EPropertyState.psLocked);
            }
            base.Click();
        }

        public void SetAssociatedControls(params TControl[] Ar)
        {
            if (Ar != null)
            {
                // The array is copied, so later edits to the caller's array do not change the
                // stored list.
                Ar = (TControl[])Ar.Clone();
            }
            FControls = Ar;
        }

        public void SetChildLocks(params TLockButton[] Ar)
        {
            if (Ar != null)
            {
                Ar = (TLockButton[])Ar.Clone();
            }
            FChildLocks = Ar;
        }

        public void AddStateController(TCheckBox AControl, bool Inverted = false)
        {
            TStateController controller = new TStateController(AControl, Inverted, new TNotifyEvent(StateControllerOnClickMethod));
            FStateControllers.Add(controller);
            // The state is checked at once against the check box's current value, without running
            // its user handler.
            StateControllerOnClickMethod(null);
        }

        public bool Locked()
        {
            return FPropertyState == EPropertyState.psLocked;
        }

        public bool LockVisible()
        {
            return FPropertyState == EPropertyState.psLocked || FPropertyState == EPropertyState.psUnlocked;
        }

        /// <summary>
        /// Hides the inherited Enabled and reports whether the associated controls should be
        /// enabled: only in the default or unlocked state.
        /// </summary>
        public new bool Enabled()
        {
            return FPropertyState == EPropertyState.psDefault || FPropertyState == EPropertyState.psUnlocked;
        }

        [Browsable(true)]
        public EPropertyState PropertyState
        {
            get { return FPropertyState; }
            // The setter goes through SetPropertyState, so the GUI and child updates always
            // follow.
            set { SetPropertyState(value); }
        }
    }
    /*$ENDREGION*/

}
