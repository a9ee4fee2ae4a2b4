using System;
using System.Collections.Generic;

namespace GalreTia.MVVM
{
    /// <summary>
    /// encapsulates a undo/redo stack of a certain state type
    /// state should override the IEquatable<State>.Equals() method accordingly to test if state equal. This will cause 
    /// - syncronization collissions not to get undo steps which are not up-to-date and therefore could overwrite valuable alterations.
    /// - no change to the state not getting stored on the undo stack due to an undo/redo action which restores a destination state which is equal to the current state. 
    /// when action in a state after an undo step fails the state which was restored by the undo step should not be appending to the original undo stack and instead implemented a union with
    /// the operation either a concat or no-concat which was instrumental in restoring this state
    /// </summary>
    /// <typeparam name="T">the state encapulated by this memento</typeparam>
    public class MementoManager<T> : Notifier where T : ICloneable, IEquatable<T>, new()

    {
        /// <summary>
        /// reset the undo/redo history stack of the MementoManager
        /// </summary>
        internal void ResetStacks()
        {
            // Clears both stacks, so the next saved memento becomes the new base.
            _undoStack.Clear();
            _redoStack.Clear();
        }

        /// <summary>
        /// indicates whether an undostep is available
        /// </summary>
        public bool CanUndo { get { return _undoStack.Count >= 2; } }

        /// <summary>
        /// Indicates whether a redostep is available
        /// </summary>
        public bool CanRedo { get { return _redoStack.Count > 0; } }

        /// <summary>
        /// the stack containing undo states
        /// </summary>
        protected Stack<IMemento<T>> _undoStack = new Stack<IMemento<T>>();

        /// <summary>
        /// the stack containing redo states
        /// </summary>
        protected Stack<IMemento<T>> _redoStack = new Stack<IMemento<T>>();


        /// <summary>
        /// pop a Undo / Redo state
        /// </summary>
        /// <returns>restored state</returns>
        public IMemento<T> PopUndo()
        {
            // The top of the undo stack is the current state, so undo needs two entries. For
            // [A,B,C] with C on top, undo leaves [A,B], redo holds [C], and B is returned.
            if (_undoStack.Count >= 2)
            {
                _redoStack.Push(_undoStack.Pop());
                this.NotifyAllPropertiesChanged<bool>();
                return _undoStack.Peek();
            }
            return null;
        }

        /// <summary>
        /// pop a redo state
        /// </summary>
        /// <returns>restored state</returns>
        public IMemento<T> PopRedo()
        {
            if (_redoStack.Count > 0)
            {
                // The redone state goes back on top as the current one. Continuing the example,
                // redo returns C and leaves undo as [A,B,C].
                IMemento<T> cm = _redoStack.Pop();
                _undoStack.Push(cm);
                this.NotifyAllPropertiesChanged<bool>();
                return cm;
            }

            return null;
        }

        /// <summary>
        /// add a memento
        /// </summary>
        /// <param name="mem">Memento</param>
        public void AddMemento(IMemento<T> mem, bool tryreplace)
        {
            if (mem != null)
            {
                // With tryreplace, a top entry with an equal description is dropped, so repeated
                // edits of one kind collapse into one step.
                if (tryreplace && _undoStack.Count > 0 && _undoStack.Peek().DescriptionKey.Equals(mem.DescriptionKey))
                {
                    _undoStack.Pop();
                }
                // The memento is pushed unless tryreplace is set and its state equals the new top;
                // in that case the step disappears entirely.
                if (!tryreplace || tryreplace && (_undoStack.Count == 0 || ((tryreplace) && !_undoStack.Peek().State.Equals(mem.State))))
                {
                    _undoStack.Push(mem);
                }
                // Any add clears redo, even when nothing was pushed. Null mementos are ignored.
                _redoStack.Clear();
                this.NotifyAllPropertiesChanged<bool>();
            }
        }
    }
}
