/*
 * Declares COM interop interfaces for command, connection and construction objects, each bound to
 * a fixed interface GUID through ComImport. Because they are ComImport interfaces, member order
 * sets the vtable slot each call uses, so members must not be reordered, inserted or removed.
 * Enum-valued members are exchanged as uint marked TOleEnum, and variants are exchanged as object
 * marked OleVariant. Browsable(false) keeps the properties out of property browsers.
 */
namespace Borland.Vcl
{
    using Borland.Delphi;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface, so calls go through the vtable while the object also exposes IDispatch.
    /// </summary>
    [ComImport, Guid("00000508-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsDual), TUnitName("Borland.Vcl.ADOInt")]
    public interface Command15
    {
        [Browsable(false)]
        Properties Properties { get; }
        /// <summary>
        /// ActiveConnection is spelled out as separate get and set methods. The two setters occupy
        /// their own slots, one taking a typed _Connection and the other a variant.
        /// </summary>
        _Connection get_ActiveConnection();
        void set_ActiveConnection([In] _Connection ppvObject);
        void _set_ActiveConnection([OleVariant] object ppvObject);
        [Browsable(false)]
        string CommandText { get; [param: In] set; }
        [Browsable(false)]
        int CommandTimeout { get; set; }
        [Browsable(false)]
        WordBool Prepared { get; set; }
        /// <summary>
        /// RecordsAffected comes back as a variant through out, Parameters is passed by ref as a
        /// variant, and Options is a raw int.
        /// </summary>
        _Recordset Execute([OleVariant] out object RecordsAffected, [In, OleVariant] ref object Parameters, int Options);
        /// <summary>
        /// Type_ and Direction are unsigned enum codes rather than the managed enums, so callers
        /// must convert them.
        /// </summary>
        _Parameter CreateParameter([In] string Name, [TOleEnum] uint Type_, [TOleEnum] uint Direction, int Size, [OleVariant] object Value);
        [Browsable(false)]
        Parameters Parameters { get; }
        /// <summary>
        /// Exchanged as uint instead of TCommandType, so a conversion is needed on both read and
        /// write.
        /// </summary>
        [Browsable(false), TOleEnum]
        uint CommandType { [return: TOleEnum] get; [param: TOleEnum] set; }
        [Browsable(false)]
        string Name { get; [param: In] set; }
    }

    /// <summary>
    /// IUnknown-based rather than dual, so it has no IDispatch slots ahead of OLEDBCommand.
    /// </summary>
    [ComImport, Guid("00000517-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TUnitName("Borland.Vcl.ADOInt")]
    public interface ADOCommandConstruction
    {
        /// <summary>
        /// Marshalled as a bare IUnknown pointer in both directions, so the caller has to query for
        /// any specific interface.
        /// </summary>
        [Browsable(false)]
        object OLEDBCommand { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
    }

    [ComImport, Guid("00000283-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsDual), TUnitName("Borland.Vcl.ADOInt")]
    public interface ADORecordsetConstruction
    {
        /// <summary>
        /// Rowset and RowPosition are raw IUnknown pointers; Chapter is a plain int.
        /// </summary>
        [Browsable(false)]
        object Rowset { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
        [Browsable(false)]
        int Chapter { get; set; }
        [Browsable(false)]
        object RowPosition { [return: MarshalAs(UnmanagedType.IUnknown)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] set; }
    }

    /// <summary>
    /// Dual interface whose slot order follows the member order below.
    /// </summary>
    [ComImport, Guid("00000515-0000-0010-8000-00AA006D2EA4"), InterfaceType(ComInterfaceType.InterfaceIsDual), TUnitName("Borland.Vcl.ADOInt")]
    public interface Connection15
    {
        [Browsable(false)]
        Properties Properties { get; }
        [Browsable(false)]
        string ConnectionString { get; [param: In] set; }
        [Browsable(false)]
        int CommandTimeout { get; set; }
        [Browsable(false)]
        int ConnectionTimeout { get; set; }
        [Browsable(false)]
        string Version { get; }
        /// <summary>
        /// Close, Execute, the three transaction calls and Open must keep this sequence to match
        /// the vtable.
        /// </summary>
        void Close();
        /// <summary>
        /// Runs CommandText directly on the connection; the affected-row count comes back as an out
        /// variant.
        /// </summary>
        _Recordset Execute([In] string CommandText, [OleVariant] out object RecordsAffected, int Options);
        /// <summary>
        /// Returns an int, unlike CommitTrans and RollbackTrans, which return nothing.
        /// </summary>
        int BeginTrans();
        void CommitTrans();
        void RollbackTrans();
        /// <summary>
        /// Connection string, user and password are separate inputs here, matching the by-ref
        /// values in TWillConnectEvent.
        /// </summary>
        void Open([In] string ConnectionString, [In] string UserID, [In] string Password, int Options);
        [Browsable(false)]
        Errors Errors { get; }
        [Browsable(false)]
        string DefaultDatabase { get; [param: In] set; }
        [Browsable(false), TOleEnum]
        uint IsolationLevel { [return: TOleEnum] get; [param: TOleEnum] set; }
        [Browsable(false)]
        int Attributes { get; set; }
        [Browsable(false), TOleEnum]
        uint CursorLocation { [return: TOleEnum] get; [param: TOleEnum] set; }
        [Browsable(false), TOleEnum]
        uint Mode { [return: TOleEnum] get; [param: TOleEnum] set; }
        [Browsable(false)]
        string Provider { get; [param: In] set; }
        [Browsable(false)]
        int State { get; }
        /// <summary>
        /// Schema is an unsigned enum code; Restrictions and SchemaID are passed as variants.
        /// </summary>
        _Recordset OpenSchema([TOleEnum] uint Schema, [OleVariant] object Restrictions, [OleVariant] object SchemaID);
    }
}
