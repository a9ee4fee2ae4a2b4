using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Borland.Delphi;
using Borland.Vcl;
using Model = GalreTia.Gateway.Client.Delphi.Model;

namespace FenbeBex
{
    /// <summary>A notice of the library about the Gateway (connection, database loading, a received model).</summary>
    [TUnitName("FenbeBex.NotificationItem")]
    public interface INotificationItem
    {
        string Title { get; }
        ENotificationLevel Level { get; }
        ENotificationInfo Info { get; }
        void Close();
    }

    /// <summary>
    /// A notice as the notification drawer shows it: title, time, summary and description lines,
    /// its actions; Close raises "Closed" so the drawer and the model drop it.
    /// </summary>
    [TUnitName("FenbeBex.NotificationItem")]
    public partial class TNotificationItem : INotificationItem
    {
        internal PropertyChangedEventHandler FHandlers;
        bool FIsRemovable = true;

        public TNotificationItem(string title, ENotificationLevel level, ENotificationInfo info, params string[] summary)
        {
            Title = title;
            Level = level;
            Info = info;
            Timestamp = DateTime.Now;
            foreach (string line in summary) Summary.Add(line);
        }

        public string Title { get; }
        public ENotificationLevel Level { get; }
        public ENotificationInfo Info { get; }
        public DateTime Timestamp { get; }
        public TStrings Summary { get; } = new TStringList();
        public TStrings Description { get; } = new TStringList();
        public TAction DescriptionAction { get; set; }
        public ArrayList Actions { get; } = new ArrayList();
        public bool IsRemovable { get => FIsRemovable; set { FIsRemovable = value; Changed("IsRemovable"); } }

        public void AddPropertyChangedHandler(PropertyChangedEventHandler handler) => FHandlers += handler;
        public void RemovePropertyChangedHandler(PropertyChangedEventHandler handler) => FHandlers -= handler;

        public void Close() => Changed("Closed");

        protected internal void Changed(string propertyName) => FHandlers?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>A notice about the connection to the Gateway.</summary>
    [TUnitName("FenbeBex.NotificationItem")]
    public partial class TGeneralNotificationItem : TNotificationItem
    {
        public TGeneralNotificationItem(string title, ENotificationLevel level, ENotificationInfo info, params string[] summary) : base(title, level, info, summary) { }
    }

    /// <summary>A notice about one database of the library (loaded or updated).</summary>
    [TUnitName("FenbeBex.NotificationItem")]
    public partial class TDatabaseNotificationItem : TNotificationItem
    {
        public readonly string Database;
        public TDatabaseNotificationItem(string database, ENotificationInfo info) : base(database, ENotificationLevel.ntInformation, info, database) { Database = database; }
    }

    /// <summary>A notice that a model was received through the Gateway.</summary>
    [TUnitName("FenbeBex.NotificationItem")]
    public partial class TModelReceivedNotificationItem : TNotificationItem
    {
        public TModelReceivedNotificationItem(string title) : base(title, ENotificationLevel.ntInformation, ENotificationInfo.niModelReceived) { }
    }

    /// <summary>
    /// The library's notices about its Gateway model: connection lost and restored, databases
    /// loaded and updated. The model's notices arrive on the Gateway's thread and are handled on
    /// the UI thread through a capture form. Level is the most serious level of the open notices,
    /// LastInfo the kind of the latest one and MaxInfo the kind of the most serious one.
    /// </summary>
    [TUnitName("FenbeBex.NotificationModel")]
    public partial class TNotificationModel : IDisposable
    {
        internal readonly Model FModel;
        internal readonly MessageCaptureForm.TMessageCaptureForm FMessageForm;
        internal PropertyChangedEventHandler FHandlers;
        public readonly ArrayList Items = new ArrayList();
        public ENotificationInfo LastInfo = ENotificationInfo.niNone;

        static readonly string[] Databases = { "Materials", "ParametricSections", "CustomSections", "VariableSections" };

