/*
 * Exposes the dataset's event handlers through paired get_ and set_ methods, each marked
 * Synchronized so that reading or writing a handler takes the instance's monitor lock. The
 * inherited TDataSet events (open, close, insert, edit, post, cancel, delete, scroll, refresh,
 * calc, error, filter and new-record callbacks) are read and written directly on the base members.
 * The recordset notification handlers and the recordset-create handler live in F-prefixed fields
 * declared with the rest of the class. For those handlers a C# event wrapper routes add through
 * the matching setter, so the stored handler is the one the sink methods later call.
 */
namespace Borland {
    using Borland.Vcl;
    
    using System.Runtime.CompilerServices;
    
    
    public partial class TCustomADODataSet : Borland.Vcl.TDataSet, Vcl.RecordsetEventsVt {
        
        /// <summary>
        /// MethodImplOptions.Synchronized makes the call hold the lock of this instance for its
        /// whole duration, so these accessors serialize against each other and against any other
        /// synchronized instance method of the same object; the delegate that is returned is not
        /// itself locked once the call has returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeOpen() {
            return this.BeforeOpen;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeOpen(TDataSetNotifyEvent Value) {
            // Plain assignment replaces whatever handler was stored before, and passing null
            // clears it; nothing here combines several handlers into one.
            BeforeOpen = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterOpen() {
            return this.AfterOpen;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterOpen(TDataSetNotifyEvent Value) {
            AfterOpen = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeClose() {
            return this.BeforeClose;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeClose(TDataSetNotifyEvent Value) {
            BeforeClose = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterClose() {
            return this.AfterClose;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterClose(TDataSetNotifyEvent Value) {
            AfterClose = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeInsert() {
            return this.BeforeInsert;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeInsert(TDataSetNotifyEvent Value) {
            BeforeInsert = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterInsert() {
            return this.AfterInsert;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterInsert(TDataSetNotifyEvent Value) {
            AfterInsert = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeEdit() {
            return this.BeforeEdit;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeEdit(TDataSetNotifyEvent Value) {
            BeforeEdit = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterEdit() {
            return this.AfterEdit;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterEdit(TDataSetNotifyEvent Value) {
            AfterEdit = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforePost() {
            return this.BeforePost;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforePost(TDataSetNotifyEvent Value) {
            BeforePost = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterPost() {
            return this.AfterPost;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterPost(TDataSetNotifyEvent Value) {
            AfterPost = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeCancel() {
            return this.BeforeCancel;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeCancel(TDataSetNotifyEvent Value) {
            BeforeCancel = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterCancel() {
            return this.AfterCancel;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterCancel(TDataSetNotifyEvent Value) {
            AfterCancel = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeDelete() {
            return this.BeforeDelete;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeDelete(TDataSetNotifyEvent Value) {
            BeforeDelete = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterDelete() {
            return this.AfterDelete;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterDelete(TDataSetNotifyEvent Value) {
            AfterDelete = Value;
        }
        
        /// <summary>
        /// SetRecNo, FindRecord, Locate and Seek call DoBeforeScroll before they move the recordset
        /// and call DoAfterScroll only when the move took place or the search succeeded, so an
        /// after-scroll handler does not follow a failed search.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeScroll() {
            return this.BeforeScroll;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeScroll(TDataSetNotifyEvent Value) {
            BeforeScroll = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterScroll() {
            return this.AfterScroll;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterScroll(TDataSetNotifyEvent Value) {
            AfterScroll = Value;
        }
        
        /// <summary>
        /// The dataset refreshes in one of two ways, chosen by InternalRefresh: it resyncs the
        /// recordset when the recordset supports that option, and otherwise it requeries. The
        /// refresh handlers stored here are the same in both cases.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_BeforeRefresh() {
            return this.BeforeRefresh;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeRefresh(TDataSetNotifyEvent Value) {
            BeforeRefresh = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_AfterRefresh() {
            return this.AfterRefresh;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterRefresh(TDataSetNotifyEvent Value) {
            AfterRefresh = Value;
        }
        
        /// <summary>
        /// OnCalcFields uses the same notify signature as the before and after events.
        /// InternalGetRecord calls GetCalcFields for each record it fetches successfully, and
        /// Lookup runs CalculateFields on its temporary buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_OnCalcFields() {
            return this.OnCalcFields;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCalcFields(TDataSetNotifyEvent Value) {
            OnCalcFields = Value;
        }

        /// <summary>
        /// The delete, edit and post error handlers share the TDataSetErrorEvent type, which
        /// differs from the notify type that the handlers above use.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnDeleteError() {
            return this.OnDeleteError;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDeleteError(TDataSetErrorEvent Value) {
            OnDeleteError = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnEditError() {
            return this.OnEditError;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEditError(TDataSetErrorEvent Value) {
            OnEditError = Value;
        }

        /// <summary>
        /// GetRecord reads this handler through the getter and checks it for null before entering
        /// its filter loop. While Filtered is true, the handler is called once for each fetched
        /// record with an Accept flag passed by reference, and records are skipped until one is
        /// accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFilterRecordEvent get_OnFilterRecord() {
            return this.OnFilterRecord;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFilterRecord(TFilterRecordEvent Value) {
            OnFilterRecord = Value;
        }
        
        /// <summary>
        /// DoOnNewRecord in this class writes the new record's status, clears the list of modified
        /// fields and copies master values before it calls base.DoOnNewRecord.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetNotifyEvent get_OnNewRecord() {
            return this.OnNewRecord;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnNewRecord(TDataSetNotifyEvent Value) {
            OnNewRecord = Value;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataSetErrorEvent get_OnPostError() {
            return this.OnPostError;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPostError(TDataSetErrorEvent Value) {
            OnPostError = Value;
        }
        
        /// <summary>
        /// From here on the handlers are kept in the class's own F-prefixed fields and not in base
        /// members. The sink methods, such as WillChangeField, read them through these getters, so
        /// reading a handler takes the same lock that setting one does.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TWillChangeFieldEvent get_OnWillChangeField() {
            return this.FOnWillChangeField;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillChangeField(TWillChangeFieldEvent Value) {
            this.FOnWillChangeField = Value;
        }
  
        /// <summary>
        /// The add accessor stores the new handler through the setter, so the event holds one
        /// handler at a time: a second add replaces the first and does not combine with it.
        /// </summary>
        public event TWillChangeFieldEvent OnWillChangeField {
            // The add accessor is synchronized and the setter it calls is synchronized as well, so
            // the call takes the instance lock twice. Monitor locks are reentrant, so the inner
            // call nests inside the outer one and does not block.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnWillChangeField(value);
            }
            remove {
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFieldChangeCompleteEvent get_OnFieldChangeComplete() {
            return this.FOnFieldChangeComplete;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFieldChangeComplete(TFieldChangeCompleteEvent Value) {
            this.FOnFieldChangeComplete = Value;
        }
        
        public event TFieldChangeCompleteEvent OnFieldChangeComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnFieldChangeComplete(value);
            }
            remove {
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TWillChangeRecordEvent get_OnWillChangeRecord() {
            return this.FOnWillChangeRecord;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillChangeRecord(TWillChangeRecordEvent Value) {
            this.FOnWillChangeRecord = Value;
        }

        public event TWillChangeRecordEvent OnWillChangeRecord {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnWillChangeRecord(value);
            }
            remove {
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordChangeCompleteEvent get_OnRecordChangeComplete() {
            return this.FOnRecordChangeComplete;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRecordChangeComplete(TRecordChangeCompleteEvent Value) {
            this.FOnRecordChangeComplete = Value;
        }
        
        public event TRecordChangeCompleteEvent OnRecordChangeComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnRecordChangeComplete(value);
            }
            remove {
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetReasonEvent get_OnWillChangeRecordset() {
            return this.FOnWillChangeRecordset;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillChangeRecordset(TRecordsetReasonEvent Value) {
            this.FOnWillChangeRecordset = Value;
        }

        public event TRecordsetReasonEvent OnWillChangeRecordset {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnWillChangeRecordset(value);
            }
            remove {
            }
        }
        
        /// <summary>
        /// OnRecordsetChangeComplete shares the TRecordsetErrorEvent type with OnMoveComplete,
        /// while OnWillChangeRecordset and OnWillMove share TRecordsetReasonEvent; the sinks
        /// convert the recordset's reason code into the TEventReason argument for these handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetErrorEvent get_OnRecordsetChangeComplete() {
            return this.FOnRecordsetChangeComplete;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRecordsetChangeComplete(TRecordsetErrorEvent Value) {
            this.FOnRecordsetChangeComplete = Value;
        }

        public event TRecordsetErrorEvent OnRecordsetChangeComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnRecordsetChangeComplete(value);
            }
            remove {
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetReasonEvent get_OnWillMove() {
            return this.FOnWillMove;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnWillMove(TRecordsetReasonEvent Value) {
            this.FOnWillMove = Value;
        }

        public event TRecordsetReasonEvent OnWillMove {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnWillMove(value);
            }
            remove {
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetErrorEvent get_OnMoveComplete() {
            return this.FOnMoveComplete;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMoveComplete(TRecordsetErrorEvent Value) {
            this.FOnMoveComplete = Value;
        }

        public event TRecordsetErrorEvent OnMoveComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnMoveComplete(value);
            }
            remove {
            }
        }
        
        /// <summary>
        /// The end-of-recordset handler gets the recordset's fMoreData flag by reference from the
        /// EndOfRecordset sink, so a value it writes there is passed back to the recordset together
        /// with the status.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndOfRecordsetEvent get_OnEndOfRecordset() {
            return this.FOnEndOfRecordset;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndOfRecordset(TEndOfRecordsetEvent Value) {
            this.FOnEndOfRecordset = Value;
        }

        public event TEndOfRecordsetEvent OnEndOfRecordset {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnEndOfRecordset(value);
            }
            remove {
            }
        }
        
        /// <summary>
        /// The fetch-complete handler also affects FetchProgress. When no progress handler is set
        /// but this one is, FetchProgress leaves adStatus exactly as the recordset passed it
        /// instead of writing the fixed value 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetEvent get_OnFetchComplete() {
            return this.FOnFetchComplete;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFetchComplete(TRecordsetEvent Value) {
            this.FOnFetchComplete = Value;
        }

        public event TRecordsetEvent OnFetchComplete {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnFetchComplete(value);
            }
            remove {
            }
        }
        
        /// <summary>
        /// When a progress handler is set, it receives the Progress and MaxProgress counts and a
        /// status that it may change; FetchProgress translates that status back before returning it
        /// to the recordset.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFetchProgressEvent get_OnFetchProgress() {
            return this.FOnFetchProgress;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFetchProgress(TFetchProgressEvent Value) {
            this.FOnFetchProgress = Value;
        }

        public event TFetchProgressEvent OnFetchProgress {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnFetchProgress(value);
            }
            remove {
            }
        }
        
        /// <summary>
        /// Of the handlers kept in F-prefixed fields, the recordset-create handler is the only one
        /// that the notification sink does not call. CreateRecordset calls it once with the new
        /// recordset object before OpenCursor opens that recordset. EnableEvents does not check it
        /// when deciding whether to subscribe to notifications.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRecordsetCreate get_OnRecordsetCreate() {
            return this.FOnRecordsetCreate;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRecordsetCreate(TRecordsetCreate Value) {
            this.FOnRecordsetCreate = Value;
        }
        
        public event TRecordsetCreate OnRecordsetCreate {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add  {
                set_OnRecordsetCreate(value);
            }
            remove {
            }
        }
    }
}
