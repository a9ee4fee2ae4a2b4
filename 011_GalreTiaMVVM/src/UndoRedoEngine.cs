using System;
using System.ComponentModel;
using System.Linq;

namespace GalreTia.MVVM
{
    /// <summary>
    /// Underlying model of an undo redo framework consisting of a MementoManager and a state provider
    /// This is provided as an encapsulation class such that the UndoRedoProvider can decide to implement it with a shared stack or 
    /// have local stacks per view and/or per statetype
    /// </summary>
    /// <typeparam name="T">The type of data encapsulated in the memento manager</typeparam>
    /// <remarks>
    /// The manager is to store StateTr<T>'s the public properties are subscribed to I/O events of the data view models and commands
    /// which may require data restoration as to influences of undo/redo
    /// </remarks>
    public class UndoRedoEngine<T> : Notifier where T : ICloneable, IEquatable<T>, new()
    {
        protected MementoManager<T> _mm;
        protected NotifyObject<T> _provider;

        /// <summary>
        /// Indicates the UndoRedoEngine is performing an Undo or Redo action, this is in fact to indicate the disruption of the state from the UndoRedoModel.
        /// In case multiple undo/redo engine share the same "GlobalCommandExecutionLock" the use of this flag is necessary to negate executing
        /// other commands in the UndoRedoUseCaseModel which shall lead to redundancy undo/redo storage.
        /// We should not prevent storage of any commands but those which employ the identical GlobalCommandExecutionLock object which leads
        /// to the Undo/Redo execution flow. The remaining commands should all be commited asynchronously or by a top-down approach from the view level to the viewmodel storage
        /// </summary>
        public bool Executing { get; private set; }
        
        /// <summary>
        /// indicates if the undo stack / StateView is capable of undo-ing
        /// </summary>
        public bool CanUndo { get { return _mm.CanUndo; } }

        
        /// <summary>
        /// indicates if the undo stack / StateView is capable of redo-ing
        /// </summary>
        public bool CanRedo { get { return _mm.CanRedo; } }

        /// <summary>
        /// Protected default constructor to prevent instantiation without suppling a NotifyObject
        /// </summary>
        protected UndoRedoEngine()
        {
        }

        /// <summary>
        /// construct a new state view using the specified stateprovider to retrieve and restore states
        /// </summary>
        /// <param name="stateprovider">the source of states, this object must have a Data kind of property.</param>
        public UndoRedoEngine(NotifyObject < T> stateprovider)
        {
            _mm = new MementoManager<T>();
            // Re-raises only CanUndo and CanRedo, so bindings to this engine follow the manager.
            _mm.PropertyChanged += delegate (object s, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "CanUndo": OnPropertyChanged("CanUndo"); break;
                    case "CanRedo": OnPropertyChanged("CanRedo"); break;
                }
            };
            _provider = stateprovider;
        }

        /// <summary>
        /// undo-ing is achieved by restoring the state of the StateProvider to the previous state. The undo stack is track separately from the redo stack
        /// Note that subscriber points such as Controls and ViewModels may need to be explicitly refreshed to
        /// reflect the changes
        /// </summary>
        public void ExecuteUndo(int level = 1)
        {
            // Set while the provider's Data is restored, so handlers reacting to the resulting
            // notifications can avoid saving a new state.
            Executing = true;
            IMemento<T> state = null;
            // Each level pops once. Asking for more levels than exist makes the last pop return
            // null, so nothing is restored although the stacks have moved: with [A,B,C], level 3
            // leaves undo as [A]. A level of 0 or less does nothing.
            for (int i=0; i< level; i++)
            {
                state = _mm.PopUndo();
            }
            if (state != null)
            {
                // Restoring from a clone means later edits through the provider cannot alter the
                // stored memento.
                _provider.Data = (T)state.State.Clone();
            }
            Executing = false;
        }
        
        /// <summary>
        /// perform redo action on statedataview
        /// </summary>
        public void ExecuteRedo(int level = 1)
        {
            Executing = true;
            IMemento<T> state = null;
            for (int i=0; i<level; i++)
            {
                state = _mm.PopRedo();
            }
            if (state != null)
            {
                _provider.Data = (T)state.State.Clone();
            }
            Executing = false;
        }

        /// <summary>
        /// The first call stores the base state; undo becomes possible only after a second call.
        /// </summary>
        public void SaveState(String descriptionkey, object[] descriptionargs = null, bool tryreplace = false)
        {
            var mem = new Memento<T>(_provider, descriptionkey, descriptionargs);
            _mm.AddMemento(mem, tryreplace);
        }

        /// <summary>
        /// Clears the history while leaving the provider's data as it is.
        /// </summary>
        public void Reset()
        {
            _mm.ResetStacks();
        }
    }
}
