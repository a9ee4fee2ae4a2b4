/*
 * Keeps undo and redo histories of mementos, where the top of the undo stack is the current state
 * and the entry below it is what an undo returns. Undo moves the top onto the redo stack and redo
 * moves it back. Adding a memento clears redo. Each change calls NotifyAllPropertiesChanged.
 */
using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client
{
    public class MementoManager<T> : Notifier where T : ICloneable, IEquatable<T>, new()
    {
        protected Stack<IMemento<T>> _undoStack = new Stack<IMemento<T>>();
        protected Stack<IMemento<T>> _redoStack = new Stack<IMemento<T>>();

        internal void ResetStacks()
        {
            _undoStack.Clear();
            _redoStack.Clear();
        }

        public bool CanUndo
        {
            // Two entries are needed because the top is the current state, so a single entry
            // leaves nothing to go back to.
            get { return _undoStack.Count >= 2; }
        }

        public bool CanRedo
        {
            get { return _redoStack.Count > 0; }
        }

        public IMemento<T> PopUndo()
        {
            if (_undoStack.Count >= 2)
            {
                _redoStack.Push(_undoStack.Pop());
                this.NotifyAllPropertiesChanged<bool>();
                // The new top is peeked, not popped, because that entry becomes the current state
                // again.
                return _undoStack.Peek();
            }
            return null;
        }

        public IMemento<T> PopRedo()
        {
            if (_redoStack.Count > 0)
            {
                IMemento<T> item = _redoStack.Pop();
                _undoStack.Push(item);
                this.NotifyAllPropertiesChanged<bool>();
                return item;
            }
            return null;
        }

        public void AddMemento(IMemento<T> mem, bool tryreplace)
        {
            if (mem != null)
            {
                if (tryreplace && _undoStack.Count > 0 && _undoStack.Peek().DescriptionKey.Equals(mem.DescriptionKey))
                {
                    _undoStack.Pop();
                }
                // With tryreplace, a memento whose DescriptionKey matches the top replaces it, so
                // a run of edits under one key stays one entry. It is then skipped if its State
                // equals the entry now on top.
                if (!tryreplace || (tryreplace && _undoStack.Count == 0) || (tryreplace && !_undoStack.Peek().State.Equals(mem.State)))
                {
                    _undoStack.Push(mem);
                }
                // Redo is cleared even when the memento was skipped.
                _redoStack.Clear();
                this.NotifyAllPropertiesChanged<bool>();
            }
        }
    }
}
