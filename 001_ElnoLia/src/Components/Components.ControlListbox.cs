/*
 * Shows a vertical, scrollable list of controls that implement ISelectControl, keeping them in
 * fItems in display order and stacking them top-aligned by their Top values. Presses and moves
 * land on the child controls rather than on the scroll box, so an application-wide message hook
 * inspects messages, walks from the control under the cursor up to its ISelectControl ancestor,
 * and drives selection, hover highlighting and drag reordering from there. A press selects an item
 * and arms a short timer. When it fires, a drag starts from the selected item and movement places
 * a thin marker. Release commits the move through MoveControl, while the other button cancels.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using ElnoLia.Components.Units;
using System.Collections;
using System.ComponentModel;

namespace ElnoLia.Components
{
    [TUnitName("ElnoLia.Components.ControlListbox")]
    public partial class TControlListbox : TScrollBox
    {
        private static readonly TCursor crDragItem = (TCursor)100;

        /// <summary>
        /// Items in display order. Every entry is cast to ISelectControl, and indexes taken by the
        /// public methods are positions in this list, not in Controls.
        /// </summary>
        protected internal ArrayList fItems;
        protected internal bool fMultiSelect;
        protected internal bool fAlignControlsWithMargins;
        protected internal TNotifyEvent fOnSelect;
        protected internal ListChangedEventHandler fOnListChanged;
        protected internal TApplicationEvents fAppEvents;
        protected internal bool fHighlightingEnabled;
        /// <summary>
        /// The item currently highlighted, or null. New hover highlighting is considered only while
        /// this is null. RemoveAt and Clear drop it before freeing items, so the hook never touches
        /// a freed control.
        /// </summary>
        protected internal ISelectControl fHighlightedCtrl;
        protected internal bool fDragItemsEnabled;
        protected internal bool fDragActive;
        /// <summary>
        /// Index of the dragged item and of the item the cursor is over. Both are -1 when idle, and
        /// a -1 target makes EndDrag move nothing.
        /// </summary>
        protected internal int /* Integer */ fDragControlIndex;
        protected internal int /* Integer */ fNewControlIndex;
        /// <summary>
        /// Two-pixel marker line showing where a dragged item will land. It is a child of the
        /// scroll box but not an ISelectControl, so AttachDesignTimeControls skips it.
        /// </summary>
        protected internal TShape fDragShape;
        /// <summary>
        /// Delays the start of a drag after a press, so a plain click only selects. EndDrag and
        /// CancelDrag disable it, so a quick release never starts a drag.
        /// </summary>
        protected internal TTimer fDelayDragTimer;

        public TControlListbox(Component AOwner) : base(AOwner)
        {
            fItems = new ArrayList();
            fMultiSelect = false;
            BorderStyle = TBorderStyle.bsNone;
            VertScrollBar.Tracking = true;
            AlignControlsWithMargins = true;
            // Hooks messages from the application's message loop, because presses and moves over
            // an item's child controls go to those controls and never reach the scroll box.
            fAppEvents = new TApplicationEvents(this);
            fAppEvents.OnMessage = ApplicationEventsMessage;
            fHighlightingEnabled = false;
            fDelayDragTimer = new TTimer(this);
            fDelayDragTimer.OnTimer = DelayStartDrag;
            fDelayDragTimer.Interval = 100;
            fDelayDragTimer.Enabled = false;
            fDragShape = new TShape(this);
            fDragShape.Parent = this;
            fDragShape.Visible = false;
            fDragShape.Align = TAlign.alTop;
            fDragShape.AlignWithMargins = true;
            fDragShape.Height = 2;
            fDragShape.Pen.Color = TColor.clHotLight;
            fDragControlIndex = -1;
            fNewControlIndex = -1;
        }

        /// <summary>
        /// Acts on five message numbers and leaves Handled untouched, so each message still reaches
        /// its own control.
        /// </summary>
        protected internal virtual void ApplicationEventsMessage(ref tagMSG Msg, ref bool Handled)
        {
            switch (Msg.message)
            {
                case 512:
                    // Looks up the control under the cursor only while dragging, or while
                    // highlighting is on and nothing is highlighted yet.
                    if (fDragActive || (fHighlightingEnabled && fHighlightedCtrl == null))
                    {
                        TControl trgetCtrl = Controls.FindDragTarget(Controls.Mouse.CursorPos, false);
                        ISelectControl hilightCtrl = FindSelectControlParent(trgetCtrl);
                        // Only items parented directly to this listbox count, so an item of
                        // another listbox nested inside one of ours is ignored.
                        if (!(hilightCtrl == null) && object.Equals(hilightCtrl.SCParent, this))
                        {
                            if (fDragActive)
                            {
                                /* Integer */ int curIndex = IndexOf(hilightCtrl);
                                // Hides the marker while the cursor is back over the dragged item
                                // itself, since dropping there moves nothing.
                                fDragShape.Visible = !(curIndex == fDragControlIndex);
                                bool setShapePos;
                                // Repositions the marker only when the cursor enters a different
                                // item, rather than on every move within the same item.
                                if (curIndex != fDragControlIndex && curIndex != fNewControlIndex)
                                {
                                    setShapePos = true;
                                }
                                else
                                {
                                    setShapePos = false;
                                }
                                fNewControlIndex = curIndex;
                                if (setShapePos)
                                {
                                    fDragShape.Top = NewTopPosition(fNewControlIndex, fDragControlIndex);
                                }
                            }
                            else
                            {
                                // Once set, the highlight stays until the branch below clears it;
                                // until then no other item is highlighted.
                                if (!object.ReferenceEquals(hilightCtrl, fHighlightedCtrl))
                                {
                                    fHighlightedCtrl = hilightCtrl;
                                    fHighlightedCtrl.Highlighted = true;
                                }
                            }
                        }
                    }
                    break;
                case 675:
                    if (fHighlightedCtrl != null)
                    {
                        fHighlightedCtrl.Highlighted = false;
                        fHighlightedCtrl = null;
                    }
                    break;
                case 513:
                    // Resolves the press from the window it was sent to, not from the cursor
                    // position, then climbs to the owning item.
                    TControl ctrl = Controls.FindControl(Msg.hwnd);
                    ISelectControl selectCtrl = FindSelectControlParent(ctrl);
                    if (!(selectCtrl == null) && object.Equals(selectCtrl.SCParent, this))
                    {
                        SelectControl(selectCtrl, true);
                        // Arms the delayed drag only when dragging is enabled. A release before
                        // the timer fires stops it in EndDrag.
                        fDelayDragTimer.Enabled = fDragItemsEnabled;
                    }
                    break;
                case 514:
                    EndDrag();
                    break;
                case 516:
                    CancelDrag();
                    break;
            }
        }

        /// <summary>
        /// Stores the flag for items added later by AddItem and pushes it to every existing item.
        /// </summary>
        protected internal virtual void SetControlsAlignMargins(bool value)
        {
            fAlignControlsWithMargins = value;
            /* Integer */ int _for = 0;
            /* Integer */ int _foru = fItems.Count - 1;
            if (_for <= _foru)
            {
                do
                {
                    (fItems[_for] as ISelectControl).SCAlignWithMargins = value;
                    checked { ++_for; }
                } while (_for != _foru + 1);
            }
        }

        protected internal virtual bool GetSelected(/* Integer */ int index)
        {
            bool result;
            if (index > -1 && index < fItems.Count)
            {
                result = (fItems[index] as ISelectControl).Selected;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Ignores out-of-range indexes and routes through SelectControl as a non-user action, so
        /// OnSelect is not raised.
        /// </summary>
        protected internal virtual void SetSelected(/* Integer */ int index, bool value)
        {
            if (index < 0 || index >= fItems.Count)
            {
                return ;
            }
            SelectControl(fItems[index] as ISelectControl, false);
        }

        /// <summary>
        /// In multi-select mode a call toggles the item. In single-select mode it clears every item
        /// and selects this one, but does nothing if the item is already selected, so clicking the
        /// current selection raises no OnSelect.
        /// </summary>
        protected internal virtual void SelectControl(ISelectControl selectCtrl, bool userAction)
        {
            if (fMultiSelect)
            {
                selectCtrl.Selected = !selectCtrl.Selected;
                if (userAction && fOnSelect != null)
                {
                    fOnSelect(this);
                }
            }
            else
            {
                if (!selectCtrl.Selected)
                {
                    /* Integer */ int _for = 0;
                    /* Integer */ int _foru = fItems.Count - 1;
                    if (_for <= _foru)
                    {
                        do
                        {
                            (fItems[_for] as ISelectControl).Selected = false;
                            checked { ++_for; }
                        } while (_for != _foru + 1);
                    }
                    selectCtrl.Selected = true;
                    if (userAction && fOnSelect != null)
                    {
                        fOnSelect(this);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the item at oldIndex to newIndex, both on screen and in fItems. newIndex must be
        /// below ItemCount, since NewTopPosition reads fItems[newIndex]. A -1 or unchanged index
        /// does nothing.
        /// </summary>
        protected internal virtual void MoveControl(/* Integer */ int newIndex, /* Integer */ int oldIndex, bool userAction)
        {
            if (newIndex > -1 && newIndex != oldIndex)
            {
                // Setting the item's Top just past the target reorders it within the top-aligned
                // stack; the list is then updated to match.
                Item(oldIndex).SCTop = NewTopPosition(newIndex, oldIndex);
                /* Integer */ int rmv;
                /* Integer */ int add;
                // Inserting first shifts later entries, so both indexes depend on direction. For
                // example, oldIndex 4 to newIndex 1 inserts at 1, which pushes the original to 5,
                // then removes 5. oldIndex 1 to newIndex 4 inserts at 5, after the target, then
                // removes 1, leaving the item at 4.
                if (oldIndex > newIndex)
                {
                    rmv = oldIndex + 1;
                    add = newIndex;
                }
                else
                {
                    rmv = oldIndex;
                    add = newIndex + 1;
                }
                fItems.Insert(add, fItems[oldIndex]);
                fItems.RemoveAt(rmv);
                // Only drag moves report ItemMoved, because MoveItem passes false.
                if (userAction && fOnListChanged != null)
                {
                    fOnListChanged(this, new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, oldIndex));
                }
            }
        }

        protected internal virtual void DelayStartDrag(object Sender)
        {
            fDelayDragTimer.Enabled = false;
            StartDrag();
        }

        /// <summary>
        /// Drags the first selected item, which in single-select mode is the one just pressed. With
        /// nothing selected, no drag starts. The marker starts at the dragged item's Top and stays
        /// hidden until the cursor reaches another item.
        /// </summary>
        protected internal virtual void StartDrag()
        {
            if (SelectedIndex() == -1)
            {
                return;
            }
            fDragActive = true;
            // Removes the visible highlight for the drag. fHighlightedCtrl stays set until the
            // clearing message, so new highlighting remains suppressed.
            if (fHighlightedCtrl != null)
            {
                fHighlightedCtrl.Highlighted = false;
            }
            Forms.Screen.Cursor = crDragItem;
            fDragControlIndex = SelectedIndex();
            fDragShape.Top = Item(fDragControlIndex).SCTop;
        }

        /// <summary>
        /// Commits the move to the last item the cursor was over. If the cursor never left the
        /// dragged item, the target is -1 or equals the source, and nothing moves.
        /// </summary>
        protected internal virtual void EndDrag()
        {
            fDelayDragTimer.Enabled = false;
            if (fDragActive)
            {
                MoveControl(fNewControlIndex, fDragControlIndex, true);
                ResetDragProps();
            }
        }

        protected internal virtual void CancelDrag()
        {
            fDelayDragTimer.Enabled = false;
            if (fDragActive)
            {
                ResetDragProps();
            }
        }

        /// <summary>
        /// Returns a Top that places a control just before or just after the item at newIndex. For
        /// example, a target at Top 40 with Height 30 gives 39 when moving up and 70 when moving
        /// down.
        /// </summary>
        protected internal virtual /* Integer */ int NewTopPosition(/* Integer */ int newIndex, /* Integer */ int oldIndex)
        {
            /* Integer */ int result;
            ISelectControl ctrlRef = fItems[newIndex] as ISelectControl;
            if (newIndex <= oldIndex)
            {
                result = ctrlRef.SCTop - 1;
            }
            else
            {
                result = ctrlRef.SCTop + ctrlRef.SCHeight;
            }
            return result;
        }

        protected internal virtual void ResetDragProps()
        {
            fDragActive = false;
            Forms.Screen.Cursor = TCursor.crDefault;
            fDragShape.Visible = false;
            fDragControlIndex = -1;
            fNewControlIndex = -1;
        }

        /// <summary>
        /// Walks up the Parent chain and returns the nearest control, ctrl included, that
        /// implements ISelectControl. It returns null when ctrl is null or the chain ends without
        /// one.
        /// </summary>
        protected internal virtual ISelectControl FindSelectControlParent(TControl ctrl)
        {
            ISelectControl result = null;
            if (ctrl != null)
            {
                if (ctrl is ISelectControl)
                {
                    result = ctrl as ISelectControl;
                }
                else if (ctrl.HasParent())
                {
                    result = FindSelectControlParent(ctrl.Parent);
                }
            }
            return result;
        }

        /// <summary>
        /// Adopts child controls already in the scroll box that implement ISelectControl but are
        /// not in fItems, in Controls order. AddItem restacks each one below the current last item
        /// and selects it only if the list was empty.
        /// </summary>
        public virtual void AttachDesignTimeControls()
        {
            /* Integer */ int _for = 0;
            /* Integer */ int _foru = ControlCount - 1;
            if (_for <= _foru)
            {
                do
                {
                    if (get_Controls(_for) is ISelectControl)
                    {
                        ISelectControl selectCtrl = (ISelectControl)get_Controls(_for);
                        if (IndexOf(selectCtrl) == -1)
                        {
                            AddItem(selectCtrl);
                        }
                    }
                    checked { ++_for; }
                } while (_for != _foru + 1);
            }
        }

        public virtual void EnableHighlighting()
        {
            fHighlightingEnabled = true;
        }

        public virtual void DisableHighlighting()
        {
            fHighlightingEnabled = false;
        }

        /// <summary>
        /// Parents ctrl to this listbox and appends it below the last item. For example, a last
        /// item at Top 60 with Height 30 gives the new item Top 90. Only an item added to an empty
        /// list becomes selected.
        /// </summary>
        public virtual void AddItem(ISelectControl ctrl)
        {
            bool resetSelector = fItems.Count == 0;
            int newTop;
            if (resetSelector)
            {
                newTop = 0;
            }
            else
            {
                ISelectControl prevCtrl = Item(fItems.Count - 1);
                newTop = prevCtrl.SCTop + prevCtrl.SCHeight;
            }
            ctrl.SCParent = this;
            ctrl.SCTop = newTop;
            ctrl.SCAlign = TAlign.alTop;
            ctrl.SCAlignWithMargins = fAlignControlsWithMargins;
            ctrl.Selected = resetSelector;
            fItems.Add(ctrl);
        }

        /// <summary>
        /// Frees every item and empties the list. The highlight reference is dropped first.
        /// </summary>
        public virtual void Clear()
        {
            fHighlightedCtrl = null;
            /* Integer */ int _for = 0;
            /* Integer */ int _foru = fItems.Count - 1;
            if (_for <= _foru)
            {
                do
                {
                    TObjectHelper.Free(fItems[_for]);
                    checked { ++_for; }
                } while (_for != _foru + 1);
            }
            fItems.Clear();
        }

        /// <summary>
        /// Compares by reference, so only the same instance matches.
        /// </summary>
        public virtual /* Integer */ int IndexOf(ISelectControl ctrl)
        {
            /* Integer */ int result = -1;
            /* Integer */ int _for;
            /* Integer */ int _foru = fItems.Count - 1;
            if (_foru >= 0)
            {
                _for = 0;
                do
                {
                    if (object.ReferenceEquals(ctrl, fItems[_for] as ISelectControl))
                    {
                        result = _for;
                        break;
                    }
                    checked { ++_for; }
                } while (_for != _foru + 1);
            }
            return result;
        }

        public virtual ISelectControl Item(/* Integer */ int index)
        {
            ISelectControl result;
            if (index > -1 && index < fItems.Count)
            {
                result = fItems[index] as ISelectControl;
            }
            else
            {
                result = null;
            }
            return result;
        }

        public virtual /* Integer */ int ItemCount()
        {
            /* Integer */ int result = fItems.Count;
            return result;
        }

        public virtual void MoveItem(/* Integer */ int newIndex, /* Integer */ int oldIndex)
        {
            MoveControl(newIndex, oldIndex, false);
        }

        /// <summary>
        /// The freed control is removed from fItems, shifting later indexes down by one.
        /// </summary>
        public virtual void RemoveAt(/* Integer */ int index)
        {
            if (index > -1 && index < fItems.Count)
            {
                if (object.ReferenceEquals(fHighlightedCtrl, fItems[index] as ISelectControl))
                {
                    fHighlightedCtrl = null;
                }
                TObjectHelper.Free(fItems[index]);
                fItems.RemoveAt(index);
            }
        }

        /// <summary>
        /// Index of the first selected item, or -1. In multi-select mode, later selections are not
        /// reported.
        /// </summary>
        public virtual /* Integer */ int SelectedIndex()
        {
            /* Integer */ int result = -1;
            /* Integer */ int _for;
            /* Integer */ int _foru = fItems.Count - 1;
            if (_foru >= 0)
            {
                _for = 0;
                do
                {
                    if ((fItems[_for] as ISelectControl).Selected)
                    {
                        result = _for;
                        break;
                    }
                    checked { ++_for; }
                } while (_for != _foru + 1);
            }
            return result;
        }

        public virtual ISelectControl SelectedItem()
        {
            ISelectControl result = null;
            /* Integer */ int _for;
            /* Integer */ int _foru = fItems.Count - 1;
            if (_foru >= 0)
            {
                _for = 0;
                do
                {
                    if ((fItems[_for] as ISelectControl).Selected)
                    {
                        result = fItems[_for] as ISelectControl;
                        break;
                    }
                    checked { ++_for; }
                } while (_for != _foru + 1);
            }
            return result;
        }

        /// <summary>
        /// Default indexer exposed under the name Selected. Out-of-range reads give false, and
        /// out-of-range writes are ignored.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.CompilerServices.IndexerName("Selected")]
        public virtual bool this[/* Integer */ int index]
        {
            get
            {
                return GetSelected(index);
            }
            set
            {
                SetSelected(index, value);
            }
        }
        public virtual bool AlignControlsWithMargins
        {
            get
            {
                return fAlignControlsWithMargins;
            }
            set
            {
                SetControlsAlignMargins(value);
            }
        }

        public virtual bool stored_AlignControlsWithMargins()
        {
            bool result = true;
            return result;
        }

        public virtual bool DragItemsEnabled
        {
            get
            {
                return fDragItemsEnabled;
            }
            set
            {
                fDragItemsEnabled = value;
            }
        }

        public virtual bool stored_DragItemsEnabled()
        {
            bool result = true;
            return result;
        }

        /// <summary>
        /// Holds a single handler: adding replaces any previous one, and removing clears it only
        /// when the same handler is passed.
        /// </summary>
        public virtual event TNotifyEvent OnSelect
        {
            add
            {
                fOnSelect = value;
            }
            remove
            {
                if (fOnSelect == value)
                {
                    fOnSelect = null;
                }
            }
        }
        /// <summary>
        /// Single handler with the same replace-on-add rule, raised only after a drag move.
        /// </summary>
        public virtual event System.ComponentModel.ListChangedEventHandler OnListChanged
        {
            add
            {
                fOnListChanged = value;
            }
            remove
            {
                if (fOnListChanged == value)
                {
                    fOnListChanged = null;
                }
            }
        }
    }
}
