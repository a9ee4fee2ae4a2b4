/*
 * Connects a MementoManager to a NotifyObject whose Data holds the edited state. SaveState records
 * a memento built from that provider. ExecuteUndo and ExecuteRedo walk the history and write a
 * clone of the chosen state back into Data. CanUndo and CanRedo mirror the manager and are raised
 * again under the same names when the manager reports them.
 */
using System;

namespace GalreTia.Gateway.Client
{
    public class UndoRedoEngine<T> : Notifier where T : ICloneable, IEquatable<T>, new()
    {
        protected MementoManager<T> _mm;
        protected NotifyObject<T> _provider;

        public bool CanUndo
        {
            get { return _mm.CanUndo; }
        }

        public bool CanRedo
        {
            get { return _mm.CanRedo; }
        }

        public bool Executing { get; private set; }

        protected UndoRedoEngine()
        { }

        public UndoRedoEngine(NotifyObject<T> stateprovider) : this()
        {
            this._mm = new MementoManager<T>();
            // Only the two capability names are forwarded, and any other notification from the
            // manager is dropped.
            this._mm.PropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case "CanUndo":
                        this.OnPropertyChanged("CanUndo");
                        break;
                    case "CanRedo":
                        this.OnPropertyChanged("CanRedo");
                        break;
                    default:
                        break;
                }
            };
            this._provider = stateprovider;
        }

        public void ExecuteUndo(int level = 1)
        {
            // Executing is true only while the history is walked and Data is restored.
            this.Executing = true;

            IMemento<T> item = null;
            // Each pass moves one step. With level 2, the first pop makes the previous state
            // current and the second pop the one before it, and only the last result is applied.
            for (int i = 0; i < level; i++) { item = this._mm.PopUndo(); }
            // A clone is assigned so that later edits to Data do not reach the state held in the
            // memento.
            if (item != null) { this._provider.Data = (T)item.State.Clone(); }

            this.Executing = false;
        }

        public void ExecuteRedo(int level = 1)
        {
            this.Executing = true;

            IMemento<T> item = null;
            for (int i = 0; i < level; i++) { item = this._mm.PopRedo(); }
            if (item != null) { this._provider.Data = (T)item.State.Clone(); }

            this.Executing = false;
        }

        public void SaveState(string descriptionkey, object[] descriptionargs, bool tryreplace = false)
        {
            this._mm.AddMemento(new Memento<T>(this._provider, descriptionkey, descriptionargs), tryreplace);
        }

        public void Reset()
        {
            // Data is left as it is. Two SaveState calls are then needed before CanUndo turns
            // true.
            this._mm.ResetStacks();
        }
    }
}
