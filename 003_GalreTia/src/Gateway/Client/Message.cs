/*
 * Client-side message model built from a remoting Message: a sender and receiver Address, a Header
 * title and a Body of Chapters, each holding typed Paragraphs behind the IParagraph interface. The
 * internal constructors walk the remoting object top-down, turning the Message into Addresses and
 * Chapters and each BodyElement's KeyValuePairs into paragraphs through Converters. Every settable
 * property calls OnPropertyChanged with its own name, so bound views see edits. Clone rebuilds the
 * tree with new Addresses and Chapters, and each paragraph's own Clone decides whether its content
 * is copied or shared.
 */
using GalreTia.Gateway.Contracts.Remoting;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Root of the tree; Body is created by the parameterless constructor and is never replaced, so
    /// callers add and remove chapters in place.
    /// </summary>
    public class Message : Notifier, System.ICloneable
    {
        #region Properties
        private Address _from;
        public Address From
        {
            get { return _from; }
            set { _from = value; this.OnPropertyChanged("From"); }
        }

        private Address _to;
        public Address To
        {
            get { return _to; }
            set { _to = value; this.OnPropertyChanged("To"); }
        }

        private Header _hdr;
        public Header Title
        {
            get { return _hdr; }
            set { _hdr = value; this.OnPropertyChanged("Title"); }
        }

        /// <summary>
        /// The private setter keeps one collection instance for the message's life; Clone fills the
        /// copy's own Body instead of sharing this one.
        /// </summary>
        public ObservableCollection<Chapter> Body
        {
            get;
            private set;
        }
        #endregion

        #region Constructor
        public Message() { this.Body = new ObservableCollection<Chapter>(); }

        /// <summary>
        /// Chaining to this() first makes Body exist before the loop adds to it; each remoting
        /// BodyElement becomes one Chapter, in the same order.
        /// </summary>
        internal Message(GalreTia.Gateway.Contracts.Remoting.Message msg) : this()
        {
            this.From = new Address(msg.From);
            this.To = new Address(msg.To);
            this.Title = Converters.Convert(msg.Header);
            foreach (GalreTia.Gateway.Contracts.Remoting.BodyElement el in msg.Body)
                this.Body.Add(new Chapter(el));
        }
        #endregion

        #region ICloneable
        public object Clone()
        {
            // Title is an enum, so assignment copies the value; From and To are cloned so that
            // edits to the copy's addresses don't reach this message.
            Message m = new Message() { From = this.From.Clone() as Address, To = this.To.Clone() as Address, Title = this.Title };
            foreach (Chapter ch in this.Body)
                m.Body.Add(ch.Clone() as Chapter);

            return m;
        }
        #endregion

        #region MemberClasses
        /// <summary>
        /// Identifies one end of a message by user name, client ID and host type; Clone copies all
        /// three into a new instance.
        /// </summary>
        public class Address : Notifier, System.ICloneable
        {
            private string _usr;
            public string UserName
            {
                get { return _usr; }
                set { _usr = value; this.OnPropertyChanged("UserName"); }
            }

            private System.Guid _id;
            public System.Guid ClientID
            {
                get { return _id; }
                set { _id = value; this.OnPropertyChanged("ClientID"); }
            }

            private HostType _ht;
            public HostType HostType
            {
                get { return _ht; }
                set { _ht = value; this.OnPropertyChanged("HostType"); }
            }

            public Address() { }

            internal Address(GalreTia.Gateway.Contracts.Remoting.Address a) : this()
            {
                this.UserName = a.UserName;
                this.ClientID = a.ClientID;
                // The remoting SoftwarePlatform value is mapped to the client HostType through
                // Converters.
                this.HostType = Converters.Convert(a.SoftwarePlatform);
            }

            public object Clone() { return new Address() { UserName = this.UserName, ClientID = this.ClientID, HostType = this.HostType }; }
        }

        public class Chapter : Notifier, System.ICloneable
        {
            private Category _cat;
            public Category Title
            {
                get { return _cat; }
                set { _cat = value; this.OnPropertyChanged("Title"); }
            }

            /// <summary>
            /// Holds Paragraph&lt;T&gt; instances of mixed T, seen only through IParagraph; order
            /// is kept as received or added.
            /// </summary>
            public ObservableCollection<IParagraph> Paragraphs
            {
                get;
                private set;
            }

            public Chapter() { this.Paragraphs = new ObservableCollection<IParagraph>(); }

            /// <summary>
            /// The element's Key becomes the Category title, and each KeyValuePair becomes one
            /// paragraph whose concrete type Converters chooses.
            /// </summary>
            internal Chapter(GalreTia.Gateway.Contracts.Remoting.BodyElement be) : this()
            {
                this.Title = Converters.Convert(be.Key);
                foreach (GalreTia.Gateway.Contracts.Remoting.KeyValuePair kvp in be.Content)
                    this.Paragraphs.Add(Converters.Convert(kvp));
            }

            /// <summary>
            /// Title is an enum copied by value; each paragraph clones itself, so content handling
            /// follows Paragraph&lt;T&gt;.Clone.
            /// </summary>
            public object Clone() 
            {
                Chapter ch = new Chapter() { Title = this.Title };
                foreach (IParagraph p in this.Paragraphs)
                    ch.Paragraphs.Add(p.Clone() as IParagraph);

                return ch;
            }

            #region MemberClasses

            /// <summary>
            /// Typed paragraph: Key identifies it, OtherKey carries a free-form name when Key is
            /// Other (SetModelInformation writes "1", "2", ...), and Content holds the value as T.
            /// </summary>
            public class Paragraph<T> : Notifier, IParagraph
            {
                #region Properties
                private ParagraphKey _key;
                public ParagraphKey Key
                {
                    get { return _key; }
                    set { _key = value; this.OnPropertyChanged("Key"); }
                }

                private string _otherkey;
                public string OtherKey
                {
                    get { return _otherkey; }
                    set { _otherkey = value; this.OnPropertyChanged("OtherKey"); }
                }

                private T _c;
                public T Content
                {
                    get { return _c; }
                    set { _c = value; this.OnPropertyChanged("Content"); }
                }

                /// <summary>
                /// Untyped access for code that only knows IParagraph; the setter casts to T, so
                /// assigning a value of another type, such as a string into a
                /// Paragraph&lt;System.Guid&gt;, throws InvalidCastException.
                /// </summary>
                object IParagraph.Value
                {
                    get { return this.Content; }
                    set { this.Content = (T)value; }
                }
                #endregion


                public object Clone()
                {
                    // Key is an enum and OtherKey a string, so both are assigned as they are; only
                    // Content needs the type checks below.
                    Paragraph<T> p = new Paragraph<T>() { Key = this.Key, OtherKey = this.OtherKey, };

                    // Three cases by T: content of an ICloneable type gets its own copy, a generic
                    // list type throws NotImplementedException, and anything else is assigned
                    // directly, which copies value types but shares reference instances.
                    if (TypeTools.ImplementsInterface(typeof(T), typeof(System.ICloneable)))
                        p.Content = (T)((object)this.Content as System.ICloneable).Clone();
                    else if (TypeTools.IsGenericList(typeof(T)))
                        throw new System.NotImplementedException("Can't handle generic lists for paragraph content");
                    else
                        p.Content = this.Content;        //well, copy value... because user shouldn't try to clone value types with ICloneable interface

                    return p;
                }
            }

            public enum Category 
            {
                ImportAction,
                ExportAction,
                ModelInformation,
                DatabaseChange,
                DatabaseIsChanging,
                DatabaseRestore,
                Other
            }

            /// <summary>
            /// Common view over Paragraph&lt;T&gt; of any T; Value returns the boxed Content, which
            /// is why MessageTools reads it with ToString or a cast.
            /// </summary>
            public interface IParagraph : System.ComponentModel.INotifyPropertyChanged, System.ICloneable
            {
                ParagraphKey Key { get; set; }
                string OtherKey { get; set; }
                object Value { get; set; }
            }

            public enum ParagraphKey
            {
                PackageID,
                UserID,
                TransferID,
                PluginID,
                AutoStart,
                MaterialID,
                SectionID,
                DatabaseStatus,
                Other,
                SourcePath
            }
            #endregion 
        }

        /// <summary>
        /// Used as Message.Title; MessageTools checks for NotifyDatabaseIsChanging and
        /// NotifyDatabaseStatusChanged, and CreateExchangeRequest sets ExchangeRequest.
        /// </summary>
        public enum Header
        {
            NotifyDatabaseChanged,
            NotifyDatabaseIsChanging,
            NotifyDatabaseStatusChanged,
            NotifyUserChanged,
            ExchangeRequest,
            ClientsChanged,
            ActiveDownloadsChanged,
            PendingDownloadsChanged,
            GatewaySettingsChanged,
            ConnectionStatusChanged
        }

        #endregion

    }
}
