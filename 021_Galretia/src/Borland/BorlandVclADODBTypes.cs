/*
 * Declares the handler signatures for connection and dataset events. Each one receives the sending
 * TADOConnection or TCustomADODataSet. All but TRecordsetCreate take TEventStatus by ref, so a
 * handler can write a status back to whoever raised the event. The Will… variants also take the
 * pending operation's inputs by ref.
 */
namespace Borland
{
    using Borland.Delphi;
    using Borland.Vcl;
    using System;

    /// <summary>
    /// TransactionLevel arrives by value; only EventStatus can be written back.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public delegate void TBeginTransCompleteEvent(TADOConnection Connection, int TransactionLevel, Error Error, ref TEventStatus EventStatus);

    [TUnitName("Borland.VclADODB")]
    public delegate void TConnectErrorEvent(TADOConnection Connection, Error Error, ref TEventStatus EventStatus);

    [TUnitName("Borland.VclADODB")]
    public delegate void TDisconnectEvent(TADOConnection Connection, ref TEventStatus EventStatus);

    /// <summary>
    /// MoreData is by ref, so a handler can report through it whether more records are available.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public delegate void TEndOfRecordsetEvent(TCustomADODataSet DataSet, ref WordBool MoreData, ref TEventStatus EventStatus);

    [TUnitName("Borland.VclADODB")]
    public delegate void TExecuteCompleteEvent(TADOConnection Connection, int RecordsAffected, Error Error, ref TEventStatus EventStatus, _Command Command, _Recordset Recordset);

    /// <summary>
    /// Progress and MaxProgress are plain ints, so a handler can work out the fraction as Progress
    /// / MaxProgress.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public delegate void TFetchProgressEvent(TCustomADODataSet DataSet, int Progress, int MaxProgress, ref TEventStatus EventStatus);

    /// <summary>
    /// Fields is typed object and marked OleVariant, so it is carried as a variant and FieldCount
    /// is passed alongside it.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public delegate void TFieldChangeCompleteEvent(TCustomADODataSet DataSet, int FieldCount, [OleVariant] object Fields, Error Error, ref TEventStatus EventStatus);

    [TUnitName("Borland.VclADODB")]
    public delegate void TInfoMessageEvent(TADOConnection Connection, Error Error, ref TEventStatus EventStatus);

    [TUnitName("Borland.VclADODB")]
    public delegate void TRecordChangeCompleteEvent(TCustomADODataSet DataSet, TEventReason Reason, int RecordCount, Error Error, ref TEventStatus EventStatus);

    /// <summary>
    /// The only delegate here without a status parameter. It just hands the new _Recordset to the
    /// handler.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public delegate void TRecordsetCreate(TCustomADODataSet DataSet, _Recordset Recordset);

    [TUnitName("Borland.VclADODB")]
    public delegate void TRecordsetErrorEvent(TCustomADODataSet DataSet, TEventReason Reason, Error Error, ref TEventStatus EventStatus);

    [TUnitName("Borland.VclADODB")]
    public delegate void TRecordsetEvent(TCustomADODataSet DataSet, Error Error, ref TEventStatus EventStatus);

    [TUnitName("Borland.VclADODB")]
    public delegate void TRecordsetReasonEvent(TCustomADODataSet DataSet, TEventReason Reason, ref TEventStatus EventStatus);

    [TUnitName("Borland.VclADODB")]
    public delegate void TWillChangeFieldEvent(TCustomADODataSet DataSet, int FieldCount, [OleVariant] object Fields, ref TEventStatus EventStatus);

    [TUnitName("Borland.VclADODB")]
    public delegate void TWillChangeRecordEvent(TCustomADODataSet DataSet, TEventReason Reason, int RecordCount, ref TEventStatus EventStatus);

    /// <summary>
    /// Connection string, user, password and options are all by ref. A handler can replace any of
    /// them before the connection attempt sees them.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public delegate void TWillConnectEvent(TADOConnection Connection, ref string ConnectionString, ref string UserID, ref string Password, ref TConnectOption ConnectOptions, ref TEventStatus EventStatus);

    /// <summary>
    /// Command text, cursor type, lock type, command type and execute options can each be rewritten
    /// by the handler. Command and Recordset are passed by value.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public delegate void TWillExecuteEvent(TADOConnection Connection, ref string CommandText, ref TCursorType CursorType, ref TADOLockType LockType, ref TCommandType CommandType, ref TExecuteOptions ExecuteOptions, ref TEventStatus EventStatus, _Command Command, _Recordset Recordset);
}