        public TNotificationModel(Model model)
        {
            FModel = model;
            FMessageForm = new MessageCaptureForm.TMessageCaptureForm(Borland.Vcl.Units.Forms.Application);
            FMessageForm.PropertyChanged = ModelPropertyChanged;
            if (model != null)
                model.PropertyChanged += FMessageForm.PropertyChangedHandler;
        }

        public ENotificationLevel Level
        {
            get
            {
                var levels = Items.Cast<TNotificationItem>().Select(i => i.Level).Where(l => l != ENotificationLevel.ntNone).ToList();
                return levels.Count == 0 ? ENotificationLevel.ntNone : levels.Max();
            }
        }

        public ENotificationInfo MaxInfo
        {
            get
            {
                var item = Items.Cast<TNotificationItem>().Where(i => i.Level == Level).LastOrDefault();
                return item == null ? ENotificationInfo.niNone : item.Info;
            }
        }

        public void AddPropertyChangedHandler(PropertyChangedEventHandler handler) => FHandlers += handler;

        public void Add(TNotificationItem item)
        {
            ENotificationLevel level = Level;
            Items.Add(item);
            item.AddPropertyChangedHandler(ItemPropertyChanged);
            LastInfo = item.Info;
            Changed("Items");
            if (Level != level)
                Changed("Level");
        }

        internal void ItemPropertyChanged(object Sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Closed" && Items.Contains(Sender))
            {
                ENotificationLevel level = Level;
                Items.Remove(Sender);
                Changed("Items");
                if (Level != level)
                    Changed("Level");
            }
        }

        /// <summary>A notice of the Gateway model, on the UI thread.</summary>
        internal void ModelPropertyChanged(object Sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsOnline")
            {
                if (FModel.IsOnline)
                    Add(new TGeneralNotificationItem("Gateway", ENotificationLevel.ntConfirmation, ENotificationInfo.niConnectionRestored, "Connection restored"));
                else
                    Add(new TGeneralNotificationItem("Gateway", ENotificationLevel.ntError, ENotificationInfo.niConnectionLost, "Connection lost"));
            }
            foreach (string database in Databases)
            {
                if (e.PropertyName == database + "Loaded")
                    Add(new TDatabaseNotificationItem(database, ENotificationInfo.niCompleted));
                else if (e.PropertyName == database + "Updated")
                    Add(new TDatabaseNotificationItem(database, ENotificationInfo.niUpdate));
            }
        }

        /// <summary>Shows the open notices in a notification panel.</summary>
        public void Show()
        {
            TForm form = new TForm(Borland.Vcl.Units.Forms.Application, 0);
            GUI.TNotificationFrame frame = new GUI.TNotificationFrame(form);
            frame.Parent = form;
            frame.Load(Items);
            form.Show();
        }

        protected internal void Changed(string propertyName) => FHandlers?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public void Free() => Dispose();

        public void Dispose()
        {
            if (FModel != null)
                FModel.PropertyChanged -= FMessageForm.PropertyChangedHandler;
            FMessageForm.Free();
        }
    }
}

namespace FenbeBex.GUI
{
    /// <summary>The notices a notification frame shows.</summary>
    [TUnitName("FenbeBex.GUI.NotificationPanel")]
    public partial class TNotificationItemList : ArrayList { }

    /// <summary>A frame with one notification drawer per notice.</summary>
    [TUnitName("FenbeBex.GUI.NotificationPanel")]
    public partial class TNotificationFrame : TFrame
    {
        public readonly TNotificationItemList Notices = new TNotificationItemList();

        public TNotificationFrame(System.ComponentModel.Component AOwner) : base(AOwner) { }

        public void Load(ArrayList items)
        {
            foreach (TNotificationItem item in items)
            {
                TGeneralNotificationDrawer drawer = new TGeneralNotificationDrawer(this);
                drawer.Parent = this;
                drawer.Align = TAlign.alTop;
                drawer.Load(item);
                Notices.Add(item);
            }
        }
    }

    /// <summary>The drawer of the general notices, by the name of its unit's type list.</summary>
    [TUnitName("FenbeBex.GUI.NotificationDrawer")]
    public partial class TGeneralNotification : TGeneralNotificationDrawer
    {
        public TGeneralNotification(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
}
