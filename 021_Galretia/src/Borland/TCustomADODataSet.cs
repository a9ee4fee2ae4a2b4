/*
 * Presents an ADO recordset as a TDataSet. OpenCursor prepares a source (InitCommand), creates and
 * opens the recordset (CreateRecordset), and InternalOpen sizes each record buffer as a packed
 * TRecordHeader plus one OLE variant slot per field. Navigation moves the recordset, and
 * InternalGetRecord fills the header. GetFieldData fetches a value into its slot on first access;
 * SetFieldData writes converted values into the slots and lists the field in FModifiedFields, so
 * that InternalPost sends only those fields to the recordset. Filters, sorts, indexes and
 * master-detail links map onto recordset properties, and the sink methods pass recordset
 * notifications on to the stored handlers.
 */
namespace Borland {
    using Borland.Delphi;
    using Borland.Units;
    using Borland.Vcl;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Borland.Delphi.TUnitNameAttribute("Borland.VclADODB")]
    public partial class TCustomADODataSet : Borland.Vcl.TDataSet, Borland.Vcl.RecordsetEventsVt {
        
        /// <summary>
        /// The recordset that every navigation step and field access goes through, exposed as
        /// Recordset. OpenCursor's creation path and its NextRecordset loop, SetRecordset and Clone
        /// assign it, and InternalClose sets it back to null. While it is null, OpenCursor builds a
        /// new recordset instead of reusing one.
        /// </summary>
        internal Borland.Vcl._Recordset FRecordsetObject;
        
        /// <summary>
        /// A clone of the recordset that FindRecord uses when the dataset is not Filtered. It keeps
        /// its own position between calls. A restarting search and DestroyLookupCursor discard it,
        /// and the next search creates it again.
        /// </summary>
        internal Borland.Vcl._Recordset FFindCursor;
        
        /// <summary>
        /// A clone that LocateRecord uses, so that Locate and Lookup can search without moving the
        /// main recordset unless they are asked to. It is created on first use and dropped by
        /// DestroyLookupCursor, which runs after filter changes, requeries and close.
        /// </summary>
        internal Borland.Vcl._Recordset FLookupCursor;
        
        /// <summary>
        /// A clone that InternalEdit takes when the recordset's lock type is 2, holding an edit
        /// pending on the current record. ReleaseLock cancels that edit and drops the clone after a
        /// post or a cancel.
        /// </summary>
        internal Borland.Vcl._Recordset FLockCursor;
        
        /// <summary>
        /// FRowset, FAccessor and FRowsetFind are OLE DB interfaces that InitOleDBAccess(true)
        /// obtains from the recordset and that InitOleDBAccess(false) sets back to null.
        /// </summary>
        internal Borland.Vcl.IRowset FRowset;
        
        internal Borland.Vcl.IAccessor FAccessor;
        
        internal Borland.Vcl.IRowsetFind FRowsetFind;
        
        /// <summary>
        /// The accessor handle created by GetAccessor; zero means that none exists, and
        /// InitOleDBAccess checks for zero before releasing it.
        /// </summary>
        internal uint FHAccessor;
        
        /// <summary>
        /// The byte length of one row in the binding layout that GetAccessor builds, taken from the
        /// running offset after the last column binding.
        /// </summary>
        internal int FOleRecBufSize;
        
        /// <summary>
        /// The cookie that Advise returns in EnableEvents. InternalClose calls Unadvise only while
        /// this is positive and the recordset is still open, then resets it to zero.
        /// </summary>
        internal int FEventsID;
        
        /// <summary>
        /// The buffer that GetActiveRecBuf returns while the dataset is in the dsFilter temporary
        /// state. GetRecord points it at the record being filtered, and LocateRecord points it at
        /// its temporary buffer.
        /// </summary>
        internal System.IntPtr FFilterBuffer;
        
        /// <summary>
        /// The size in bytes of every record buffer: the packed header plus one TOleVarData slot
        /// per field. InternalOpen computes it, and AllocRecordBuffer and GetRecordSize use it.
        /// </summary>
        internal int FRecBufSize;
        
        /// <summary>
        /// The cache size kept while no recordset exists. CreateRecordset copies it onto a new
        /// recordset, and GetCacheSize refreshes it from the live recordset. The constructor starts
        /// it at 1.
        /// </summary>
        internal int FCacheSize;
        
        /// <summary>
        /// The filter text that SetDetailFilter last applied for the master link. Comparing against
        /// it lets an unchanged master value skip reapplying the filter; InternalClose clears it.
        /// </summary>
        internal string FDetailFilter;
        
        /// <summary>
        /// A semicolon-separated list of sort fields. On open, PrepareCursor turns it into a
        /// recordset sort, and SetIndexName clears it.
        /// </summary>
        internal string FIndexFieldNames;
        
        /// <summary>
        /// Copied onto a new recordset in CreateRecordset and refreshed from the live recordset by
        /// GetMaxRecords; SetMaxRecords changes it only while the dataset is inactive.
        /// </summary>
        internal int FMaxRecords;
        
        /// <summary>
        /// The fields that SetFieldData has written since the current edit or insert began.
        /// InternalEdit and DoOnNewRecord clear it, and PostModifiedFields walks it so that only
        /// those slots reach the recordset.
        /// </summary>
        internal Borland.Vcl.TList FModifiedFields;
        
        internal int FParentRecNo;
        
        /// <summary>
        /// The fields that RefreshIndexFields resolves from the current index or sort. The list is
        /// created with object ownership switched off, so clearing it does not free the fields.
        /// </summary>
        internal Borland.Vcl.TObjectList FIndexFields;
        
        /// <summary>
        /// The index definitions of the dataset. UpdateIndexDefs refills them from a schema query
        /// for table-type commands, and several members call IndexDefs.Update before looking names
        /// up.
        /// </summary>
        internal Borland.Vcl.TIndexDefs FIndexDefs;
        
        /// <summary>
        /// Created by the first PSGetParams call, refilled from Parameters on each later call, and
        /// freed in Destroy.
        /// </summary>
        internal Borland.Vcl.TParams FParams;
        
        /// <summary>
        /// The name of the selected recordset index. While the dataset is active, GetIndexName
        /// copies it from Recordset.Index when the two differ. SetIndexFieldNames clears it, just
        /// as SetIndexName clears FIndexFieldNames.
        /// </summary>
        internal string FIndexName;
        
        /// <summary>
        /// A string persisted as the DesignerData property through the reader and writer that
        /// DefineProperties registers.
        /// </summary>
        internal string FDesignerData;
        
        /// <summary>
        /// The link to the master data source. The constructor wires its change and disable
        /// notifications to MasterChanged and MasterDisabled.
        /// </summary>
        internal Borland.Vcl.TMasterDataLink FMasterDataLink;
        
        /// <summary>
        /// The selected filter group, applied through FilterGroupValues while the dataset is
        /// Filtered. Setting a text filter, filtering on bookmarks and closing the dataset reset it
        /// to fgUnassigned.
        /// </summary>
        internal TFilterGroup FFilterGroup;
        
        /// <summary>
        /// FCursorLocation, FCursorType, FLockType and FMarshalOptions hold settings while no
        /// recordset exists. Their getters refresh them from the live recordset, and the creation
        /// and open path copies them onto a new one.
        /// </summary>
        internal TCursorLocation FCursorLocation;
        
        internal TCursorType FCursorType;
        
        internal TADOLockType FLockType;
        
        internal TMarshalOption FMarshalOptions;
        
        /// <summary>
        /// The command type as the user set it. The command object is given cmdUnknown for the file
        /// and table-direct kinds, so GetCommandType reports those two kinds from this field.
        /// </summary>
        internal TCommandType FRSCommandType;
        
        /// <summary>
        /// A parent dataset. While it is active and either empty or inserting, InternalGetRecord
        /// reports EOF, and UpdateRecordSetPosition repositions it before repositioning this
        /// dataset.
        /// </summary>
        internal TCustomADODataSet FParentDataSet;
        
        internal System.IntPtr FBlockReadInfo;
        
        /// <summary>
        /// Set by DefChanged when the definitions change, and returned by stored_FieldDefs and
        /// StoreDefs.
        /// </summary>
        internal bool FStoreDefs;
        
        internal bool FEnableBCD;
        
        /// <summary>
        /// Set to true when the connection is switched while the dataset is active. InternalRequery
        /// then raises an error, and InitCommand clears the flag on the next open.
        /// </summary>
        internal bool FConnectionChanged;
        
        /// <summary>
        /// The eleven recordset notification handlers from here down to FOnFetchProgress. Each one
        /// is called by its sink method, and EnableEvents subscribes to notifications only if at
        /// least one of them is set.
        /// </summary>
        internal TWillChangeFieldEvent FOnWillChangeField;
        
        internal TFieldChangeCompleteEvent FOnFieldChangeComplete;
        
        internal TWillChangeRecordEvent FOnWillChangeRecord;
        
        internal TRecordChangeCompleteEvent FOnRecordChangeComplete;
        
        internal TRecordsetReasonEvent FOnWillChangeRecordset;
        
        internal TRecordsetErrorEvent FOnRecordsetChangeComplete;
        
        internal TRecordsetReasonEvent FOnWillMove;
        
        internal TRecordsetErrorEvent FOnMoveComplete;
        
        internal TEndOfRecordsetEvent FOnEndOfRecordset;
        
        internal TRecordsetEvent FOnFetchComplete;
        
        internal TFetchProgressEvent FOnFetchProgress;
        
        /// <summary>
        /// CreateRecordset calls this handler once, right after it creates the recordset object;
        /// the notification sink never calls it.
        /// </summary>
        internal TRecordsetCreate FOnRecordsetCreate;
        
        /// <summary>
        /// The flag stored in a record header when the record has no bookmark to return to.
        /// InternalSetToRecord moves the recordset only for bfCurrent and bfInserted, so a record
        /// carrying this flag is not used to reposition.
        /// </summary>
        private const Borland.Vcl.TBookmarkFlag BookmarkFlagNA = (Borland.Vcl.TBookmarkFlag)4;
        
        /// <summary>
        /// The header at the start of every record buffer, with field slots starting at
        /// sizeof(TRecordHeader). Pack = 1 removes padding. The code reads the flag at byte 16, the
        /// status at 17 and the record number at 21, which matches this layout when the bookmark
        /// variant takes 16 bytes and the flag one byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TRecordHeader
        {
            public Borland.Vcl.TOleVarData Bookmark;
            public Borland.Vcl.TBookmarkFlag BookmarkFlag;
            public int RecordStatus;
            public int RecordNumber;
        }
        
        /// <summary>
        /// Carries the source and the connection from InitCommand to CreateRecordset and then into
        /// Recordset.Open in OpenCursor.
        /// </summary>
        private struct TCommandParams
        {
            public object Source;
            public object ActiveConnection;
        }
        
        /// <summary>
        /// Passed to both conversion routines. It holds the caller's buffer, the field, and whether
        /// the buffer is in native format; on reads it also holds the address of the field's
        /// variant slot and a copy of that slot.
        /// </summary>
        private struct TFieldDataParams
        {
            public bool NativeFormat;
            public System.IntPtr Buffer;
            public Borland.Vcl.TField Field;
            public System.IntPtr DataPtr;
            public Borland.Vcl.TOleVarData LData;
        }
        
        /// <summary>
        /// Carries between AddFieldDef calls whether the recordset's fields expose the SIsAutoInc
        /// property. Only the first field is checked for it.
        /// </summary>
        private struct TFieldDefsParams
        {
            public bool HasAutoIncProp;
        }
        
        /// <summary>
        /// Chooses what Recordset.Open will receive. For ordinary command types the source is the
        /// command object. For file and table-direct types the source is the command text, with a
        /// connection object, a connection string or EmptyParam as the connection.
        /// </summary>
        private static void InitCommand(ref TCommandParams Params, TCustomADODataSet Self)
        {
            // Any of the three asynchronous options requires a TADOConnection component; with only
            // a connection string, or with no connection, opening stops here with an error.
            if (Self.Connection == null && (Self.ExecuteOptions & (TExecuteOptions.eoAsyncExecute | TExecuteOptions.eoAsyncFetch | TExecuteOptions.eoAsyncFetchNonBlocking)) != 0) {
                Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SConnectionRequired"), null);
            }
            // Clearing the flag on every open lets InternalRequery work again after a connection
            // switch has forced a reopen.
            Self.FConnectionChanged = false;
            // The connection stays EmptyParam for command-object sources, so Recordset.Open is
            // given no separate connection for them.
            Params.ActiveConnection = Borland.Units.VclADODB.EmptyParam;
            if (Self.CommandType != TCommandType.cmdFile && Self.CommandType != TCommandType.cmdTableDirect) {
                // Raises connection flag 1 before the command is initialized; InternalClose lowers
                // the same flag.
                Self.SetConnectionFlag(1, true);
                Self.Command.Initialize(true);
                // Master fields are set up while the command is being initialized, before its
                // object is taken as the source.
                Borland.Units.VclADODB.InitializeMasterFields(Self);
                Params.Source = Self.Command.CommandObject;
            }
            else {
                // For file and table-direct sources the connection has to be given directly. An
                // assigned connection component is opened first and its object is passed;
                // otherwise a non-empty connection string is passed. With neither, the value stays
                // EmptyParam.
                if (Self.Connection != null) {
                    Self.Connection.Open();
                    Params.ActiveConnection = Self.Connection.ConnectionObject;
                }
                else {
                    if (!string.IsNullOrEmpty(Self.ConnectionString)) {
                        Params.ActiveConnection = Self.ConnectionString;
                    }
                }
                // The command text is checked before it becomes the source.
                Self.Command.CheckCommandText();
                Params.Source = Self.CommandText;
            }
        }
        
        /// <summary>
        /// Creates a new recordset object and copies the dataset's cursor location, cache size,
        /// record limit and index name onto it. It then subscribes to notifications and calls the
        /// create handler, all before OpenCursor opens the recordset.
        /// </summary>
        private static void CreateRecordset(ref TCommandParams Params, TCustomADODataSet Self)
        {
            Self.FRecordsetObject = ((Borland.Vcl._Recordset)(Borland.Units.VclADODB.CreateADOObject(new System.Guid("{00000535-0000-0010-8000-00AA006D2EA4}"))));
            // The enum ordinal indexes the table of recordset constants; the default clUseClient
            // from the constructor selects that entry, for example.
            Self.Recordset.CursorLocation = Borland.Units.VclADODB.CursorLocationValues[(int)Self.FCursorLocation];
            Self.Recordset.CacheSize = Self.FCacheSize;
            Self.Recordset.MaxRecords = Self.FMaxRecords;
            // An index is set only when a name was given. RefreshIndexFields resolves the index
            // fields through IndexDefs only while the dataset is Active; otherwise it derives them
            // from Sort.
            if (!string.IsNullOrEmpty(Self.FIndexName)) {
                Self.Recordset.Index = Self.FIndexName;
                Self.RefreshIndexFields();
            }
            // EnableEvents raises an error here when handlers are set for a table-direct command
            // with a server-side cursor.
            Self.EnableEvents();
            if (Self.FOnRecordsetCreate != null) {
                // Before the handler runs, the unopened recordset is given a connection:
                // Params.ActiveConnection itself when its variant type is 9, otherwise the command
                // object's active connection, if it has one.
                if (Borland.Vcl.Units.Variants.VarType(Params.ActiveConnection) == 9) {
                    Self.Recordset.set_ActiveConnection(Params.ActiveConnection);
                }
                else {
                    if (Self.Command.CommandObject.get_ActiveConnection() != null) {
                        Self.Recordset.set_ActiveConnection(Self.Command.CommandObject.get_ActiveConnection());
                    }
                }
                Self.FOnRecordsetCreate(Self, Self.FRecordsetObject);
            }
        }
        
        /// <summary>
        /// Builds one OLE DB binding in a row layout where each column has a 4-byte status at
        /// Offset, a 4-byte length at Offset+4 and its value at Offset+8, then moves Offset past
        /// that column.
        /// </summary>
        private static void InitDBBinding(ref Borland.Vcl.DBBINDING Binding, Borland.Vcl.DBCOLUMNINFO ColInfo, ref uint Offset)
        {
            Binding = new Borland.Vcl.DBBINDING();
            Binding.dwPart = 7u;
            Binding.iOrdinal = ColInfo.iOrdinal;
            Binding.wType = ColInfo.wType;
            Binding.obStatus = Offset;
            Binding.obLength = (Offset + 4u);
            Binding.obValue = (Offset + 8u);
            // For column type 130 the maximum length is twice the column size. An unbounded size
            // of uint.MaxValue is used as it stands, because doubling it would wrap around.
            if (((Binding.wType == 130) && (ColInfo.ulColumnSize != uint.MaxValue))) {
                Binding.cbMaxLen = ColInfo.ulColumnSize * 2;
            }
            else {
                Binding.cbMaxLen = ColInfo.ulColumnSize;
            }
            // The 15 covers the 8 bytes of status and length plus up to 7 bytes of rounding, and
            // the mask clears the low three bits. For example, cbMaxLen 10 at Offset 0 gives (10 +
            // 15) = 25, rounded down to 24, so the next column starts at 24.
            Offset = (Offset + ((Binding.cbMaxLen + 15u) & 4294967288u));
        }
        
        /// <summary>
        /// Reads the rowset's column information, builds one binding per column through
        /// InitDBBinding, and creates a row accessor over all of them. The final offset becomes the
        /// row size in FOleRecBufSize.
        /// </summary>
        private static void GetAccessor(TCustomADODataSet Self)
        {
            uint ColumnCount;
            uint I;
            uint Offset;
            System.IntPtr ColInfoArrayPtr;
            System.IntPtr OleDBBufPtr;
            // A fixed array of 4097 entries that the native column-information block is copied
            // into before the bindings are built.
            Borland.Vcl.DBCOLUMNINFO[] ColInfoArray = new Borland.Vcl.DBCOLUMNINFO[4097];
            ColumnCount = 0;
            OleDBBufPtr = System.IntPtr.Zero;
            Borland.Vcl.IColumnsInfo ColumnsInfo = ((Borland.Vcl.IColumnsInfo)(Self.FRowset));
            // OleCheck turns a failing result into an exception before any buffer is used. The two
            // blocks returned through the out parameters are freed in the finally clause below.
            Borland.Vcl.Units.ComObj.OleCheck(ColumnsInfo.GetColumnInfo(ref ColumnCount, out ColInfoArrayPtr, out OleDBBufPtr));
            Borland.Vcl.DBBINDING[] Bindings;
            try {
                Offset = 0;
                System.Array.Copy(Borland.Vcl.Units.WinUtils.NativeBufToArray(ColInfoArrayPtr, ColInfoArray) as Borland.Vcl.DBCOLUMNINFO[], ColInfoArray, 4097);
                Bindings = new Borland.Vcl.DBBINDING[((int)(ColumnCount))];
                for (I = 0; I < ColumnCount; I = (I + 1)) {
                    // Offset accumulates across the calls, so each binding starts where the
                    // previous column ended.
                    InitDBBinding(ref Bindings[I], ColInfoArray[I], ref Offset);
                }
                // The accessor is created over all bindings, with the final Offset as the row
                // size.
                Borland.Vcl.Units.ComObj.OleCheck(Self.FAccessor.CreateAccessor(2u, ColumnCount, Bindings, Offset, ref Self.FHAccessor, System.IntPtr.Zero));
                Self.FOleRecBufSize = ((int)(Offset));
            }
            finally {
                // Both native blocks came from GetColumnInfo and are returned to the global
                // allocator whether or not the accessor was created.
                Borland.Units.VclADODB.GlobalMalloc.Free(OleDBBufPtr);
                Borland.Units.VclADODB.GlobalMalloc.Free(ColInfoArrayPtr);
            }
        }
        
        /// <summary>
        /// Decides whether DesignerData is written when the component is streamed. Against an
        /// ancestor it is written only when the two strings differ, with null counting as empty;
        /// without an ancestor it is written only when non-empty.
        /// </summary>
        private static bool DesignerDataChanged(TCustomADODataSet Self, Borland.Vcl.TFiler Filer)
        {
            if (Filer.Ancestor != null) {
                return ((Filer.Ancestor as TCustomADODataSet).DesignerData ?? "") != (Self.DesignerData ?? "");
            }
            else {
                return !string.IsNullOrEmpty(Self.DesignerData);
            }
        }
        
        /// <summary>
        /// Writes the variant copied from the field's slot into Data.Buffer in the layout the field
        /// type expects. For dates, BCD and bytes, native-format callers receive the result of
        /// DataConvert run on a temporary copy.
        /// </summary>
        private static void DataConvertFromADO(TCustomADODataSet Self, ref TFieldDataParams Data)
        {
            object tempobj;
            byte[] @bytes;
            System.IntPtr Src;
            decimal tempvalue2;
            switch (Data.Field.DataType) {
                case Borland.Vcl.TFieldType.ftString:
                case Borland.Vcl.TFieldType.ftFixedChar:
                case Borland.Vcl.TFieldType.ftGuid:
                    // The zero terminator is appended to the string before conversion, so for "ab"
                    // the copied bytes are those of "ab" followed by those of the terminator.
                    @bytes = Borland.Delphi.Units.System.BytesOf((System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Data.LData.bStrVal) + "\0"));
                    System.Runtime.InteropServices.Marshal.Copy(@bytes, 0, Data.Buffer, ((@bytes != null) ? (@bytes.Length) : (0)));
                    break;
                case Borland.Vcl.TFieldType.ftWideString:
                case Borland.Vcl.TFieldType.ftFixedWideChar:
                    // Wide strings go through WideBytesOf, so the terminator takes the same width
                    // as each character.
                    @bytes = Borland.Delphi.Units.System.WideBytesOf((System.Runtime.InteropServices.Marshal.PtrToStringBSTR(Data.LData.bStrVal) + "\0"));
                    System.Runtime.InteropServices.Marshal.Copy(@bytes, 0, Data.Buffer, ((@bytes != null) ? (@bytes.Length) : (0)));
                    break;
                case Borland.Vcl.TFieldType.ftSmallint:
                    // When the variant's tag is 17, the value is read from the byte member bVal
                    // and widened to 16 bits; otherwise the 16-bit member is used.
                    if ((Data.LData.VT == 17)) {
                        System.Runtime.InteropServices.Marshal.WriteInt16(Data.Buffer, ((short)(Data.LData.bVal)));
                    }
                    else {
                        System.Runtime.InteropServices.Marshal.WriteInt16(Data.Buffer, Data.LData.iVal);
                    }
                    break;
                case Borland.Vcl.TFieldType.ftWord:
                    if ((Data.LData.VT == 17)) {
                        System.Runtime.InteropServices.Marshal.WriteInt16(Data.Buffer, ((short)(Data.LData.bVal)));
                    }
                    else {
                        System.Runtime.InteropServices.Marshal.WriteInt16(Data.Buffer, ((short)(Data.LData.uiVal)));
                    }
                    break;
                case Borland.Vcl.TFieldType.ftInteger:
                case Borland.Vcl.TFieldType.ftAutoInc:
                    System.Runtime.InteropServices.Marshal.WriteInt32(Data.Buffer, Data.LData.lVal);
                    break;
                case Borland.Vcl.TFieldType.ftFloat:
                case Borland.Vcl.TFieldType.ftCurrency:
                    if ((Data.LData.VT == 5)) {
                        System.Runtime.InteropServices.Marshal.WriteInt64(Data.Buffer, Data.LData.dblVal);
                    }
                    else {
                        tempobj = System.Runtime.InteropServices.Marshal.GetObjectForNativeVariant(Data.DataPtr);
                        System.Runtime.InteropServices.Marshal.WriteInt64(Data.Buffer, BitConverter.DoubleToInt64Bits(System.Convert.ToDouble(tempobj)));
                    }
                    break;
                case Borland.Vcl.TFieldType.ftBCD:
                    // A tag-6 value is a 64-bit scaled integer. Non-native callers receive it as
                    // it is. Native callers receive DataConvert's output, produced from an 8-byte
                    // temporary buffer that is freed even if the conversion throws.
                    if ((Data.LData.VT == 6)) {
                        if (Data.NativeFormat) {
                            Src = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(long));
                            try {
                                System.Runtime.InteropServices.Marshal.WriteInt64(Src, Data.LData.cyVal);
                                Self.DataConvert(Data.Field, Src, Data.Buffer, true);
                            }
                            finally {
                                System.Runtime.InteropServices.Marshal.FreeHGlobal(Src);
                            }
                        }
                        else {
                            System.Runtime.InteropServices.Marshal.WriteInt64(Data.Buffer, Data.LData.cyVal);
                        }
                    }
                    else {
                        // Other tags go through decimal and then ToOACurrency, which scales by
                        // 10000, so 12.3456 becomes 123456 before it is written or converted.
                        tempobj = System.Runtime.InteropServices.Marshal.GetObjectForNativeVariant(Data.DataPtr);
                        if ((tempobj is decimal)) {
                            tempvalue2 = ((decimal)(tempobj));
                        }
                        else {
                            tempvalue2 = System.Convert.ToDecimal(tempobj);
                        }
                        if (Data.NativeFormat) {
                            Src = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(long));
                            try {
                                System.Runtime.InteropServices.Marshal.WriteInt64(Src, decimal.ToOACurrency(tempvalue2));
                                Self.DataConvert(Data.Field, Src, Data.Buffer, true);
                            }
                            finally {
                                System.Runtime.InteropServices.Marshal.FreeHGlobal(Src);
                            }
                        }
                        else {
                            System.Runtime.InteropServices.Marshal.WriteInt64(Data.Buffer, decimal.ToOACurrency(tempvalue2));
                        }
                    }
                    break;
                case Borland.Vcl.TFieldType.ftBoolean:
                    // The cast chain keeps the 16-bit pattern, so a true stored as -1 is written
                    // as -1 and false as 0.
                    System.Runtime.InteropServices.Marshal.WriteInt16(Data.Buffer, ((short)(ushort)(int)Data.LData.vBool));
                    break;
                case Borland.Vcl.TFieldType.ftDate:
                case Borland.Vcl.TFieldType.ftTime:
                case Borland.Vcl.TFieldType.ftDateTime:
                    // The 64 bits of vDate are copied as they are for non-native callers and
                    // passed through DataConvert from a temporary buffer for native callers.
                    if (Data.NativeFormat) {
                        Src = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(double));
                        try {
                            System.Runtime.InteropServices.Marshal.WriteInt64(Src, Data.LData.vDate);
                            Self.DataConvert(Data.Field, Src, Data.Buffer, true);
                        }
                        finally {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(Src);
                        }
                    }
                    else {
                        System.Runtime.InteropServices.Marshal.WriteInt64(Data.Buffer, Data.LData.vDate);
                    }
                    break;
                case Borland.Vcl.TFieldType.ftBytes:
                case Borland.Vcl.TFieldType.ftVarBytes:
                    if (Data.NativeFormat) {
                        // The safe array's data stays locked only while DataConvert reads it; the
                        // unlock in the finally clause runs even if the conversion fails.
                        Borland.Vcl.Units.WinUtils.SafeArrayCheck(Borland.Vcl.Units.ActiveX.SafeArrayAccessData(Data.LData.pArray, out Src));
                        try {
                            Self.DataConvert(Data.Field, Src, Data.Buffer, true);
                        }
                        finally {
                            Borland.Vcl.Units.WinUtils.SafeArrayCheck(Borland.Vcl.Units.ActiveX.SafeArrayUnaccessData(Data.LData.pArray));
                        }
                    }
                    else {
                        // Non-native callers receive the raw bytes of the managed byte array that
                        // the variant converts to.
                        @bytes = System.Runtime.InteropServices.Marshal.GetObjectForNativeVariant(Data.DataPtr) as byte[];
                        System.Runtime.InteropServices.Marshal.Copy(@bytes, 0, Data.Buffer, ((@bytes != null) ? (@bytes.Length) : (0)));
                    }
                    break;
                case Borland.Vcl.TFieldType.ftLargeint:
                    System.Runtime.InteropServices.Marshal.WriteInt64(Data.Buffer, Data.LData.int64Val);
                    break;
                case Borland.Vcl.TFieldType.ftBlob:
                case Borland.Vcl.TFieldType.ftMemo:
                case Borland.Vcl.TFieldType.ftGraphic:
                case Borland.Vcl.TFieldType.ftFmtMemo:
                case Borland.Vcl.TFieldType.ftParadoxOle:
                case Borland.Vcl.TFieldType.ftDBaseOle:
                case Borland.Vcl.TFieldType.ftTypedBinary:
                case Borland.Vcl.TFieldType.ftVariant:
                case Borland.Vcl.TFieldType.ftWideMemo:
                    // Blob, memo and variant fields receive the whole variant structure, not its
                    // content; DataConvertToADO reads the same structure back for most of these
                    // types.
                    System.Runtime.InteropServices.Marshal.StructureToPtr(Data.LData, Data.Buffer, false);
                    break;
                default:
                    // Any other field type raises an error that names the type and the field's
                    // display name.
                    Borland.Vcl.Units.Db.DatabaseErrorFmt(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SUsupportedFieldType"), new object[] {
                                Borland.Vcl.Units.Db.FieldTypeNames[((int)(Data.Field.DataType))],
                                Data.Field.DisplayName}, null);
                    break;
            }
        }
        
        /// <summary>
        /// Recomputes the checksum in Reserved after DataEvent has cleared it, then aligns the
        /// recordset with the active record and resyncs, so the buffers are rebuilt for the current
        /// field layout.
        /// </summary>
        private static void UpdateFieldListCheckSum(TCustomADODataSet Self)
        {
            Self.Reserved = Borland.Units.VclADODB.FieldListCheckSum(Self);
            Self.UpdateCursorPos();
            Self.Resync(0);
        }
        
        /// <summary>
        /// Builds the variant for a field from the caller's buffer. The tag from vtFieldMap is set
        /// first, and the struct-copy branches below replace the whole Data value, tag included.
        /// </summary>
        private static unsafe void DataConvertToADO(TCustomADODataSet Self, ref TFieldDataParams Params, ref Borland.Vcl.TOleVarData Data)
        {
            Data.VT = (short)Borland.Units.VclADODB.vtFieldMap[(int)Params.Field.DataType];
            System.IntPtr TempBuffer;
            byte[] Bytes;
            decimal Value;
            switch (Params.Field.DataType) {
                case Borland.Vcl.TFieldType.ftString:
                case Borland.Vcl.TFieldType.ftFixedChar:
                case Borland.Vcl.TFieldType.ftGuid:
                    // The buffer is read as an ANSI string up to its terminator and stored in a
                    // newly allocated BSTR, which ends up in the field's slot.
                    Data.bStrVal = System.Runtime.InteropServices.Marshal.StringToBSTR(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Params.Buffer));
                    break;
                case Borland.Vcl.TFieldType.ftWideString:
                case Borland.Vcl.TFieldType.ftFixedWideChar:
                    Data.bStrVal = System.Runtime.InteropServices.Marshal.StringToBSTR(System.Runtime.InteropServices.Marshal.PtrToStringUni(Params.Buffer));
                    break;
                case Borland.Vcl.TFieldType.ftInteger:
                case Borland.Vcl.TFieldType.ftAutoInc:
                    Data.intVal = System.Runtime.InteropServices.Marshal.ReadInt32(Params.Buffer);
                    break;
                case Borland.Vcl.TFieldType.ftSmallint:
                    Data.iVal = System.Runtime.InteropServices.Marshal.ReadInt16(Params.Buffer);
                    break;
                case Borland.Vcl.TFieldType.ftWord:
                    Data.uiVal = (ushort)System.Runtime.InteropServices.Marshal.ReadInt16(Params.Buffer);
                    break;
                case Borland.Vcl.TFieldType.ftBoolean:
                    // Any non-zero 16-bit input counts as true and is stored as -1, so an input of
                    // 1 becomes -1.
                    Data.vBool = (Borland.Delphi.WordBool)(System.Runtime.InteropServices.Marshal.ReadInt16(Params.Buffer) != 0 ? -1 : 0);
                    break;
                case Borland.Vcl.TFieldType.ftFloat:
                case Borland.Vcl.TFieldType.ftCurrency:
                    // The 64 bits in the buffer are copied unchanged.
                    Data.int64Val = System.Runtime.InteropServices.Marshal.ReadInt64(Params.Buffer);
                    break;
                case Borland.Vcl.TFieldType.ftBlob:
                case Borland.Vcl.TFieldType.ftMemo:
                case Borland.Vcl.TFieldType.ftGraphic:
                case Borland.Vcl.TFieldType.ftVariant:
                case Borland.Vcl.TFieldType.ftWideMemo:
                    // For these types the buffer already holds a whole variant structure, which is
                    // read back as it is.
                    Data = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(Params.Buffer, typeof(Borland.Vcl.TOleVarData));
                    break;
                case Borland.Vcl.TFieldType.ftDate:
                case Borland.Vcl.TFieldType.ftTime:
                case Borland.Vcl.TFieldType.ftDateTime:
                    // Native callers' values are first converted by DataConvert into a temporary
                    // buffer the size of TDateTime, and its 64 bits become vDate.
                    if (Params.NativeFormat) {
                        TempBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(Borland.Delphi.TDateTime));
                        try {
                            Self.DataConvert(Params.Field, Params.Buffer, TempBuffer, false);
                            Data.vDate = System.Runtime.InteropServices.Marshal.ReadInt64(TempBuffer);
                        }
                        finally {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(TempBuffer);
                        }
                    }
                    else {
                        Data.vDate = System.Runtime.InteropServices.Marshal.ReadInt64(Params.Buffer);
                    }
                    break;
                case Borland.Vcl.TFieldType.ftBCD:
                    if (Params.NativeFormat) {
                        TempBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(long));
                        try {
                            Self.DataConvert(Params.Field, Params.Buffer, TempBuffer, false);
                            Data.cyVal = System.Runtime.InteropServices.Marshal.ReadInt64(TempBuffer);
                        }
                        finally {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(TempBuffer);
                        }
                    }
                    else {
                        // The buffer holds a scaled 64-bit currency value, so 123456 becomes
                        // 12.3456 here. The native variant created for that decimal replaces Data
                        // as a whole.
                        Value = decimal.FromOACurrency(System.Runtime.InteropServices.Marshal.ReadInt64(Params.Buffer));
                        TempBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(Borland.Vcl.TOleVarData));
                        try {
                            System.Runtime.InteropServices.Marshal.GetNativeVariantForObject(Value, TempBuffer);
                            Data = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(TempBuffer, typeof(Borland.Vcl.TOleVarData));
                        }
                        finally {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(TempBuffer);
                        }
                    }
                    break;
                case Borland.Vcl.TFieldType.ftBytes:
                case Borland.Vcl.TFieldType.ftVarBytes:
                    // The array is DataSize minus 2 bytes long and never negative because of Max:
                    // a DataSize of 10 gives 8 bytes, and a DataSize of 1 gives 0.
                    Bytes = new byte[System.Math.Max(Params.Field.DataSize - 2, 0)];
                    if (Params.NativeFormat) {
                        // For native callers, DataConvert fills a temporary buffer of that length,
                        // whose bytes are copied into the array. The array is then wrapped in a
                        // native variant that is read back as the field's data.
                        TempBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(Bytes.Length);
                        try {
                            Self.DataConvert(Params.Field, Params.Buffer, TempBuffer, false);
                            System.Runtime.InteropServices.Marshal.Copy(TempBuffer, Bytes, 0, Bytes.Length);
                        }
                        finally {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(TempBuffer);
                        }
                        TempBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(Borland.Vcl.TOleVarData));
                        try {
                            System.Runtime.InteropServices.Marshal.GetNativeVariantForObject(Bytes, TempBuffer);
                            Data = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(TempBuffer, typeof(Borland.Vcl.TOleVarData));
                        }
                        finally {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(TempBuffer);
                        }
                    }
                    else {
                        // Non-native buffers are copied as they are, then wrapped in a variant the
                        // same way.
                        System.Runtime.InteropServices.Marshal.Copy(Params.Buffer, Bytes, 0, Bytes.Length);
                        TempBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(Borland.Vcl.TOleVarData));
                        try {
                            System.Runtime.InteropServices.Marshal.GetNativeVariantForObject(Bytes, TempBuffer);
                            Data = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(TempBuffer, typeof(Borland.Vcl.TOleVarData));
                        }
                        finally {
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(TempBuffer);
                        }
                    }
                    break;
                case Borland.Vcl.TFieldType.ftLargeint:
                    Data.int64Val = System.Runtime.InteropServices.Marshal.ReadInt64(Params.Buffer);
                    break;
                default:
                    Borland.Vcl.Units.Db.DatabaseErrorFmt(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SUsupportedFieldType"), new object[] {
                                Borland.Vcl.Units.Db.FieldTypeNames[(int)Params.Field.DataType],
                                Params.Field.DisplayName}, null);
                    break;
            }
        }
        
        /// <summary>
        /// Copies the slots of the modified fields into the recordset's fields, calls Update if the
        /// recordset is in edit mode, and releases the lock clone. On any failure it marks the
        /// cursor position as changed, cancels the recordset's pending update and rethrows.
        /// </summary>
        private static unsafe void PostModifiedFields(TCustomADODataSet Self)
        {
            try {
                for (int I = 0; I < Self.FModifiedFields.Count; I++) {
                    Borland.Vcl.TField Field = Self.FModifiedFields.get_Items(I) as Borland.Vcl.TField;
                    System.IntPtr RecBuf = Self.ActiveBuffer();
                    // A slot's address is the buffer start plus the header size plus Field.Index
                    // variant sizes, so Field.Index 2 addresses the third slot.
                    System.IntPtr DataPtr = new System.IntPtr(RecBuf.ToInt32() + sizeof(TRecordHeader) + Field.Index * sizeof(Borland.Vcl.TOleVarData));
                    Borland.Vcl.TOleVarData Data = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(DataPtr, typeof(Borland.Vcl.TOleVarData));
                    // Only slots with a non-zero tag are written, and only to recordset fields
                    // that have one of the attribute bits in 12. FieldNo is 1-based, so FieldNo 3
                    // maps to Fields[2].
                    if (Data.VT != 0 && (12 & Self.Recordset.Fields[Field.FieldNo - 1].Attributes) != 0) {
                        Self.Recordset.Fields[Field.FieldNo - 1].Value = Data;
                    }
                }
                if (Self.Recordset.EditMode != 0u) {
                    Self.Recordset.Update(Borland.Units.VclADODB.EmptyParam, Borland.Units.VclADODB.EmptyParam);
                }
                // Once the update succeeds, ReleaseLock cancels the edit held by the lock clone
                // and drops the clone.
                Self.ReleaseLock();
            }
            catch {
                // The exception is rethrown, and InternalPost turns it into a database error
                // carrying the same message.
                Self.CursorPosChanged();
                Self.Recordset.CancelUpdate();
                throw;
            }
        }
        
        /// <summary>
        /// Runs only when bookmarks are in use. Reassigning the recordset's own bookmark
        /// repositions it on the current record. If that leaves it at EOF or BOF, it steps back one
        /// row when it is not at BOF and supports option 512, and the dataset then realigns its
        /// cursor. Errors only mark the cursor position as changed.
        /// </summary>
        private static void SyncCursorAfterPost(TCustomADODataSet Self)
        {
            if (Self.BookmarkSize > 0) {
                try {
                    Self.Recordset.Bookmark = Self.Recordset.Bookmark;
                    if (Self.Recordset.EOF != (Borland.Delphi.WordBool)0 || Self.Recordset.BOF != (Borland.Delphi.WordBool)0) {
                        if (Self.Recordset.BOF == (Borland.Delphi.WordBool)0 && Self.Recordset.Supports(512u) != (Borland.Delphi.WordBool)0) {
                            Self.Recordset.MovePrevious();
                        }
                        Self.CursorPosChanged();
                        Self.UpdateCursorPos();
                    }
                }
                catch {
                    Self.CursorPosChanged();
                }
            }
        }
        
        /// <summary>
        /// Returns the first index definition whose options contain IdxType and whose fields all
        /// resolve through GetFieldList. A definition whose field list fails is skipped and the
        /// search continues; null comes back when none qualifies.
        /// </summary>
        private static Borland.Vcl.TIndexDef FindIndexByOption(TCustomADODataSet Self, Borland.Vcl.TIndexOption IdxType)
        {
            Borland.Vcl.TIndexDef Result = null;
            for (int I = 0; I < Self.IndexDefs.Count; I++) {
                // The option is tested as bit (1 << ordinal) of the options set.
                if (((int)Self.IndexDefs.get_Items(I).Options & (1 << (int)IdxType)) != 0) {
                    try {
                        Result = Self.IndexDefs.get_Items(I);
                        Self.GetFieldList((Borland.Vcl.TObjectList)null, Result.Fields);
                    }
                    catch {
                        Result = null;
                        continue;
                    }
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// True only when an object context exists and reports an open transaction. Any exception
        /// while looking this up yields false.
        /// </summary>
        private static bool InObjectContextTransaction()
        {
            bool Result = false;
            try {
                Borland.Vcl.IObjectContext Context = Borland.Vcl.Units.Mtx.GetObjectContext();
                if (Context != null) {
                    Result = (int)Context.IsInTransaction() != 0;
                }
            }
            catch {
            }
            return Result;
        }
        
        /// <summary>
        /// Opens the dataset, builds one filter term per parameter from the field of the same name
        /// and joins them with AND, applies the result and moves to the first record. Parameters ID
        /// and Kind give "&lt;term for ID&gt; AND &lt;term for Kind&gt;"; with no parameters the
        /// text stays null.
        /// </summary>
        private static void FilterOnParams(Borland.Vcl.TParams AParams, TCustomADODataSet Self)
        {
            Self.Open();
            string FieldFilter, FilterText = null;
            for (int I = 0; I < AParams.Count; I++) {
                FieldFilter = Borland.Units.VclADODB.GetFilterStr(Self.FieldByName(AParams.get_Items(I).Name), AParams.get_Items(I).Value, false);
                if (!string.IsNullOrEmpty(FilterText)) {
                    FilterText = string.Concat(FilterText, " AND ", FieldFilter);
                }
                else {
                    FilterText = FieldFilter;
                }
            }
            Self.ActivateTextFilter(FilterText);
            Self.First();
        }
        
        /// <summary>
        /// Adds the named field to List when the dataset has it and reports whether it did; the
        /// list is left unchanged otherwise.
        /// </summary>
        private static bool AddFieldToList(string FieldName, Borland.Vcl.TDataSet DataSet, Borland.Vcl.TList List)
        {
            Borland.Vcl.TField Field = DataSet.FindField(FieldName);
            if (Field != null) {
                List.Add(Field);
            }
            return Field != null;
        }
        
        /// <summary>
        /// With true, it obtains the rowset behind the recordset, the accessor and find interfaces
        /// from that rowset, and builds the row accessor. With false, it releases the accessor
        /// handle only if both it and the interface exist, then drops all three interfaces.
        /// </summary>
        protected internal void InitOleDBAccess(bool Initializing)
        {
            if (Initializing) {
                this.FRowset = ((Borland.Vcl.IRowset)(((Borland.Vcl.ADORecordsetConstruction)((object)this.Recordset)).Rowset));
                this.FAccessor = ((Borland.Vcl.IAccessor)(this.FRowset));
                this.FRowsetFind = ((Borland.Vcl.IRowsetFind)(this.FRowset));
                GetAccessor(this);
            }
            else {
                if (((this.FAccessor != null) && (this.FHAccessor != 0))) {
                    this.FAccessor.ReleaseAccessor(this.FHAccessor, System.IntPtr.Zero);
                    this.FHAccessor = 0;
                }
                this.FAccessor = null;
                this.FRowsetFind = null;
                this.FRowset = null;
            }
        }
        
        /// <summary>
        /// Rebuilds the index field list through RefreshIndexFields on every call, so
        /// IndexFieldCount reflects the current index or sort. Loops that read IndexFieldCount
        /// refresh the list on each pass.
        /// </summary>
        internal int GetIndexFieldCount()
        {
            this.RefreshIndexFields();
            int Result;
            Result = this.FIndexFields.Count;
            return Result;
        }
        
        internal string GetIndexFieldNames()
        {
            // Recomputed only while the dataset is active and no index name is set: from the
            // definition of the recordset's current index when the cursor supports indexes and one
            // is set, otherwise from Sort with commas turned into semicolons, so "Name,City"
            // becomes "Name;City".
            if ((this.Active && string.IsNullOrEmpty(this.FIndexName))) {
                if ((this.Supports(TCursorOptions.coIndex) && !string.IsNullOrEmpty(this.Recordset.Index))) {
                    this.IndexDefs.Update();
                    this.FIndexFieldNames = this.IndexDefs.Find(this.Recordset.Index).Fields;
                }
                else {
                    this.FIndexFieldNames = Borland.Vcl.Units.SysUtils.StringReplace(this.Sort, ",", ";", Borland.Vcl.TReplaceFlags.rfReplaceAll);
                }
            }
            string Result;
            Result = this.FIndexFieldNames;
            return Result;
        }
        
        internal string GetIndexName()
        {
            // While the dataset is active, the stored name follows the recordset's index, with
            // null treated as empty.
            if ((this.Active && (this.FIndexName ?? "") != (this.Recordset.Index ?? ""))) {
                this.FIndexName = this.Recordset.Index;
            }
            string Result;
            Result = this.FIndexName;
            return Result;
        }
        
        protected override int GetRecordCount()
        {
            // CheckActive waits out an asynchronous open before the count is read.
            this.CheckActive();
            int Result;
            Result = this.Recordset.RecordCount;
            return Result;
        }
        
        /// <summary>
        /// Returns the size of the native ADO record buffer, in bytes.
        /// </summary>
        protected override ushort GetRecordSize()
        {
            ushort Result;
            Result = ((ushort)(this.FRecBufSize));
            return Result;
        }
        
        protected override bool IsCursorOpen()
        {
            bool Result;
            // The open bit of RecordsetState; with no recordset the state is empty, so this
            // reports false.
            Result = ((this.RecordsetState & TObjectStates.stOpen) != 0);
            return Result;
        }
        
        /// <summary>
        /// Sets the RecNo property to Value.
        /// </summary>
        protected override void SetRecNo(int Value)
        {
            // Nothing happens when the dataset is already on record Value. Otherwise the recordset
            // is moved by absolute position and the buffers are resynced with that record centred,
            // between the two scroll notifications.
            if ((this.RecNo != Value)) {
                this.DoBeforeScroll();
                this.Recordset.AbsolutePosition = (uint)Value;
                this.Resync(Borland.Vcl.TResyncMode.rmCenter);
                this.DoAfterScroll();
            }
        }
        
        internal void SetIndexName(string Value)
        {
            // While the dataset is active, the text filter is cleared through the Filter property
            // before the index changes and the buffers are resynced. In every state the name is
            // stored, IndexFieldNames is cleared and the index field list is rebuilt.
            if (this.Active) {
                this.Filter = "";
                this.Recordset.Index = Value;
                this.Resync(0);
            }
            this.FIndexName = Value;
            this.FIndexFieldNames = "";
            this.RefreshIndexFields();
        }
        
        internal void SetIndexFieldNames(string Value)
        {
            // An unchanged value does nothing. While the dataset is active and the cursor supports
            // indexes, the index whose definition covers the fields is selected and the dataset
            // moves to the first record; otherwise the list becomes a sort, so "Name;City" sets
            // Sort to "Name,City". IndexName is cleared in both cases.
            if (((this.IndexFieldNames ?? "") != (Value ?? ""))) {
                if (this.Active) {
                    if (this.Supports(TCursorOptions.coIndex)) {
                        this.IndexDefs.Update();
                        this.Recordset.Index = this.IndexDefs.FindIndexForFields(Value).Name;
                        this.First();
                    }
                    else {
                        this.Sort = Borland.Vcl.Units.SysUtils.StringReplace(Value, ";", ",", Borland.Vcl.TReplaceFlags.rfReplaceAll);
                    }
                }
                this.FIndexFieldNames = Value;
                this.FIndexName = "";
            }
        }
        
        internal Borland.Vcl.TField GetIndexField(int Index)
        {
            Borland.Vcl.TField Result;
            // Index is a position in the list as last refreshed; this getter does not refresh the
            // list itself.
            Result = this.FIndexFields.get_Items(Index) as Borland.Vcl.TField;
            return Result;
        }
        
        internal void SetIndexField(int Index, Borland.Vcl.TField Value)
        {
            // Assign copies Value's content into the existing index field and leaves the list
            // entry unchanged.
            this.GetIndexField(Index).Assign(Value);
        }
        
        /// <summary>
        /// Specifies a filter on the data source.
        /// </summary>
        internal void SetFilterGroup(TFilterGroup Value)
        {
            // Requires browse mode. The text filter is cleared through the base setter, which
            // bypasses this class's SetFilterText checks. The group takes effect on the recordset
            // only when one is selected and Filtered is on.
            this.CheckBrowseMode();
            base.SetFilterText("");
            this.FFilterGroup = Value;
            if (((this.FFilterGroup != TFilterGroup.fgUnassigned) && this.Filtered)) {
                this.Recordset.Filter = (int)Borland.Units.VclADODB.FilterGroupValues[(int)this.FFilterGroup];
                this.First();
            }
        }
        
        /// <summary>
        /// Points to the property items of the ADO recordset.
        /// </summary>
        internal Borland.Vcl.Properties GetProperties()
        {
            Borland.Vcl.Properties Result;
            // Null when no recordset exists.
            if (this.Recordset != null) {
                Result = this.Recordset.Properties;
            }
            else {
                Result = null;
            }
            return Result;
        }
        
        internal TObjectStates GetRecordsetState()
        {
            TObjectStates Result;
            if (this.Recordset != null) {
                // Maps the recordset's state code to a set; with no recordset the set is empty.
                Result = Borland.Units.VclADODB.GetStates(this.Recordset.State);
            }
            else {
                Result = 0;
            }
            return Result;
        }
        
        /// <summary>
        /// Reads the status word at offset 17 of the calc buffer in dsCalcFields, or of the active
        /// buffer otherwise. It adds each TRecordStatus whose mapped value shares a bit with that
        /// word, from rsOK through rsDBDeleted.
        /// </summary>
        internal TRecordStatusSet GetRecordStatus()
        {
            this.CheckActive();
            int Status;
            TRecordStatusSet Result = 0;
            if (base.State == Borland.Vcl.TDataSetState.dsCalcFields) {
                Status = System.Runtime.InteropServices.Marshal.ReadInt32(base.CalcBuffer, 17);
            }
            else {
                Status = System.Runtime.InteropServices.Marshal.ReadInt32(base.ActiveBuffer(), 17);
            }
            for (TRecordStatus I = TRecordStatus.rsOK; I <= TRecordStatus.rsDBDeleted; I++) {
                if (((int)Borland.Units.VclADODB.RecordStatusValues[(int)I] & Status) != 0) {
                    Result = Result | (TRecordStatusSet)(1 << (int)I);
                }
            }
            return Result;
        }
        
        internal string GetSort()
        {
            // Empty when no recordset exists.
            if (this.Recordset != null) {
                return this.Recordset.Sort;
            }
            return "";
        }
        
        internal void PropertyChanged()
        {
            // Suppressed while the component is being read from a stream; otherwise the
            // property-change event makes DataEvent mark IndexDefs as out of date.
            if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csReading) == 0) {
                this.DataEvent(Borland.Vcl.TDataEvent.dePropertyChange, null);
            }
        }
        
        /// <summary>
        /// ReadDesignerData and WriteDesignerData are the reader and writer that DefineProperties
        /// registers for DesignerData.
        /// </summary>
        internal void ReadDesignerData(Borland.Vcl.TReader Reader)
        {
            this.FDesignerData = Reader.ReadString();
        }
        
        internal void WriteDesignerData(Borland.Vcl.TWriter Writer)
        {
            Writer.WriteString(this.FDesignerData);
        }
        
        /// <summary>
        /// Rebuilds FIndexFields from the index definition while the dataset is active with an
        /// index name, and from Sort otherwise. For example, "[Last Name] DESC,City" becomes "[Last
        /// Name] DESC;City", then "[Last Name];City", and finally "Last Name;City".
        /// </summary>
        internal void RefreshIndexFields()
        {
            Borland.Vcl.TIndexDef IndexDef;
            string FieldNames;
            if (this.Active && !string.IsNullOrEmpty(this.IndexName)) {
                this.IndexDefs.Update();
                IndexDef = this.IndexDefs.Find(this.IndexName);
                if (IndexDef != null) {
                    // An index name with no matching definition gives an empty field list.
                    FieldNames = IndexDef.Fields;
                }
                else {
                    FieldNames = "";
                }
            }
            else {
                FieldNames = Borland.Vcl.Units.SysUtils.StringReplace(this.Sort, ",", ";", Borland.Vcl.TReplaceFlags.rfReplaceAll);
                FieldNames = Borland.Vcl.Units.SysUtils.StringReplace(FieldNames, " DESC", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
                FieldNames = Borland.Vcl.Units.SysUtils.StringReplace(FieldNames, " ASC", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
                FieldNames = Borland.Vcl.Units.SysUtils.StringReplace(FieldNames, "[", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
                FieldNames = Borland.Vcl.Units.SysUtils.StringReplace(FieldNames, "]", "", Borland.Vcl.TReplaceFlags.rfReplaceAll);
            }
            // The list is emptied and refilled from the names, so it never keeps entries from an
            // earlier index.
            this.FIndexFields.Clear();
            base.GetFieldList(this.FIndexFields, FieldNames);
        }
        
        internal void SetRecordset(Borland.Vcl._Recordset Value)
        {
            // The dataset is closed first, so assigning null simply leaves it closed.
            this.Close();
            if (Value != null) {
                try {
                    // The recordset must already be open, so its state must have bit 1 set. On any
                    // failure the dataset is closed again and the exception rethrown, so it is not
                    // left half-open.
                    if ((Value.State & 1) == 0) {
                        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SRecordsetNotOpen"), this);
                    }
                    this.FRecordsetObject = Value;
                    this.Open();
                }
                catch {
                    this.Close();
                    throw;
                }
            }
        }
        
        internal TCursorLocation GetCursorLocation()
        {
            if (Recordset != null) {
                // OleEnumToOrd maps the recordset's constant back to the enum ordinal. The getters
                // below refresh their cached fields the same way whenever a recordset exists.
                FCursorLocation = ((TCursorLocation)(Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.CursorLocationValues, Recordset.CursorLocation)));
            }
            return FCursorLocation;
        }
        
        internal void SetCursorLocation(TCursorLocation Value)
        {
            // Can be changed only while the dataset is inactive, since CheckInactive raises
            // otherwise; the change is announced through PropertyChanged.
            if (CursorLocation != Value) {
                CheckInactive();
                FCursorLocation = Value;
                PropertyChanged();
            }
        }
        
        internal TCursorType GetCursorType()
        {
            if (Recordset != null) {
                FCursorType = ((TCursorType)(Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.CursorTypeValues, Recordset.CursorType)));
            }
            return FCursorType;
        }
        
        internal void SetCursorType(TCursorType Value)
        {
            if (CursorType != Value) {
                CheckInactive();
                FCursorType = Value;
                PropertyChanged();
            }
        }
        
        internal TADOLockType GetLockType()
        {
            if (Recordset != null) {
                FLockType = ((TADOLockType)(Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.LockTypeValues, Recordset.LockType)));
            }
            return FLockType;
        }
        
        internal void SetLockType(TADOLockType Value)
        {
            // Also allowed only while the dataset is inactive, but this setter sends no
            // property-change notification.
            if (LockType != Value) {
                CheckInactive();
                FLockType = Value;
            }
        }
        
        internal TMarshalOption GetMarshalOptions()
        {
            if (Recordset != null) {
                FMarshalOptions = ((TMarshalOption)(Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.MarshalOptionValues, Recordset.MarshalOptions)));
            }
            return FMarshalOptions;
        }
        
        internal void SetMarshalOptions(TMarshalOption Value)
        {
            // Unlike the cursor settings, marshal options go straight to a live recordset and can
            // be changed while the dataset is open.
            if (Recordset != null) {
                Recordset.MarshalOptions = Borland.Units.VclADODB.MarshalOptionValues[((int)(Value))];
            }
            FMarshalOptions = Value;
        }

        internal int GetCacheSize()
        {
            if (Recordset != null) {
                FCacheSize = Recordset.CacheSize;
            }
            return FCacheSize;
        }
        
        internal void SetCacheSize(int Value)
        {
            // Applied at once to a live recordset, so the cache size can also change while the
            // dataset is open.
            FCacheSize = Value;
            if (Recordset != null) {
                Recordset.CacheSize = FCacheSize;
            }
        }
        
        internal int GetMaxRecords()
        {
            if (Recordset != null) {
                FMaxRecords = Recordset.MaxRecords;
            }
            return FMaxRecords;
        }
        
        internal void SetMaxRecords(int Value)
        {
            if (MaxRecords != Value) {
                CheckInactive();
                FMaxRecords = Value;
            }
        }

        internal TADOConnection GetConnection()
        {
            // Null when there is no command object, for example after Destroy has freed it.
            if (Command != null) {
                return Command.Connection;
            }
            return null;
        }
        
        internal string GetConnectionString()
        {
            return Command.ConnectionString;
        }
        
        internal void SetConnectionString(string Value)
        {
            // Assigning a different string is allowed only while the dataset is inactive. It first
            // detaches any connection component, so a connection string and a connection component
            // are not used together.
            if ((ConnectionString ?? "") != (Value ?? "")) {
                CheckInactive();
                Connection = null;
                Command.ConnectionString = Value;
            }
        }
        
        internal string GetMasterFields()
        {
            return MasterDataLink.FieldNames;
        }
        
        internal void SetMasterFields(string Value)
        {
            // A master-field list and a text filter cannot both be set, since SetDetailFilter and
            // ActivateTextFilter both write the recordset's Filter.
            if (!string.IsNullOrEmpty(Value) && !string.IsNullOrEmpty(Filter)) {
                Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SNoDetailFilter"), this);
            }
            MasterDataLink.FieldNames = Value;
        }
        
        internal bool GetPrepared()
        {
            return Command.Prepared != (Borland.Delphi.WordBool)0;
        }
        
        internal void SetPrepared(bool Value)
        {
            // The true value sent to the command is -1.
            Command.Prepared = (Borland.Delphi.WordBool)(Value ? -1 : 0);
        }
        
        internal void SetSort(string Value)
        {
            // Requires an active dataset. The recordset is aligned with the current record before
            // the sort changes and the buffers are resynced afterwards.
            CheckActive();
            base.UpdateCursorPos();
            InternalSetSort(Value);
            Resync(0);
        }
        
        protected internal virtual void SetConnection(TADOConnection Value)
        {
            // At design time the connection can change only while the dataset is inactive. At run
            // time it can change while the dataset is open, and FConnectionChanged then blocks
            // requeries until the next open.
            if (Connection != Value) {
                if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csDesigning) != 0) {
                    CheckInactive();
                }
                FConnectionChanged = this.Active;
                // An open dataset whose connection is set to null has its recordset's connection
                // detached.
                if ((this.Active & (Value == null))) {
                    this.Recordset.set_ActiveConnection(null);
                }
                // The old connection stops tracking this dataset before the command and the
                // recordset move to the new one.
                if ((Connection != null)) {
                    Connection.UnRegisterClient(this);
                }
                if ((Command != null)) {
                    Command.Connection = Value;
                }
                if ((Value != null)) {
                    Value.RegisterClient(this, null);
                    // The new connection is registered, and an open recordset is attached to it if
                    // the connection has an object.
                    if (Active && (Value.ConnectionObject != null)) {
                        Recordset.set_ActiveConnection(Value.ConnectionObject);
                    }
                }
                // No property-change event is sent while the component is loading.
                if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & Borland.Vcl.TComponentState.csLoading) == 0) {
                    DataEvent(Borland.Vcl.TDataEvent.dePropertyChange, ((object)(null)));
                }
            }
        }
        
        /// <summary>
        /// Contains the command text to execute against a data source.
        /// </summary>
        protected internal string GetCommandText()
        {
            string Result;
            Result = Command.CommandText;
            return Result;
        }
        
        /// <summary>
        /// Contains the command text to execute against a data source.
        /// </summary>
        protected internal void SetCommandText(string Value)
        {
            // The text can change only while the dataset is inactive; the change is announced
            // through PropertyChanged.
            if (((CommandText ?? "") != (Value ?? ""))) {
                CheckInactive();
                Command.CommandText = Value;
                PropertyChanged();
            }
        }

        /// <summary>
        /// Specifies how long ADO waits while committing and executing commands before generating an error.
        /// </summary>
        internal int GetCommandTimeout()
        {
            int Result;
            Result = Command.CommandTimeout;
            return Result;
        }
        
        /// <summary>
        /// Specifies how long ADO waits while committing and executing commands before generating an error.
        /// </summary>
        internal void SetCommandTimeout(int Value)
        {
            Command.CommandTimeout = Value;
        }
        
        /// <summary>
        /// Specifies the type of command to perform with a command object.
        /// </summary>
        internal TCommandType GetCommandType()
        {
            TCommandType Result;
            // File and table-direct kinds are reported from FRSCommandType, because the command
            // object holds cmdUnknown for them.
            if ((FRSCommandType == TCommandType.cmdFile || FRSCommandType == TCommandType.cmdTableDirect)) {
                Result = FRSCommandType;
                return Result;
            }
            Result = Command.CommandType;
            return Result;
        }
        
        /// <summary>
        /// Specifies the type of command to perform with a command object.
        /// </summary>
        internal void SetCommandType(TCommandType Value)
        {
            // The value can change only while the dataset is inactive. File and table-direct kinds
            // are kept in FRSCommandType alone, and the command gets cmdUnknown.
            if ((CommandType != Value)) {
                CheckInactive();
                FRSCommandType = Value;
                if ((Value != TCommandType.cmdFile && Value != TCommandType.cmdTableDirect)) {
                    Command.CommandType = Value;
                }
                else {
                    Command.CommandType = TCommandType.cmdUnknown;
                }
                PropertyChanged();
            }
        }
        
        /// <summary>
        /// Specifies how to execute a command.
        /// </summary>
        internal TExecuteOptions GetExecuteOptions()
        {
            TExecuteOptions Result;
            Result = Command.ExecuteOptions;
            return Result;
        }
        
        /// <summary>
        /// Specifies how to execute a command.
        /// </summary>
        internal void SetExecuteOptions(TExecuteOptions Value)
        {
            Command.ExecuteOptions = Value;
        }
        
        internal bool GetParamCheck()
        {
            bool Result;
            Result = Command.ParamCheck;
            return Result;
        }
        
        internal void SetParamCheck(bool Value)
        {
            Command.ParamCheck = Value;
        }
        
        /// <summary>
        /// Contains the parameterized arguments of a command object.
        /// </summary>
        internal TParameters GetParameters()
        {
            TParameters Result;
            Result = Command.Parameters;
            return Result;
        }
        
        /// <summary>
        /// Contains the parameterized arguments of a command object.
        /// </summary>
        internal void SetParameters(TParameters Value)
        {
            // Assign copies the given parameters into the command's own collection; the reference
            // is not replaced.
            Command.Parameters.Assign(Value);
        }

        /// <summary>
        /// Commits or rolls back on the command's active connection. Connection flag 5 is lowered
        /// in the finally clause even if the call fails. With no active connection, nothing
        /// happens, the flag included.
        /// </summary>
        protected override void PSEndTransaction(bool Commit)
        {
            Borland.Vcl._Connection ActiveConnection = Command.CommandObject.get_ActiveConnection();
            if (ActiveConnection != null) {
                try {
                    if (Commit) {
                        ActiveConnection.CommitTrans();
                    }
                    else {
                        ActiveConnection.RollbackTrans();
                    }
                }
                finally {
                    SetConnectionFlag(5, false);
                }
            }
        }
        
        protected override void PSExecute()
        {
            Command.Execute();
        }
        
        /// <summary>
        /// Runs ASQL through a temporary command that shares this dataset's connection, with
        /// connection flag 5 raised and its previous value restored afterwards. When ResultSet is
        /// non-null it is replaced by a new TADODataSet wrapping the returned recordset and the
        /// method returns 0; otherwise the command runs without records and the affected row count
        /// comes back.
        /// </summary>
        protected override int PSExecuteStatement(string ASQL, Borland.Vcl.TParams AParams, ref object ResultSet)
        {
            TADOCommand Cmd;
            int RowsAffected = 0;
            bool SaveFlag = SetConnectionFlag(5, true);
            try {
                Cmd = new TADOCommand(this);
                try {
                    Cmd.CommandObject._set_ActiveConnection(Command.CommandObject.get_ActiveConnection());
                    // Parameter checking is switched off before the text is assigned.
                    Cmd.ParamCheck = false;
                    Cmd.CommandText = ASQL;
                    try {
                        // When the provider reports as many parameters as AParams holds, values
                        // are copied by position, with the data type adjusted where it differs;
                        // two provider parameters and two in AParams pair item 0 with item 0. A
                        // count mismatch or any exception falls back to copying AParams whole.
                        if (Cmd.Parameters.Refresh() && Cmd.Parameters.Count == AParams.Count) {
                            for (int I = 0; I < AParams.Count; I++) {
                                if (Cmd.Parameters.get_Items(I).DataType != AParams.get_Items(I).DataType) {
                                    Cmd.Parameters.get_Items(I).DataType = AParams.get_Items(I).DataType;
                                }
                                Cmd.Parameters.get_Items(I).Value = AParams.get_Items(I).Value;
                            }
                        }
                        else {
                            Cmd.Parameters.Assign(AParams);
                        }
                    }
                    catch {
                        Cmd.Parameters.Assign(AParams);
                    }
                    if (ResultSet != null) {
                        Borland.Vcl._Recordset RecordsetResult = Cmd.Execute();
                        ResultSet = new TADODataSet(null);
                        (ResultSet as TADODataSet).Recordset = RecordsetResult;
                    }
                    else {
                        // With no result set wanted, execution is told to return no records.
                        Cmd.ExecuteOptions = TExecuteOptions.eoExecuteNoRecords;
                        Cmd.Execute(ref RowsAffected, ref Borland.Units.VclADODB.EmptyParam);
                    }
                }
                finally {
                    Cmd.Free();
                }
            }
            finally {
                SetConnectionFlag(5, SaveFlag);
            }
            return RowsAffected;
        }
        
        protected override void PSGetAttributes(Borland.Vcl.TList List)
        {
            base.PSGetAttributes(List);
        }
        
        /// <summary>
        /// Picks the default order from IndexName, then IndexFieldNames, then the first primary
        /// index, then the first unique one, checking that each candidate's fields resolve. The
        /// result is a standalone copy created without a collection.
        /// </summary>
        protected override Borland.Vcl.TIndexDef PSGetDefaultOrder()
        {
            Borland.Vcl.TIndexDef DefIdx = null;
            IndexDefs.Update();
            try {
                if (!string.IsNullOrEmpty(IndexName)) {
                    DefIdx = IndexDefs.Find(IndexName);
                }
                else if (!string.IsNullOrEmpty(IndexFieldNames)) {
                    DefIdx = IndexDefs.GetIndexForFields(IndexFieldNames, false);
                }
                // A definition whose fields cannot be resolved is discarded by the catch clause,
                // so the primary and unique searches follow.
                if (DefIdx != null) {
                    base.GetFieldList((Borland.Vcl.TObjectList)null, DefIdx.Fields);
                }
            }
            catch {
                DefIdx = null;
            }
            if (DefIdx == null) {
                DefIdx = FindIndexByOption(this, Borland.Vcl.TIndexOption.ixPrimary);
            }
            if (DefIdx == null) {
                DefIdx = FindIndexByOption(this, Borland.Vcl.TIndexOption.ixUnique);
            }
            Borland.Vcl.TIndexDef Result;
            if (DefIdx != null) {
                Result = new Borland.Vcl.TIndexDef((Borland.Vcl.TCollection)null);
                Result.Assign(DefIdx);
            }
            else {
                Result = null;
            }
            return Result;
        }
        
        /// <summary>
        /// Uses the base key fields when there are any. Otherwise it takes the first unique index
        /// whose fields all exist in this dataset, or the first unique index at all while no fields
        /// are defined yet. If none qualifies, the result is empty.
        /// </summary>
        protected override string PSGetKeyFields()
        {
            bool Found;
            string Result = base.PSGetKeyFields();
            if (string.IsNullOrEmpty(Result)) {
                Found = false;
                IndexDefs.Update();
                for (int I = 0; I < IndexDefs.Count; I++) {
                    if ((IndexDefs.get_Items(I).Options & Borland.Vcl.TIndexOptions.ixUnique) != 0) {
                        Result = IndexDefs.get_Items(I).Fields;
                        Found = base.FieldCount == 0;
                        if (!Found) {
                            int Pos = 1;
                            // ExtractFieldName advances Pos through the semicolon list, so
                            // "ID;Code" checks ID and then Code, and stops at the first missing
                            // field.
                            while (Pos <= (Result == null ? 0 : Result.Length)) {
                                Found = base.FindField(Borland.Units.VclADODB.ExtractFieldName(Result, ref Pos)) != null;
                                if (!Found) {
                                    break;
                                }
                            }
                        }
                        if (Found) {
                            break;
                        }
                    }
                }
                if (!Found) {
                    Result = "";
                }
            }
            return Result;
        }
        
        protected override Borland.Vcl.TParams PSGetParams()
        {
            // One TParams is reused and refilled from Parameters on each call.
            if (FParams == null) {
                FParams = new Borland.Vcl.TParams(this);
            }
            FParams.Assign(Parameters);
            return FParams;
        }
        
        protected override string PSGetQuoteChar()
        {
            // An empty quote character means names are not quoted.
            return "";
        }
        
        protected override string PSGetTableName()
        {
            // Text commands derive the table name from their SQL, table kinds use the command text
            // itself, and any other kind reports none.
            switch (CommandType) {
                case TCommandType.cmdUnknown:
                case TCommandType.cmdText:
                    return Borland.Vcl.Units.DBCommon.GetTableNameFromSQL(CommandText);
                case TCommandType.cmdTable:
                case TCommandType.cmdTableDirect:
                    return CommandText;
                default:
                    return "";
            }
        }
        
        protected override Borland.Vcl.TIndexDefs PSGetIndexDefs(Borland.Vcl.TIndexOptions IndexTypes = Borland.Vcl.TIndexOptions.ixPrimary | Borland.Vcl.TIndexOptions.ixUnique | Borland.Vcl.TIndexOptions.ixDescending | Borland.Vcl.TIndexOptions.ixCaseInsensitive | Borland.Vcl.TIndexOptions.ixExpression | Borland.Vcl.TIndexOptions.ixNonMaintained)
        {
            return base.GetIndexDefs(IndexDefs, IndexTypes);
        }
        
        protected override Borland.Vcl.EUpdateError PSGetUpdateException(System.Exception E, Borland.Vcl.EUpdateError Prev)
        {
            int PrevErr;
            Borland.Vcl.EUpdateError Result;
            // OLE errors become update errors carrying the OLE error code and the previous error's
            // code, or 0 when there is no previous error; other exceptions go to the base
            // handling.
            if (E is Borland.Vcl.EOleException) {
                if (Prev != null) {
                    PrevErr = Prev.ErrorCode;
                }
                else {
                    PrevErr = 0;
                }
                Borland.Vcl.EOleException OleError = E as Borland.Vcl.EOleException;
                Result = new Borland.Vcl.EUpdateError(E.Message, "", OleError.ErrorCode, PrevErr, E);
            }
            else {
                Result = base.PSGetUpdateException(E, Prev);
            }
            return Result;
        }
        
        protected override bool PSInTransaction()
        {
            // Checks the connection component's transaction first and falls back to the object
            // context only when that reports none.
            bool Result;
            if (Connection != null) {
                Result = Connection.InTransaction;
            }
            else {
                Result = false;
            }
            if (!Result) {
                Result = InObjectContextTransaction();
            }
            return Result;
        }
        
        protected override bool PSIsSQLBased()
        {
            return true;
        }
        
        protected override bool PSIsSQLSupported()
        {
            return true;
        }
        
        protected override void PSReset()
        {
            base.PSReset();
        }
        
        protected override void PSSetParams(Borland.Vcl.TParams AParams)
        {
            // Table-type commands cannot take parameters, so the values become a filter through
            // FilterOnParams. Other types receive them as parameters and are closed, so the next
            // open runs with them. PSReset runs in both cases and when there are no parameters.
            if (AParams.Count > 0) {
                TCommandType CurrentType = CommandType;
                if (CurrentType == TCommandType.cmdTable || CurrentType == TCommandType.cmdTableDirect) {
                    FilterOnParams(AParams, this);
                }
                else {
                    Parameters.Assign(AParams);
                    base.Close();
                }
            }
            PSReset();
        }
        
        protected override void PSSetCommandText(string CommandText)
        {
            // Empty text is ignored and leaves the current command text.
            if (!string.IsNullOrEmpty(CommandText)) {
                this.CommandText = CommandText;
            }
        }
        
        protected override void PSStartTransaction()
        {
            // Flag 5 is raised before BeginTrans and lowered only if BeginTrans throws; after a
            // successful start it stays raised until PSEndTransaction lowers it.
            SetConnectionFlag(5, true);
            try {
                Command.CommandObject.get_ActiveConnection().BeginTrans();
            }
            catch {
                SetConnectionFlag(5, false);
                throw;
            }
        }
        
        protected override bool PSUpdateRecord(Borland.Vcl.TUpdateKind UpdateKind, Borland.Vcl.TDataSet Delta)
        {
            // Returning false reports that the dataset did not apply the update itself.
            return false;
        }
        
        protected override string PSGetCommandText()
        {
            return CommandText;
        }
        
        protected override Borland.Vcl.TPSCommandType PSGetCommandType()
        {
            switch (FCommand.CommandType) {
                case TCommandType.cmdText:
                    return Borland.Vcl.TPSCommandType.ctQuery;
                case TCommandType.cmdTable:
                case TCommandType.cmdFile:
                case TCommandType.cmdTableDirect:
                    return Borland.Vcl.TPSCommandType.ctTable;
                case TCommandType.cmdStoredProc:
                    return Borland.Vcl.TPSCommandType.ctStoredProc;
                default:
                    return Borland.Vcl.TPSCommandType.ctUnknown;
            }
        }
        
        /// <summary>
        /// Applies a filter to the recordset. On failure the cursor position is marked as changed
        /// and the exception rethrown.
        /// </summary>
        protected internal void ActivateTextFilter(string FilterText)
        {
            try {
                Recordset.Filter = FilterText;
            }
            catch {
                base.CursorPosChanged();
                throw;
            }
        }
        
        protected override System.IntPtr AllocRecordBuffer()
        {
            // The buffer is allocated at FRecBufSize and zero-filled, so every slot's tag starts
            // at 0, the value GetFieldData takes to mean that a slot has not been fetched yet.
            System.IntPtr Result = Borland.Units.VclADODB.NativeBuffers.AllocHGlobal(FRecBufSize);
            Borland.Vcl.Units.DBCommon.InitializeBuffer(Result, FRecBufSize, (byte)0);
            return Result;
        }
        
        protected override void CheckActive()
        {
            // While an asynchronous open keeps the dataset in dsOpening, application messages are
            // pumped until the state changes, and only then does the normal active check run.
            while (base.State == Borland.Vcl.TDataSetState.dsOpening) {
                Borland.Vcl.Units.Db.DBApplication.ProcessMessages();
            }
            base.CheckActive();
        }
        
        protected override void CheckFieldCompatibility(Borland.Vcl.TField Field, Borland.Vcl.TFieldDef FieldDef)
        {
            bool Compatible;
            // String and wide-string types accept each other, the float, currency and BCD types
            // accept each other, and a variant field accepts any definition; only other
            // combinations reach the base check.
            switch (Field.DataType) {
                case Borland.Vcl.TFieldType.ftString:
                case Borland.Vcl.TFieldType.ftWideString:
                    Compatible = FieldDef.DataType == Borland.Vcl.TFieldType.ftString || FieldDef.DataType == Borland.Vcl.TFieldType.ftWideString;
                    break;
                case Borland.Vcl.TFieldType.ftFloat:
                case Borland.Vcl.TFieldType.ftCurrency:
                case Borland.Vcl.TFieldType.ftBCD:
                    Compatible = FieldDef.DataType == Borland.Vcl.TFieldType.ftFloat || FieldDef.DataType == Borland.Vcl.TFieldType.ftCurrency || FieldDef.DataType == Borland.Vcl.TFieldType.ftBCD;
                    break;
                case Borland.Vcl.TFieldType.ftVariant:
                    Compatible = true;
                    break;
                default:
                    Compatible = false;
                    break;
            }
            if (!Compatible) {
                base.CheckFieldCompatibility(Field, FieldDef);
            }
        }
        
        protected override unsafe void ClearCalcFields(System.IntPtr Buffer)
        {
            // Resets the slots of calculated and lookup fields to the null variant and leaves data
            // fields alone; nothing happens when there are no calculated fields.
            if (base.CalcFieldsSize > 0) {
                int DataStart = Buffer.ToInt32() + sizeof(TRecordHeader);
                for (int I = 0; I < base.Fields.Count; I++) {
                    Borland.Vcl.TField Field = base.Fields.get_Fields(I);
                    if (Field.FieldKind == Borland.Vcl.TFieldKind.fkCalculated || Field.FieldKind == Borland.Vcl.TFieldKind.fkLookup) {
                        System.Runtime.InteropServices.Marshal.StructureToPtr(Borland.Vcl.Units.ADOInt.NullVariantData, new System.IntPtr(DataStart + Field.Index * sizeof(Borland.Vcl.TOleVarData)), false);
                    }
                }
            }
        }
        
        protected override void DataEvent(Borland.Vcl.TDataEvent Event, object Info)
        {
            if (Event == Borland.Vcl.TDataEvent.deLayoutChange) {
                // On a layout change of an active dataset whose field checksum no longer matches
                // Reserved, Reserved is cleared. The next GetFieldData then recomputes the
                // checksum and resyncs through UpdateFieldListCheckSum.
                if (Active && base.Reserved != null && Borland.Units.VclADODB.FieldListCheckSum(this) != (int)base.Reserved) {
                    base.Reserved = null;
                }
            }
            else if (Event == Borland.Vcl.TDataEvent.dePropertyChange) {
                // A property change marks the index definitions as out of date, so the next Update
                // reloads them.
                IndexDefs.Updated = false;
            }
            base.DataEvent(Event, Info);
        }
        
        protected internal void DeactivateFilters()
        {
            // Clearing the recordset's filter leaves the Filtered and Filter properties unchanged.
            Recordset.Filter = "";
        }
        
        protected override void DefChanged(object Sender)
        {
            FStoreDefs = true;
        }
        
        protected override void DefineProperties(Borland.Vcl.TFiler Filer)
        {
            base.DefineProperties(Filer);
            // DesignerData is written only when DesignerDataChanged says it differs from the
            // ancestor or is non-empty.
            Filer.DefineProperty("DesignerData", new Borland.Vcl.TReaderProc(ReadDesignerData), new Borland.Vcl.TWriterProc(WriteDesignerData), DesignerDataChanged(this, Filer));
        }
        
        protected internal virtual void DestroyLookupCursor()
        {
            // Drops both clones; the next Locate, Lookup or FindRecord creates a new one from the
            // recordset as it is then.
            FLookupCursor = null;
            FFindCursor = null;
        }
        
        protected override void DoOnNewRecord()
        {
            // Writes 1 into the status word of the new record's header, the same word
            // GetRecordStatus and GetFieldData read at offset 17.
            System.Runtime.InteropServices.Marshal.WriteInt32(base.ActiveBuffer(), 17, 1);
            FModifiedFields.Clear();
            if (MasterDataLink.Active && MasterDataLink.Fields.Count > 0) {
                Borland.Vcl.TField Field;
                for (int I = 0; I < MasterDataLink.Fields.Count; I++) {
                    if (IndexFieldCount > I) {
                        Field = this[I];
                    }
                    else {
                        Field = base.FindField((MasterDataLink.Fields.get_Items(I) as Borland.Vcl.TField).FieldName);
                    }
                    if (Field != null) {
                        Field.Assign(MasterDataLink.Fields.get_Items(I) as Borland.Vcl.TField);
                    }
                }
            }
            base.DoOnNewRecord();
        }
        
        protected internal void EnableEvents()
        {
            // Subscribes only when at least one of the eleven notification handlers is set. A
            // table-direct command with a server-side cursor raises an error instead, and the
            // subscription cookie is kept in FEventsID.
            if (FOnWillChangeField != null || FOnFieldChangeComplete != null || FOnWillChangeRecord != null || FOnRecordChangeComplete != null || FOnWillChangeRecordset != null || FOnRecordsetChangeComplete != null || FOnWillMove != null || FOnMoveComplete != null || FOnEndOfRecordset != null || FOnFetchComplete != null || FOnFetchProgress != null) {
                if (CommandType == TCommandType.cmdTableDirect && CursorLocation == TCursorLocation.clUseServer) {
                    Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SEventsNotSupported"), null);
                }
                ConnectionPoint().Advise(this, out FEventsID);
            }
        }
        
        /// <summary>
        /// Moves to the first, last, next or previous record. An unfiltered dataset searches
        /// through the FFindCursor clone, which has the Filter text applied, and carries the
        /// position back by bookmark; a Filtered dataset moves the recordset directly. Any failure
        /// leaves Found false, and DoAfterScroll runs only on success.
        /// </summary>
        protected override bool FindRecord(bool Restart, bool GoForward)
        {
            base.CheckBrowseMode();
            base.SetFound(false);
            base.UpdateCursorPos();
            base.CursorPosChanged();
            DoBeforeScroll();
            Borland.Vcl._Recordset Cursor;
            if (!Filtered) {
                if (Restart) {
                    FFindCursor = null;
                }
                if (FFindCursor == null) {
                    FFindCursor = Recordset.Clone(1u);
                    FFindCursor.Filter = Filter;
                }
                else if (!Restart) {
                    // A continuing search starts from the dataset's current record instead of
                    // where the clone stopped last time.
                    FFindCursor.Bookmark = Recordset.Bookmark;
                }
                Cursor = FFindCursor;
            }
            else {
                Cursor = Recordset;
            }
            try {
                if (GoForward) {
                    if (Restart) {
                        Cursor.MoveFirst();
                    }
                    else {
                        Cursor.MoveNext();
                    }
                }
                else if (Restart) {
                    Cursor.MoveLast();
                }
                else {
                    Cursor.MovePrevious();
                }
                if (Cursor != Recordset) {
                    Recordset.Bookmark = FFindCursor.Bookmark;
                }
                Resync(Borland.Vcl.TResyncMode.rmExact | Borland.Vcl.TResyncMode.rmCenter);
                base.SetFound(true);
            }
            catch {
            }
            bool Result = base.Found;
            if (Result) {
                DoAfterScroll();
            }
            return Result;
        }
        
        protected override unsafe void FreeRecordBuffer(ref System.IntPtr Buffer)
        {
            // The bookmark variant at the buffer start is cleared and each field slot is finalized
            // before the memory is freed.
            Borland.Vcl.Units.ActiveX.VariantClear(Buffer);
            if (base.Fields.Count > 0) {
                Borland.Vcl.Units.WinUtils.FinalizeNativeVariants(Buffer, sizeof(TRecordHeader), base.Fields.Count);
            }
            Borland.Units.VclADODB.NativeBuffers.FreeHGlobal(Buffer);
        }
        
        /// <summary>
        /// Chooses the buffer that field reads and writes use in the current state. It returns
        /// false with Zero while browsing an empty dataset, while browsing without bookmarks at
        /// EOF, and in unlisted states.
        /// </summary>
        protected internal bool GetActiveRecBuf(ref System.IntPtr RecBuf)
        {
            switch (base.State) {
                case Borland.Vcl.TDataSetState.dsBrowse:
                case Borland.Vcl.TDataSetState.dsBlockRead:
                    if (base.IsEmpty() || (base.BookmarkSize == 0 && Recordset.EOF != (Borland.Delphi.WordBool)0)) {
                        RecBuf = System.IntPtr.Zero;
                    }
                    else {
                        RecBuf = base.ActiveBuffer();
                    }
                    break;
                case Borland.Vcl.TDataSetState.dsEdit:
                case Borland.Vcl.TDataSetState.dsInsert:
                case Borland.Vcl.TDataSetState.dsNewValue:
                    RecBuf = base.ActiveBuffer();
                    break;
                case Borland.Vcl.TDataSetState.dsCalcFields:
                case Borland.Vcl.TDataSetState.dsInternalCalc:
                    RecBuf = base.CalcBuffer;
                    break;
                case Borland.Vcl.TDataSetState.dsFilter:
                    RecBuf = FFilterBuffer;
                    break;
                default:
                    RecBuf = System.IntPtr.Zero;
                    break;
            }
            return RecBuf != System.IntPtr.Zero;
        }
        
        protected override unsafe void GetBookmarkData(System.IntPtr Buffer, ref System.IntPtr Data)
        {
            // The bookmark is the header's first member, so the variant at the buffer start is
            // copied.
            Borland.Vcl.Units.DBCommon.CopyBuffer(Buffer, Data, (uint)sizeof(Borland.Vcl.TOleVarData));
        }
        
        protected override Borland.Vcl.TBookmarkFlag GetBookmarkFlag(System.IntPtr Buffer)
        {
            // Byte 16 of the header holds the flag; SetBookmarkFlag and InternalSetToRecord use
            // the same byte.
            return (Borland.Vcl.TBookmarkFlag)System.Runtime.InteropServices.Marshal.ReadByte(Buffer, 16);
        }
        
        protected override bool GetCanModify()
        {
            // Modifiability comes straight from the recordset's report for option mask 16809984.
            return Recordset.Supports(16809984u) != (Borland.Delphi.WordBool)0;
        }
        
        protected override Borland.Vcl.TDataSource GetDataSource()
        {
            return MasterDataLink.DataSource;
        }
        
        protected override int GetRecNo()
        {
            CheckActive();
            int Result;
            // -1 while the dataset is empty or inserting. A stored -2, written by
            // InternalGetRecord while controls were disabled, is resolved by moving the recordset
            // to that record and reading its absolute position; the buffer keeps -2.
            if (base.IsEmpty() || base.State == Borland.Vcl.TDataSetState.dsInsert) {
                Result = -1;
            }
            else {
                System.IntPtr RecBuf;
                if (base.State == Borland.Vcl.TDataSetState.dsCalcFields) {
                    RecBuf = base.CalcBuffer;
                }
                else {
                    RecBuf = base.ActiveBuffer();
                }
                Result = System.Runtime.InteropServices.Marshal.ReadInt32(RecBuf, 21);
                if (Result == -2) {
                    InternalSetToRecord(RecBuf);
                    base.CursorPosChanged();
                    Result = (int)Recordset.AbsolutePosition;
                }
            }
            return Result;
        }
        
        protected override Borland.Vcl.TGetResult GetRecord(System.IntPtr Buffer, Borland.Vcl.TGetMode GetMode, bool DoCheck)
        {
            // Without bookmarks the dataset can hold only one buffer, so a larger buffer count is
            // an error.
            if (base.BookmarkSize == 0 && base.BufferCount > 1) {
                Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SBookmarksRequired"), null);
            }
            Borland.Vcl.TGetResult Result;
            // With a filter handler the loop fetches until a record is accepted or the fetch stops
            // returning grOK. In gmCurrent a rejected record gives grError instead of a move. For
            // example, in gmNext a rejected first record and an accepted second one cost two
            // fetches and end with grOK.
            if (Filtered && get_OnFilterRecord() != null) {
                FFilterBuffer = Buffer;
                Borland.Vcl.TDataSetState SaveState = base.SetTempState(Borland.Vcl.TDataSetState.dsFilter);
                try {
                    bool Accept = true;
                    do {
                        Result = InternalGetRecord(Buffer, GetMode, DoCheck);
                        if (Result == Borland.Vcl.TGetResult.grOK) {
                            get_OnFilterRecord()(this, ref Accept);
                            if (!Accept && GetMode == Borland.Vcl.TGetMode.gmCurrent) {
                                Result = Borland.Vcl.TGetResult.grError;
                            }
                        }
                    } while (!Accept && Result == Borland.Vcl.TGetResult.grOK);
                }
                catch {
                    // Errors inside the filter loop are reported through the application handler
                    // and end as grError, so the temporary state is still restored below.
                    Borland.Units.VclADODB.ApplicationHandleException(this);
                    Result = Borland.Vcl.TGetResult.grError;
                }
                base.RestoreState(SaveState);
            }
            else {
                Result = InternalGetRecord(Buffer, GetMode, DoCheck);
            }
            return Result;
        }
        
        protected override object GetStateFieldValue(Borland.Vcl.TDataSetState State, Borland.Vcl.TField Field)
        {
            // Null unless the dataset is non-empty and in browse or edit state; otherwise old and
            // current values come from the recordset field, after the cursor is aligned.
            if (base.IsEmpty() || !(base.State == Borland.Vcl.TDataSetState.dsBrowse || base.State == Borland.Vcl.TDataSetState.dsEdit)) {
                return Borland.Vcl.Units.Variants.Null();
            }
            base.UpdateCursorPos();
            switch (State) {
                case Borland.Vcl.TDataSetState.dsOldValue:
                    return Borland.Vcl.OleVariantHelper.op_Implicit(Recordset.Fields[Field.FieldNo - 1].OriginalValue);
                case Borland.Vcl.TDataSetState.dsCurValue:
                    return Borland.Vcl.OleVariantHelper.op_Implicit(Recordset.Fields[Field.FieldNo - 1].UnderlyingValue);
                default:
                    return base.GetStateFieldValue(State, Field);
            }
        }
        
        protected override void InternalAddRecord(System.IntPtr Buffer, bool Append)
        {
            if (Append) {
                // An appended record is marked bfEOF and then posted the same way as an insert.
                SetBookmarkFlag(Buffer, Borland.Vcl.TBookmarkFlag.bfEOF);
            }
            InternalPost();
        }
        
        protected override void InternalCancel()
        {
            // Only the edit held by the lock clone is cancelled here.
            ReleaseLock();
        }
        
        protected override void InternalClose()
        {
            // The order matters: fields are unbound and default fields destroyed, the index list
            // and the clones are dropped, and notifications are unsubscribed while the recordset
            // is still open and referenced, because ConnectionPoint reads Recordset. Only after
            // that is the recordset dropped, the filter state reset and connection flag 1 lowered.
            base.BindFields(false);
            if (base.DefaultFields) {
                DestroyFields();
            }
            FIndexFields.Clear();
            DestroyLookupCursor();
            if ((RecordsetState & TObjectStates.stOpen) != 0 && FEventsID > 0) {
                ConnectionPoint().Unadvise(FEventsID);
                FEventsID = 0;
            }
            FFindCursor = null;
            FRecordsetObject = null;
            FFilterGroup = TFilterGroup.fgUnassigned;
            FDetailFilter = "";
            SetConnectionFlag(1, false);
        }
        
        protected override void InternalDelete()
        {
            // DoRecordsetDelete is called for the current record only, unlike DeleteRecords, which
            // passes the caller's choice.
            Borland.Units.VclADODB.DoRecordsetDelete(this, TAffectRecords.arCurrent);
        }
        
        /// <summary>
        /// With lock type 2, this takes a clone at the current record and rewrites the first field
        /// with one of the attribute bits in 12 to its current value. That leaves an edit pending
        /// on the clone, which ReleaseLock cancels. The modified-field list is cleared in every
        /// case.
        /// </summary>
        protected override void InternalEdit()
        {
            FModifiedFields.Clear();
            if (FRecordsetObject.LockType == 2u) {
                base.UpdateCursorPos();
                FLockCursor = FRecordsetObject.Clone(uint.MaxValue);
                FLockCursor.Bookmark = FRecordsetObject.Bookmark;
                for (int I = 0; I < FLockCursor.Fields.Count; I++) {
                    if ((12 & Recordset.Fields[I].Attributes) != 0) {
                        FLockCursor.Fields[I].Value = FLockCursor.Fields[I].Value;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// After MoveFirst it steps back one row when not at BOF and option 512 is supported,
        /// leaving the cursor before the first row; the next gmNext fetch then lands on row 1. At
        /// BOF already, nothing moves.
        /// </summary>
        protected override void InternalFirst()
        {
            if (Recordset.BOF == (Borland.Delphi.WordBool)0) {
                Recordset.MoveFirst();
                if (Recordset.Supports(512u) != (Borland.Delphi.WordBool)0 && Recordset.BOF == (Borland.Delphi.WordBool)0) {
                    Recordset.MovePrevious();
                }
            }
        }
        
        /// <summary>
        /// Fills one buffer for GetRecord. A detail whose parent or master is empty or inserting
        /// reports EOF without touching the recordset. Otherwise it moves according to GetMode,
        /// writes the header, finalizes the field slots and computes calculated fields. Errors are
        /// rethrown when DoCheck is set and become grError otherwise.
        /// </summary>
        protected internal unsafe Borland.Vcl.TGetResult InternalGetRecord(System.IntPtr Buffer, Borland.Vcl.TGetMode GetMode, bool DoCheck)
        {
            Borland.Vcl.TGetResult Result;
            TRecordHeader Header = default(TRecordHeader);
            if ((FParentDataSet != null && FParentDataSet.Active && (FParentDataSet.IsEmpty() || FParentDataSet.State == Borland.Vcl.TDataSetState.dsInsert)) || (MasterDataLink.Active && (DataSource.DataSet.IsEmpty() || DataSource.DataSet.State == Borland.Vcl.TDataSetState.dsInsert))) {
                Result = Borland.Vcl.TGetResult.grEOF;
            }
            else {
                try {
                    Result = Borland.Vcl.TGetResult.grOK;
                    switch (GetMode) {
                        case Borland.Vcl.TGetMode.gmNext:
                            // An inactive dataset without bookmarks reads the current row without
                            // moving first.
                            if (base.State != Borland.Vcl.TDataSetState.dsInactive || base.BookmarkSize > 0) {
                                if (Recordset.EOF == (Borland.Delphi.WordBool)0) {
                                    Recordset.MoveNext();
                                }
                            }
                            if (Recordset.EOF != (Borland.Delphi.WordBool)0) {
                                Result = Borland.Vcl.TGetResult.grEOF;
                            }
                            // Without bookmarks the one active buffer's slots are finalized, so
                            // its fields are fetched again for the new row.
                            if (base.BookmarkSize == 0) {
                                Borland.Vcl.Units.WinUtils.FinalizeNativeVariants(base.ActiveBuffer(), sizeof(TRecordHeader), base.Fields.Count);
                            }
                            break;
                        case Borland.Vcl.TGetMode.gmPrior:
                            if (Recordset.BOF == (Borland.Delphi.WordBool)0) {
                                Recordset.MovePrevious();
                            }
                            if (Recordset.BOF != (Borland.Delphi.WordBool)0) {
                                Result = Borland.Vcl.TGetResult.grBOF;
                            }
                            break;
                        case Borland.Vcl.TGetMode.gmCurrent:
                            // EOF is checked after BOF, so a recordset at both reports grEOF.
                            if (Recordset.BOF != (Borland.Delphi.WordBool)0) {
                                Result = Borland.Vcl.TGetResult.grBOF;
                            }
                            if (Recordset.EOF != (Borland.Delphi.WordBool)0) {
                                Result = Borland.Vcl.TGetResult.grEOF;
                            }
                            break;
                    }
                    if (Result == Borland.Vcl.TGetResult.grOK) {
                        Header.RecordStatus = Recordset.Status;
                        // A bookmark is kept only when bookmarks are in use and the status lacks
                        // bit 4; otherwise the flag marks the record as having none.
                        if (base.BookmarkSize > 0 && (4 & Header.RecordStatus) == 0) {
                            Header.BookmarkFlag = Borland.Vcl.TBookmarkFlag.bfCurrent;
                            Header.Bookmark = Recordset.Bookmark;
                            if (base.ControlsDisabled()) {
                                // While controls are disabled, -2 defers the position lookup to
                                // GetRecNo.
                                Header.RecordNumber = -2;
                            }
                            else {
                                Header.RecordNumber = (int)Recordset.AbsolutePosition;
                            }
                        }
                        else {
                            Header.BookmarkFlag = BookmarkFlagNA;
                        }
                        System.Runtime.InteropServices.Marshal.StructureToPtr(Header, Buffer, false);
                        // The field slots are finalized after the header is written; GetFieldData
                        // fetches any slot whose tag reads 0 from the recordset.
                        Borland.Vcl.Units.WinUtils.FinalizeNativeVariants(Buffer, sizeof(TRecordHeader), base.Fields.Count);
                        GetCalcFields(Buffer);
                    }
                }
                catch {
                    if (DoCheck) {
                        throw;
                    }
                    Result = Borland.Vcl.TGetResult.grError;
                }
            }
            return Result;
        }
        
        protected override void InternalGotoBookmark(System.IntPtr Bookmark)
        {
            Borland.Vcl.TOleVarData Value = default(Borland.Vcl.TOleVarData);
            // A zero pointer leaves the default variant, which is then assigned as the bookmark.
            if (Bookmark != System.IntPtr.Zero) {
                Value = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(Bookmark, typeof(Borland.Vcl.TOleVarData));
            }
            Recordset.Bookmark = Value;
        }
        
        protected override void InternalHandleException()
        {
            Borland.Units.VclADODB.ApplicationHandleException(this);
        }
        
        protected override void InternalInitFieldDefs()
        {
            // The definitions are rebuilt from the recordset's fields. The auto-increment property
            // is looked up once, on the first field, and the result is shared by every AddFieldDef
            // call; with no fields nothing is added.
            FieldDefs.Clear();
            TFieldDefsParams Params = default(TFieldDefsParams);
            int Count = Recordset.Fields.Count;
            if (Count > 0) {
                Params.HasAutoIncProp = Borland.Units.VclADODB.PropertyExists(Recordset.Fields[0].Properties, SIsAutoInc);
            }
            for (int I = 0; I < Count; I++) {
                AddFieldDef(ref Params, this, Recordset.Fields[I], FieldDefs);
            }
        }
        
        protected override unsafe void InternalInitRecord(System.IntPtr Buffer)
        {
            // Every slot after the header is set to the null variant, so with 3 fields the slots
            // at header, header + one variant and header + two variants are reset; the header
            // itself is left alone.
            int DataStart = Buffer.ToInt32() + sizeof(TRecordHeader);
            for (int I = 0; I < base.Fields.Count; I++) {
                System.Runtime.InteropServices.Marshal.StructureToPtr(Borland.Vcl.Units.ADOInt.NullVariantData, new System.IntPtr(DataStart + I * sizeof(Borland.Vcl.TOleVarData)), false);
            }
        }
        
        /// <summary>
        /// Nothing happens at insert time; InternalPost creates the recordset row with AddNew.
        /// </summary>
        protected override void InternalInsert()
        {
        }
        
        protected override void InternalLast()
        {
            // After MoveLast it steps once past the last row, so the next gmPrior fetch lands on
            // it.
            if (Recordset.EOF == (Borland.Delphi.WordBool)0) {
                Recordset.MoveLast();
                if (Recordset.EOF == (Borland.Delphi.WordBool)0) {
                    Recordset.MoveNext();
                }
            }
        }
        
        protected override unsafe void InternalOpen()
        {
            // A forward-only cursor makes the dataset unidirectional. Bookmarks are enabled, with
            // the size of one variant, only when option 8192 is supported.
            base.SetUniDirectional(CursorType == TCursorType.ctOpenForwardOnly);
            if (Recordset.Supports(8192u) != (Borland.Delphi.WordBool)0) {
                base.BookmarkSize = sizeof(Borland.Vcl.TOleVarData);
            }
            else {
                base.BookmarkSize = 0;
            }
            FieldDefs.Updated = false;
            FieldDefs.Update();
            if (base.DefaultFields) {
                CreateFields();
            }
            // The checksum is stored before binding, so DataEvent can detect a later layout
            // change.
            base.Reserved = Borland.Units.VclADODB.FieldListCheckSum(this);
            base.BindFields(true);
            // The buffer size needs the final field count; 3 fields give sizeof(TRecordHeader) + 3
            // * sizeof(TOleVarData) bytes.
            FRecBufSize = sizeof(TRecordHeader) + base.Fields.Count * sizeof(Borland.Vcl.TOleVarData);
            // PrepareCursor applies the sort, detail filter and filter and positions the cursor.
            PrepareCursor();
        }
        
        /// <summary>
        /// Sends the buffer to the recordset: editing writes the modified fields into the current
        /// row, and inserting adds a row first. Any error becomes a database error with the same
        /// message, so SyncCursorAfterPost runs only after success.
        /// </summary>
        protected override void InternalPost()
        {
            base.InternalPost();
            base.UpdateCursorPos();
            try {
                if (base.State == Borland.Vcl.TDataSetState.dsEdit) {
                    PostModifiedFields(this);
                }
                else {
                    Recordset.AddNew(Borland.Units.VclADODB.EmptyParam, Borland.Units.VclADODB.EmptyParam);
                    try {
                        PostModifiedFields(this);
                    }
                    catch {
                        // When writing into a new row fails and the recordset is at both EOF and
                        // BOF while still holding rows and the dataset is at Eof, the recordset
                        // moves to its last row before the error goes on.
                        if (Recordset.EOF != (Borland.Delphi.WordBool)0 && Recordset.BOF != (Borland.Delphi.WordBool)0 && Recordset.RecordCount > 0 && base.Eof) {
                            Recordset.MoveLast();
                        }
                        throw;
                    }
                }
            }
            catch (System.Exception E) {
                Borland.Vcl.Units.Db.DatabaseError(E.Message, null);
            }
            SyncCursorAfterPost(this);
        }
        
        protected override void InternalRefresh()
        {
            // The recordset resyncs in place when it supports option 131072; otherwise the dataset
            // requeries.
            if (Recordset.Supports(131072u) != (Borland.Delphi.WordBool)0) {
                Recordset.Resync(3u, 2u);
            }
            else {
                InternalRequery(0);
            }
        }
        
        protected internal void InternalRequery(TExecuteOptions Options = 0)
        {
            // Requerying after a connection switch on an open dataset is refused. If a failed
            // requery leaves the recordset closed, the dataset closes too before the error goes
            // on; success drops both clones.
            if (FConnectionChanged) {
                Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SCantRequery"), null);
            }
            try {
                Recordset.Requery(Borland.Units.VclADODB.ExecuteOptionsToOrd(Options));
            }
            catch {
                if (Recordset.State == 0) {
                    base.Close();
                }
                throw;
            }
            DestroyLookupCursor();
        }
        
        /// <summary>
        /// Changes the recordset's sort and then rebuilds the index field list from it.
        /// </summary>
        protected internal void InternalSetSort(string Value)
        {
            Recordset.Sort = Value;
            RefreshIndexFields();
        }
        
        protected override void InternalSetToRecord(System.IntPtr Buffer)
        {
            // Moves only for bfCurrent and bfInserted. The buffer itself is passed as the bookmark
            // because the header begins with the bookmark variant.
            Borland.Vcl.TBookmarkFlag Flag = (Borland.Vcl.TBookmarkFlag)System.Runtime.InteropServices.Marshal.ReadByte(Buffer, 16);
            if (Flag == Borland.Vcl.TBookmarkFlag.bfCurrent || Flag == Borland.Vcl.TBookmarkFlag.bfInserted) {
                InternalGotoBookmark(Buffer);
            }
        }
        
        protected override void Loaded()
        {
            // Errors raised while loading are reported through the application handler and do not
            // propagate.
            try {
                base.Loaded();
            }
            catch {
                Borland.Units.VclADODB.ApplicationHandleException(this);
            }
        }
        
        /// <summary>
        /// Searches a clone. Client cursors sort it on the key fields. A single key uses Find;
        /// several keys build an AND filter where only the last term can be partial. A match either
        /// moves the main recordset by bookmark or copies the clone's data fields into the
        /// temporary buffer for Lookup, and any exception yields false.
        /// </summary>
        protected internal unsafe bool LocateRecord(string KeyFields, object KeyValues, Borland.Vcl.TLocateOptions Options, bool SyncCursor)
        {
            base.CheckBrowseMode();
            base.UpdateCursorPos();
            base.CursorPosChanged();
            int I;
            Borland.Vcl.TField Field;
            bool Result;
            byte[] FieldBytes;
            System.IntPtr Buffer = base.TempBuffer();
            int FieldCount;
            bool Partial = (Options & Borland.Vcl.TLocateOptions.loPartialKey) != 0;
            Borland.Vcl.TObjectList KeyFieldList = new Borland.Vcl.TObjectList(false);
            DoBeforeScroll();
            string SortText = null, FieldFilter, FilterText = null;
            try {
                try {
                    base.GetFieldList(KeyFieldList, KeyFields);
                    if (FLookupCursor == null) {
                        FLookupCursor = Recordset.Clone(1u);
                    }
                    // Names with spaces are bracketed, so fields "Last Name" and ID give "[Last
                    // Name],ID," before the trailing comma is removed. The clone is re-sorted only
                    // when its sort differs.
                    if (CursorLocation == TCursorLocation.clUseClient) {
                        for (I = 0; I < KeyFieldList.Count; I++) {
                            Field = KeyFieldList.get_Items(I) as Borland.Vcl.TField;
                            if (Borland.Delphi.Units.System.Pos(" ", Field.FieldName) > 0) {
                                SortText = Borland.Vcl.Units.SysUtils.Format("%s[%s],", new object[] { SortText, Field.FieldName });
                            }
                            else {
                                SortText = Borland.Vcl.Units.SysUtils.Format("%s%s,", new object[] { SortText, Field.FieldName });
                            }
                        }
                        if (SortText == null) {
                            SortText = string.Empty;
                        }
                        SortText = SortText.Substring(0, SortText.Length - 1);
                        if ((FLookupCursor.Sort ?? "") != SortText) {
                            FLookupCursor.Sort = SortText;
                        }
                    }
                    FLookupCursor.Filter = "";
                    FFilterBuffer = Buffer;
                    // The criteria are built in dsFilter with FFilterBuffer pointing at the
                    // initialized temporary buffer, and browse state is restored afterwards.
                    base.SetTempState(Borland.Vcl.TDataSetState.dsFilter);
                    try {
                        InitRecord(Buffer);
                        FieldCount = KeyFieldList.Count;
                        if (FieldCount == 1) {
                            FLookupCursor.Find(Borland.Units.VclADODB.GetFilterStr(base.FieldByName(KeyFields), KeyValues, Partial), 0, 1u, Borland.Units.VclADODB.EmptyParam);
                        }
                        else {
                            for (I = 0; I < FieldCount; I++) {
                                // Partial matching applies only to the last key, so with two keys
                                // and loPartialKey only the second term is partial.
                                FieldFilter = Borland.Units.VclADODB.GetFilterStr(KeyFieldList.get_Items(I) as Borland.Vcl.TField, Borland.Vcl.OleVariantHelper.get_Items(KeyValues, new int[] { I }), Partial && I == FieldCount - 1);
                                if (!string.IsNullOrEmpty(FilterText)) {
                                    FilterText = string.Concat(FilterText, " AND ", FieldFilter);
                                }
                                else {
                                    FilterText = FieldFilter;
                                }
                            }
                            FLookupCursor.Filter = FilterText;
                        }
                    }
                    finally {
                        base.RestoreState(Borland.Vcl.TDataSetState.dsBrowse);
                    }
                }
                finally {
                    KeyFieldList.Free();
                }
                Result = FLookupCursor.EOF == (Borland.Delphi.WordBool)0;
                if (Result) {
                    // Moving the main recordset can still land on EOF or BOF, which turns the
                    // result back into false and marks the cursor position as changed.
                    if (SyncCursor) {
                        Recordset.Bookmark = FLookupCursor.Bookmark;
                        if (Recordset.EOF != (Borland.Delphi.WordBool)0 || Recordset.BOF != (Borland.Delphi.WordBool)0) {
                            Result = false;
                            base.CursorPosChanged();
                        }
                    }
                    else {
                        for (I = 0; I < base.Fields.Count; I++) {
                            Field = base.Fields.get_Fields(I);
                            if (Field.FieldKind == Borland.Vcl.TFieldKind.fkData) {
                                // Only data fields are copied, each into its slot in the temporary
                                // buffer.
                                FieldBytes = Borland.Vcl.Units.WinUtils.StructureToBytes(FLookupCursor.Fields[Field.FieldNo - 1].Value);
                                System.Runtime.InteropServices.Marshal.Copy(FieldBytes, 0, new System.IntPtr(Buffer.ToInt32() + sizeof(TRecordHeader) + Field.Index * sizeof(Borland.Vcl.TOleVarData)), FieldBytes == null ? 0 : FieldBytes.Length);
                            }
                        }
                    }
                }
            }
            catch {
                Result = false;
            }
            return Result;
        }
        
        protected internal virtual void MasterChanged(object Sender)
        {
            // Without parameters the detail filter is rebuilt, and the dataset moves to the first
            // record only if the filter text changed. With parameters the query is run again
            // through RefreshParams.
            if (Active) {
                if (Parameters.Count == 0) {
                    base.CheckBrowseMode();
                    if (SetDetailFilter()) {
                        base.First();
                    }
                }
                else {
                    RefreshParams();
                }
            }
        }
        
        protected internal virtual void MasterDisabled(object Sender)
        {
            // Without parameters the recordset's filter is cleared when the master link is
            // disabled.
            if (Parameters.Count == 0) {
                base.CheckBrowseMode();
                DeactivateFilters();
            }
        }
        
        /// <summary>
        /// When no recordset was supplied, this builds and opens one, adding the command-type and
        /// execute-option values together for the options argument. While the opened recordset
        /// reports state 0, it moves to the next recordset; running out ends in an SNoResultSet
        /// error. A supplied recordset only gets notifications subscribed.
        /// </summary>
        protected override void OpenCursor(bool InfoQuery)
        {
            TCommandParams Params = default(TCommandParams);
            if (Recordset == null) {
                InitCommand(ref Params, this);
                CreateRecordset(ref Params, this);
                Recordset.Open(Params.Source, Params.ActiveConnection, Borland.Units.VclADODB.CursorTypeValues[(int)FCursorType], Borland.Units.VclADODB.LockTypeValues[(int)FLockType], (int)Borland.Units.VclADODB.CommandTypeValues[(int)CommandType] + Borland.Units.VclADODB.ExecuteOptionsToOrd(ExecuteOptions));
                while (Recordset.State == 0) {
                    try {
                        object RecordsAffected;
                        FRecordsetObject = Recordset.NextRecordset(out RecordsAffected);
                        if (Recordset == null) {
                            Borland.Vcl.Units.SysUtils.Abort();
                        }
                    }
                    catch {
                        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SNoResultSet"), this);
                    }
                }
            }
            else {
                EnableEvents();
            }
            // An asynchronous execution still in progress (state bit 4) puts the dataset in
            // dsOpening, which CheckActive waits on.
            if ((ExecuteOptions & TExecuteOptions.eoAsyncExecute) != 0 && (Recordset.State & 4) != 0) {
                base.SetState(Borland.Vcl.TDataSetState.dsOpening);
            }
            base.OpenCursor(false);
        }
        
        protected override void OpenCursorComplete()
        {
            base.OpenCursorComplete();
        }
        
        protected internal virtual void PrepareCursor()
        {
            // Applied in order: the stored field list as a sort, with ";" turned into ",", the
            // detail filter when there are no parameters, the text filter, and a move to the first
            // record when option 8704 is supported.
            if (!string.IsNullOrEmpty(FIndexFieldNames)) {
                InternalSetSort(Borland.Vcl.Units.SysUtils.StringReplace(FIndexFieldNames, ";", ",", Borland.Vcl.TReplaceFlags.rfReplaceAll));
            }
            if (MasterDataLink.Active && Parameters.Count == 0) {
                SetDetailFilter();
            }
            if (Filtered && !string.IsNullOrEmpty(Filter)) {
                ActivateTextFilter(Filter);
            }
            if (Recordset.Supports(8704u) != (Borland.Delphi.WordBool)0) {
                InternalFirst();
            }
        }
        
        protected internal void RefreshParams()
        {
            // Controls are disabled for the whole check. The query runs again only when the master
            // dataset is active, not in dsSetKey, and MasterParamsChanged reports a change;
            // EnableControls runs in the finally clause.
            base.DisableControls();
            try {
                if (MasterDataLink.DataSource != null) {
                    Borland.Vcl.TDataSet MasterDataSet = MasterDataLink.DataSource.DataSet;
                    if (MasterDataSet != null && MasterDataSet.Active && MasterDataSet.State != Borland.Vcl.TDataSetState.dsSetKey && MasterParamsChanged(this)) {
                        SetParamsFromCursor();
                        Requery(0);
                    }
                }
            }
            finally {
                base.EnableControls();
            }
        }
        
        protected internal void ReleaseLock()
        {
            // Does nothing when no lock clone exists.
            if (FLockCursor != null) {
                FLockCursor.CancelUpdate();
                FLockCursor = null;
            }
        }
        
        protected override void SetBlockReadSize(int Value)
        {
            base.SetBlockReadSize(Value);
            // Changing the block-read size resets the stored block-read pointer to Zero.
            FBlockReadInfo = System.IntPtr.Zero;
        }
        
        protected override void SetBookmarkFlag(System.IntPtr Buffer, Borland.Vcl.TBookmarkFlag Value)
        {
            System.Runtime.InteropServices.Marshal.WriteByte(Buffer, 16, (byte)Value);
        }
        
        /// <summary>
        /// A non-null Data copies the bookmark variant into the buffer start. A null one marks the
        /// buffer with BookmarkFlagNA and leaves the bookmark bytes unchanged.
        /// </summary>
        protected override unsafe void SetBookmarkData(System.IntPtr Buffer, System.IntPtr Data)
        {
            if (Data != System.IntPtr.Zero) {
                Borland.Vcl.Units.DBCommon.CopyBuffer(Data, Buffer, (uint)sizeof(Borland.Vcl.TOleVarData));
            }
            else {
                System.Runtime.InteropServices.Marshal.WriteByte(Buffer, 16, (byte)BookmarkFlagNA);
            }
        }
        
        protected internal virtual bool SetConnectionFlag(int Flag, bool Value)
        {
            // PSExecuteStatement keeps the returned value and passes it back afterwards to restore
            // the flag.
            return Command.SetConnectionFlag(Flag, Value);
        }
        
        protected internal virtual void SetDataSource(Borland.Vcl.TDataSource Value)
        {
            // Linking to a data source whose chain leads back to this dataset raises a
            // circular-link error.
            if (base.IsLinkedTo(Value)) {
                Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.DBConsts), "Borland.Vcl.DBConsts:SCircularDataLink"), this);
            }
            MasterDataLink.DataSource = Value;
        }
        
        protected internal bool SetDetailFilter()
        {
            Borland.Vcl.TField Field;
            string FieldFilter, FilterText = null;
            for (int I = 0; I < MasterDataLink.Fields.Count; I++) {
                if (IndexFieldCount > I) {
                    Field = this[I];
                }
                else {
                    Field = MasterDataLink.Fields.get_Items(I) as Borland.Vcl.TField;
                }
                FieldFilter = Borland.Units.VclADODB.GetFilterStr(Field, (MasterDataLink.Fields.get_Items(I) as Borland.Vcl.TField).Value, false);
                if (!string.IsNullOrEmpty(FilterText)) {
                    FilterText = string.Concat(FilterText, " AND ", FieldFilter);
                }
                else {
                    FilterText = FieldFilter;
                }
            }
            bool Result = (FDetailFilter ?? "") != (FilterText ?? "");
            if (Result) {
                FDetailFilter = FilterText;
                ActivateTextFilter(FilterText);
            }
            return Result;
        }
        
        protected override void SetFieldData(Borland.Vcl.TField Field, System.IntPtr Buffer)
        {
            SetFieldData(Field, Buffer, true);
        }
        
        /// <summary>
        /// Accepts writes only in states dsEdit through dsNewValue or dsInternalCalc. Real fields
        /// are checked for read-only (except in dsSetKey and dsFilter), validated and listed once
        /// in FModifiedFields. The converted value, or the null variant for a Zero buffer, goes
        /// into the field's slot.
        /// </summary>
        protected override unsafe void SetFieldData(Borland.Vcl.TField Field, System.IntPtr Buffer, bool NativeFormat)
        {
            Borland.Vcl.TOleVarData Data = default(Borland.Vcl.TOleVarData);
            System.IntPtr RecBuf = System.IntPtr.Zero;
            TFieldDataParams Params = default(TFieldDataParams);
            Params.NativeFormat = NativeFormat;
            Params.Buffer = Buffer;
            Params.Field = Field;
            Borland.Vcl.TDataSetState CurrentState = base.State;
            if (CurrentState < Borland.Vcl.TDataSetState.dsEdit || (CurrentState > Borland.Vcl.TDataSetState.dsNewValue && CurrentState != Borland.Vcl.TDataSetState.dsInternalCalc)) {
                Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.DBConsts), "Borland.Vcl.DBConsts:SNotEditing"), this);
            }
            GetActiveRecBuf(ref RecBuf);
            if (Field.FieldNo > 0) {
                if (Field.ReadOnly && base.State != Borland.Vcl.TDataSetState.dsSetKey && base.State != Borland.Vcl.TDataSetState.dsFilter) {
                    Borland.Vcl.Units.Db.DatabaseErrorFmt(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.DBConsts), "Borland.Vcl.DBConsts:SFieldReadOnly"), new object[] { Field.DisplayName }, null);
                }
                Field.Validate(Buffer);
                if (FModifiedFields.IndexOf(Field) == -1) {
                    FModifiedFields.Add(Field);
                }
            }
            if (Buffer == System.IntPtr.Zero) {
                Data = Borland.Vcl.Units.ADOInt.NullVariantData;
            }
            else {
                DataConvertToADO(this, ref Params, ref Data);
            }
            System.IntPtr DataPtr = new System.IntPtr(RecBuf.ToInt32() + sizeof(TRecordHeader) + Field.Index * sizeof(Borland.Vcl.TOleVarData));
            System.Runtime.InteropServices.Marshal.StructureToPtr(Data, DataPtr, false);
            CurrentState = base.State;
            // The field-change event is skipped for states dsCalcFields through dsNewValue and for
            // dsInternalCalc.
            if (CurrentState < Borland.Vcl.TDataSetState.dsCalcFields || (CurrentState > Borland.Vcl.TDataSetState.dsNewValue && CurrentState != Borland.Vcl.TDataSetState.dsInternalCalc)) {
                DataEvent(Borland.Vcl.TDataEvent.deFieldChange, Field);
            }
        }
        
        protected override void SetFiltered(bool Value)
        {
            // When the dataset is active, the change requires browse mode and drops the clones;
            // switching on applies the filter group if one is selected and the text filter
            // otherwise. The dataset then moves to the first record. While inactive only the flag
            // changes.
            if (Filtered != Value) {
                if (Active) {
                    base.CheckBrowseMode();
                    DestroyLookupCursor();
                    if (Value) {
                        if (FFilterGroup != TFilterGroup.fgUnassigned) {
                            Recordset.Filter = (int)Borland.Units.VclADODB.FilterGroupValues[(int)FFilterGroup];
                        }
                        else {
                            ActivateTextFilter(Filter);
                        }
                    }
                    else {
                        DeactivateFilters();
                    }
                    base.SetFiltered(Value);
                    base.First();
                }
                else {
                    base.SetFiltered(Value);
                }
            }
        }
        
        protected override void SetFilterOptions(Borland.Vcl.TFilterOptions Value)
        {
            // Only the empty options set is accepted; any option raises an error.
            if (Value != 0) {
                Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SNoFilterOptions"), null);
            }
        }
        
        protected override void SetFilterText(string Value)
        {
            // An unchanged value does nothing. With master fields and no parameters, a non-empty
            // filter raises an error. An active, filtered dataset applies or clears the filter at
            // once, drops the clones and moves to the first record. The text is then stored and
            // the filter group reset.
            if ((Filter ?? "") != (Value ?? "")) {
                if (Parameters.Count == 0 && !string.IsNullOrEmpty(Value) && !string.IsNullOrEmpty(MasterFields)) {
                    Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.LoadResourceString(typeof(Borland.Vcl.Units.ADOConst), "Borland.Vcl.ADOConst:SNoDetailFilter"), this);
                }
                if (Active && Filtered) {
                    base.CheckBrowseMode();
                    if (!string.IsNullOrEmpty(Value)) {
                        ActivateTextFilter(Value);
                    }
                    else {
                        DeactivateFilters();
                    }
                    DestroyLookupCursor();
                    base.First();
                }
                base.SetFilterText(Value);
                FFilterGroup = TFilterGroup.fgUnassigned;
            }
        }
        
        protected internal void SetParamsFromCursor()
        {
            if (MasterDataLink.DataSource != null) {
                // Each master field's value goes to the parameter with the same name.
                for (int I = 0; I < MasterDataLink.Fields.Count; I++) {
                    Borland.Vcl.TField Field = MasterDataLink.Fields.get_Items(I) as Borland.Vcl.TField;
                    Parameters.ParamByName(Field.FieldName).Assign(MasterDataLink.Fields.get_Items(I) as Borland.Vcl.TField);
                }
            }
        }
        
        /// <summary>
        /// For table-type commands with text, this reads index rows for that table from a schema
        /// query run with connection flag 3 raised. Any exception is swallowed, leaving whatever
        /// definitions were built by then; other command types end with an empty list.
        /// </summary>
        protected override void UpdateIndexDefs()
        {
            try {
                FieldDefs.Update();
                IndexDefs.Clear();
                Borland.Vcl.TIndexDef IndexDef;
                Borland.Vcl._Recordset Schema;
                Borland.Vcl.TOleVarData Ordinal;
                TCommandType CurrentType = CommandType;
                if (CurrentType == TCommandType.cmdTable || CurrentType == TCommandType.cmdTableDirect) {
                    if (!string.IsNullOrEmpty(CommandText)) {
                        SetConnectionFlag(3, true);
                        try {
                            object[] Restrictions = new object[] {
                                Borland.Vcl.Units.Variants.Unassigned(),
                                Borland.Vcl.Units.Variants.Unassigned(),
                                Borland.Vcl.Units.Variants.Unassigned(),
                                Borland.Vcl.Units.Variants.Unassigned(),
                                CommandText};
                            Schema = Command.ActiveConnection.OpenSchema(12u, Borland.Vcl.Units.Variants.VarArrayOf(Restrictions), Borland.Units.VclADODB.EmptyParam);
                            while (Schema.EOF == (Borland.Delphi.WordBool)0) {
                                Ordinal = Schema.Fields["ORDINAL_POSITION"].Value;
                                // A column with ordinal above 1 is appended to an index definition
                                // already created, so index IX on A (ordinal 1) and B (ordinal 2)
                                // gets "A;B". This relies on the ordinal-1 row coming before the
                                // others for the same index.
                                if (Ordinal.ulVal > 1u) {
                                    IndexDef = IndexDefs.Find(Borland.Units.VclADODB.OleVarToStr(Schema.Fields["INDEX_NAME"].Value));
                                    IndexDef.Fields = Borland.Vcl.Units.SysUtils.Format("%s;%s", new object[] { IndexDef.Fields, Schema.Fields["COLUMN_NAME"].Value });
                                }
                                else {
                                    IndexDef = IndexDefs.AddIndexDef();
                                    IndexDef.Name = Borland.Units.VclADODB.OleVarToStr(Schema.Fields["INDEX_NAME"].Value);
                                    IndexDef.Fields = Borland.Units.VclADODB.OleVarToStr(Schema.Fields["COLUMN_NAME"].Value);
                                    if (Borland.Units.VclADODB.OleVarToBool(Schema.Fields["PRIMARY_KEY"].Value)) {
                                        IndexDef.Options = IndexDef.Options | Borland.Vcl.TIndexOptions.ixPrimary;
                                    }
                                    if (Borland.Units.VclADODB.OleVarToBool(Schema.Fields["UNIQUE"].Value)) {
                                        IndexDef.Options = IndexDef.Options | Borland.Vcl.TIndexOptions.ixUnique;
                                    }
                                    if (!Borland.Units.VclADODB.OleVarToBool(Schema.Fields["AUTO_UPDATE"].Value)) {
                                        IndexDef.Options = IndexDef.Options | Borland.Vcl.TIndexOptions.ixNonMaintained;
                                    }
                                }
                                Schema.MoveNext();
                            }
                        }
                        finally {
                            SetConnectionFlag(3, false);
                        }
                    }
                }
            }
            catch {
            }
        }
        
        protected internal void UpdateRecordSetPosition(System.IntPtr Buffer)
        {
            // Skipped in dsCalcFields and without bookmarks. The recordset is repositioned when it
            // is at BOF or EOF or its bookmark differs from the buffer's, with an active parent
            // repositioned first, recursively up the chain.
            if (base.State != Borland.Vcl.TDataSetState.dsCalcFields && base.BookmarkSize > 0) {
                if (Recordset.BOF != (Borland.Delphi.WordBool)0 || Recordset.EOF != (Borland.Delphi.WordBool)0 || !Borland.Units.VclADODB.CompareOleVariantData(Recordset.Bookmark, Buffer)) {
                    if (FParentDataSet != null && FParentDataSet.Active) {
                        FParentDataSet.UpdateRecordSetPosition(FParentDataSet.ActiveBuffer());
                    }
                    InternalSetToRecord(Buffer);
                    base.CursorPosChanged();
                }
            }
        }
        
        protected internal Borland.Vcl.TMasterDataLink MasterDataLink
        {
            get {
                return this.FMasterDataLink;
            }
        }
        
        protected internal TADOCommand Command
        {
            get {
                return this.FCommand;
            }
        }
        
        protected internal string CommandText
        {
            get {
                return this.GetCommandText();
            }
            set {
                this.SetCommandText(value);
            }
        }
        
        protected internal int CommandTimeout
        {
            get {
                return this.GetCommandTimeout();
            }
            set {
                this.SetCommandTimeout(value);
            }
        }
        
        protected internal TCommandType CommandType
        {
            get {
                return this.GetCommandType();
            }
            set {
                this.SetCommandType(value);
            }
        }
        
        protected internal Borland.Vcl.TDataSource DataSource
        {
            get {
                return this.GetDataSource();
            }
            set {
                this.SetDataSource(value);
            }
        }
        
        protected internal new Borland.Vcl.TFieldDefs FieldDefs
        {
            get {
                return base.FieldDefs;
            }
            set {
                base.FieldDefs = value;
            }
        }
        
        /// <summary>
        /// Reports whether FieldDefs is streamed, which is true after DefChanged has run.
        /// </summary>
        protected internal bool stored_FieldDefs()
        {
            return this.FStoreDefs;
        }
        
        protected internal Borland.Vcl.TIndexDefs IndexDefs
        {
            get {
                return this.FIndexDefs;
            }
            set {
                this.FIndexDefs = value;
            }
        }
        
        /// <summary>
        /// IndexFieldNames is a list of the fields that the dataset is sorted on.
        /// </summary>
        protected internal string IndexFieldNames
        {
            get {
                return this.GetIndexFieldNames();
            }
            set {
                this.SetIndexFieldNames(value);
            }
        }
        
        protected internal string MasterFields
        {
            get {
                return this.GetMasterFields();
            }
            set {
                this.SetMasterFields(value);
            }
        }
        
        protected internal bool ParamCheck
        {
            get {
                return this.GetParamCheck();
            }
            set {
                this.SetParamCheck(value);
            }
        }
        
        protected internal TParameters Parameters
        {
            get {
                return this.GetParameters();
            }
            set {
                this.SetParameters(value);
            }
        }
        
        protected internal bool Prepared
        {
            get {
                return this.GetPrepared();
            }
            set {
                this.SetPrepared(value);
            }
        }
        
        protected internal bool StoreDefs
        {
            get {
                return this.FStoreDefs;
            }
            set {
                this.FStoreDefs = value;
            }
        }
        
        /// <summary>
        /// Looks up the recordset's notification connection point through its container interface;
        /// this needs a recordset to exist.
        /// </summary>
        protected internal Borland.Vcl.IConnectionPoint ConnectionPoint()
        {
            Borland.Vcl.IConnectionPoint Result;
            System.Guid EventsGuid = new System.Guid("{00000266-0000-0010-8000-00AA006D2EA4}");
            Borland.Vcl.IConnectionPointContainer Container = (Borland.Vcl.IConnectionPointContainer)(object)Recordset;
            Container.FindConnectionPoint(EventsGuid, out Result);
            return Result;
        }
        
        /// <summary>
        /// Converts the recordset's status into TEventStatus, lets the handler change it and
        /// converts it back. With no handler it writes the fixed status 5 instead. The sinks below
        /// follow the same pattern.
        /// </summary>
        protected internal void WillChangeField(int cFields, object Fields, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnWillChangeField() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnWillChangeField()(this, cFields, Fields, ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        /// <summary>
        /// The interface methods only forward to the protected versions with the same arguments.
        /// </summary>
        void Borland.Vcl.RecordsetEventsVt.WillChangeField(int cFields, object Fields, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.WillChangeField(cFields, Fields, ref adStatus, pRecordset);
        }
        
        protected internal void FieldChangeComplete(int cFields, object Fields, Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnFieldChangeComplete() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnFieldChangeComplete()(this, cFields, Fields, pError, ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.FieldChangeComplete(int cFields, object Fields, Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.FieldChangeComplete(cFields, Fields, pError, ref adStatus, pRecordset);
        }
        
        protected internal void WillChangeRecord(uint adReason, int cRecords, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnWillChangeRecord() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnWillChangeRecord()(this, (TEventReason)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventReasonValues, adReason), cRecords, ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.WillChangeRecord(uint adReason, int cRecords, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.WillChangeRecord(adReason, cRecords, ref adStatus, pRecordset);
        }
        
        protected internal void RecordChangeComplete(uint adReason, int cRecords, Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnRecordChangeComplete() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnRecordChangeComplete()(this, (TEventReason)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventReasonValues, adReason), cRecords, pError, ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.RecordChangeComplete(uint adReason, int cRecords, Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.RecordChangeComplete(adReason, cRecords, pError, ref adStatus, pRecordset);
        }
        
        protected internal void WillChangeRecordset(uint adReason, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnWillChangeRecordset() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnWillChangeRecordset()(this, (TEventReason)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventReasonValues, adReason), ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.WillChangeRecordset(uint adReason, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.WillChangeRecordset(adReason, ref adStatus, pRecordset);
        }
        
        protected internal void RecordsetChangeComplete(uint adReason, Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnRecordsetChangeComplete() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnRecordsetChangeComplete()(this, (TEventReason)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventReasonValues, adReason), pError, ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.RecordsetChangeComplete(uint adReason, Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.RecordsetChangeComplete(adReason, pError, ref adStatus, pRecordset);
        }
        
        protected internal void WillMove(uint adReason, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnWillMove() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnWillMove()(this, (TEventReason)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventReasonValues, adReason), ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.WillMove(uint adReason, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.WillMove(adReason, ref adStatus, pRecordset);
        }
        
        protected internal void MoveComplete(uint adReason, Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnMoveComplete() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnMoveComplete()(this, (TEventReason)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventReasonValues, adReason), pError, ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.MoveComplete(uint adReason, Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.MoveComplete(adReason, pError, ref adStatus, pRecordset);
        }
        
        protected internal void EndOfRecordset(ref Borland.Delphi.WordBool fMoreData, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnEndOfRecordset() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnEndOfRecordset()(this, ref fMoreData, ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.EndOfRecordset(ref Borland.Delphi.WordBool fMoreData, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.EndOfRecordset(ref fMoreData, ref adStatus, pRecordset);
        }
        
        /// <summary>
        /// Unlike the other sinks, this one leaves adStatus untouched when there is no progress
        /// handler but there is a fetch-complete handler.
        /// </summary>
        protected internal void FetchProgress(int Progress, int MaxProgress, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnFetchProgress() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnFetchProgress()(this, Progress, MaxProgress, ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else if (get_OnFetchComplete() == null) {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.FetchProgress(int Progress, int MaxProgress, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.FetchProgress(Progress, MaxProgress, ref adStatus, pRecordset);
        }
        
        protected internal void FetchComplete(Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            if (get_OnFetchComplete() != null) {
                TEventStatus Status = (TEventStatus)Borland.Units.VclADODB.OleEnumToOrd(Borland.Units.VclADODB.EventStatusValues, adStatus);
                get_OnFetchComplete()(this, pError, ref Status);
                adStatus = Borland.Units.VclADODB.EventStatusValues[(int)Status];
            }
            else {
                adStatus = 5u;
            }
        }
        
        void Borland.Vcl.RecordsetEventsVt.FetchComplete(Borland.Vcl.Error pError, ref uint adStatus, Borland.Vcl._Recordset pRecordset)
        {
            this.FetchComplete(pError, ref adStatus, pRecordset);
        }
        
        public TCustomADODataSet(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
            // The command must exist before CommandType is set, and IndexDefs too, because the
            // setter reaches Command and, through PropertyChanged and DataEvent, IndexDefs.
            this.FCommand = new TADOCommand(this);
            this.FCommand.ComponentRef = this;
            this.FIndexDefs = new Borland.Vcl.TIndexDefs(this);
            this.FModifiedFields = new Borland.Vcl.TList();
            this.FIndexFields = new Borland.Vcl.TObjectList(false);
            // The defaults here are a keyset cursor, optimistic locking, a client-side cursor, a
            // cache of 1 and text commands.
            this.FCursorType = TCursorType.ctKeyset;
            this.FLockType = TADOLockType.ltOptimistic;
            this.FCursorLocation = TCursorLocation.clUseClient;
            this.FCacheSize = 1;
            this.CommandType = TCommandType.cmdText;
            this.NestedDataSetClass = TADODataSet._Closure9.__cls;
            this.FMasterDataLink = new TMasterDataLink(this);
            // The master link's change and disable notifications go to MasterChanged and
            // MasterDisabled.
            this.MasterDataLink.OnMasterChange = new Borland.Vcl.TNotifyEvent(this.MasterChanged);
            this.MasterDataLink.OnMasterDisable = new Borland.Vcl.TNotifyEvent(this.MasterDisabled);
            this.EnableBCD = true;
        }
        
        public override void Destroy()
        {
            // Runs once, guarded by Disposed_. The dataset is closed and its connection detached
            // before the command and helper lists are freed.
            if (!Disposed_) {
                base.Destroying();
                base.Close();
                SetConnection(null);
                // FreeAndNil takes an object by reference, so each field passes through Temp and
                // is read back as null after the call.
                object Temp = FCommand;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                FCommand = Temp as TADOCommand;
                Temp = FModifiedFields;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                FModifiedFields = Temp as Borland.Vcl.TList;
                Temp = FIndexDefs;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                FIndexDefs = Temp as Borland.Vcl.TIndexDefs;
                Temp = FIndexFields;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                FIndexFields = Temp as Borland.Vcl.TObjectList;
                Temp = FMasterDataLink;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                FMasterDataLink = Temp as Borland.Vcl.TMasterDataLink;
                Temp = FParams;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                FParams = Temp as Borland.Vcl.TParams;
                base.Destroy();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// True only for a non-null pointer whose variant tag is not 1 and which the recordset
        /// accepts as a bookmark. As a side effect the recordset moves there and the cursor
        /// position is marked as changed; errors give false.
        /// </summary>
        public override bool BookmarkValid(System.IntPtr Bookmark)
        {
            bool Result = false;
            if (Bookmark != System.IntPtr.Zero) {
                try {
                    Borland.Vcl.TOleVarData Value = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(Bookmark, typeof(Borland.Vcl.TOleVarData));
                    if (Value.VT != 1) {
                        Recordset.Bookmark = Value;
                        base.CursorPosChanged();
                        Result = true;
                    }
                }
                catch {
                }
            }
            return Result;
        }
        
        public void CancelBatch(TAffectRecords AffectRecords = TAffectRecords.arAll)
        {
            // The pending edit is cancelled, the recordset aligned and the batch changes
            // cancelled. If that leaves the recordset at both BOF and EOF while it holds rows, it
            // moves to the first row; otherwise the cursor is realigned. A resync follows.
            Cancel();
            base.UpdateCursorPos();
            Recordset.CancelBatch(Borland.Units.VclADODB.AffectRecordsValues[(int)AffectRecords]);
            if (Recordset.EOF != (Borland.Delphi.WordBool)0 && Recordset.BOF != (Borland.Delphi.WordBool)0 && Recordset.RecordCount > 0) {
                Recordset.MoveFirst();
            }
            else {
                base.UpdateCursorPos();
            }
            Resync(0);
        }
        
        public void CancelUpdates()
        {
            CancelBatch(TAffectRecords.arAll);
        }
        
        /// <summary>
        /// The dataset is closed, the source recordset cloned with the given lock type, and the
        /// dataset opened on the clone, so OpenCursor does not create a recordset of its own. On
        /// failure the reference is cleared and the error rethrown.
        /// </summary>
        public void Clone(TCustomADODataSet Source, TADOLockType LockType = TADOLockType.ltUnspecified)
        {
            base.Close();
            FRecordsetObject = Source.Recordset.Clone(Borland.Units.VclADODB.LockTypeValues[(int)LockType]);
            try {
                base.Open();
            }
            catch {
                FRecordsetObject = null;
                throw;
            }
        }
        
        public override int CompareBookmarks(System.IntPtr Bookmark1, System.IntPtr Bookmark2)
        {
            // The RetCodes table gives the result for each null/non-null pair. When it yields 2,
            // the recordset comparison minus 1 is used: 0 maps to -1, 1 to 0 and 2 to 1. Larger
            // values fall back to comparing the bookmarks as integers, and any error gives 0.
            int Result = RetCodes[Bookmark1 == System.IntPtr.Zero ? 1 : 0, Bookmark2 == System.IntPtr.Zero ? 1 : 0];
            if (Result == 2) {
                try {
                    Borland.Vcl.TOleVarData Value1 = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(Bookmark1, typeof(Borland.Vcl.TOleVarData));
                    Borland.Vcl.TOleVarData Value2 = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(Bookmark2, typeof(Borland.Vcl.TOleVarData));
                    Result = (int)Recordset.CompareBookmarks(Value1, Value2) - 1;
                    if (Result > 1) {
                        long Position1 = System.Convert.ToInt64(System.Runtime.InteropServices.Marshal.GetObjectForNativeVariant(Bookmark1));
                        long Position2 = System.Convert.ToInt64(System.Runtime.InteropServices.Marshal.GetObjectForNativeVariant(Bookmark2));
                        if (Position1 > Position2) {
                            Result = 1;
                        }
                        else {
                            Result = -1;
                        }
                    }
                }
                catch {
                    Result = 0;
                }
            }
            return Result;
        }
        
        public override Borland.Vcl.TStream CreateBlobStream(Borland.Vcl.TField Field, Borland.Vcl.TBlobStreamMode Mode)
        {
            // A field that is not a TBlobField fails the cast with InvalidCastException.
            return new TADOBlobStream((Borland.Vcl.TBlobField)Field, Mode);
        }
        
        public void DeleteRecords(TAffectRecords AffectRecords = TAffectRecords.arAll)
        {
            // The recordset is aligned first; after deleting, the buffers are resynced with the
            // recordset.
            CheckActive();
            base.UpdateCursorPos();
            base.CursorPosChanged();
            Borland.Units.VclADODB.DoRecordsetDelete(this, AffectRecords);
            Resync(0);
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool EnableBCD
        {
            get {
                return this.FEnableBCD;
            }
            set {
                this.FEnableBCD = value;
            }
        }
        
        /// <summary>
        /// Builds a variant array of type 12 from the bookmarks and uses it as the recordset
        /// filter, after clearing the text filter, the group and the clones. Filtered is set only
        /// after the filter is applied and the first record reached; on failure it is switched off
        /// and the error rethrown.
        /// </summary>
        public void FilterOnBookmarks(params object[] Bookmarks)
        {
            base.CheckBrowseMode();
            int Count = Bookmarks == null ? 0 : Bookmarks.Length;
            object BookmarkArray = Borland.Vcl.Units.Variants.VarArrayCreate(new int[] { 0, Count - 1 }, 12);
            for (int I = 0; I < Count; I++) {
                Borland.Vcl.OleVariantHelper.set_Items(BookmarkArray, new int[] { I }, Bookmarks[I]);
            }
            base.SetFilterText("");
            FFilterGroup = TFilterGroup.fgUnassigned;
            DestroyLookupCursor();
            try {
                Recordset.Filter = BookmarkArray;
                base.First();
                base.SetFiltered(true);
            }
            catch {
                base.SetFiltered(false);
                throw;
            }
        }
        
        public override int GetBlobFieldData(int FieldNo, ref byte[] Buffer)
        {
            return base.GetBlobFieldData(FieldNo, ref Buffer);
        }
        
        /// <summary>
        /// Fills both lists for a master-detail link. With parameters, each parameter name found in
        /// the master adds that field, and the same-named detail field when present. Otherwise the
        /// master list comes from MasterFields and the detail list from the index chosen by
        /// IndexName, IndexFieldNames or the first primary index.
        /// </summary>
        public override void GetDetailLinkFields(Borland.Vcl.TObjectList MasterFields, Borland.Vcl.TObjectList DetailFields)
        {
            MasterFields.Clear();
            DetailFields.Clear();
            if (DataSource != null && DataSource.DataSet != null) {
                if (Parameters.Count > 0) {
                    for (int I = 0; I < Parameters.Count; I++) {
                        if (AddFieldToList(Parameters.get_Items(I).Name, DataSource.DataSet, MasterFields)) {
                            AddFieldToList(Parameters.get_Items(I).Name, this, DetailFields);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(this.MasterFields)) {
                    Borland.Vcl.TIndexDef IndexDef = null;
                    DataSource.DataSet.GetFieldList(MasterFields, this.MasterFields);
                    UpdateIndexDefs();
                    if (!string.IsNullOrEmpty(IndexName)) {
                        IndexDef = IndexDefs.Find(IndexName);
                    }
                    else if (!string.IsNullOrEmpty(IndexFieldNames)) {
                        IndexDef = IndexDefs.GetIndexForFields(IndexFieldNames, false);
                    }
                    else {
                        for (int I = 0; I < IndexDefs.Count; I++) {
                            if ((IndexDefs.get_Items(I).Options & Borland.Vcl.TIndexOptions.ixPrimary) != 0) {
                                IndexDef = IndexDefs.get_Items(I);
                                break;
                            }
                        }
                    }
                    if (IndexDef != null) {
                        base.GetFieldList(DetailFields, IndexDef.Fields);
                    }
                }
            }
        }
        
        public override bool GetFieldData(Borland.Vcl.TField Field, System.IntPtr Buffer)
        {
            return GetFieldData(Field, Buffer, true);
        }
        
        /// <summary>
        /// Reads a field value. A cleared checksum is restored first. A slot whose tag is 0 for a
        /// real field is fetched from the recordset, after aligning it, unless status bit 4 is set,
        /// and the result is cached with empty turned into null. The method reports whether the
        /// value is non-null and fills Buffer only when Buffer is non-zero.
        /// </summary>
        public override unsafe bool GetFieldData(Borland.Vcl.TField Field, System.IntPtr Buffer, bool NativeFormat)
        {
            TFieldDataParams Params = default(TFieldDataParams);
            Params.NativeFormat = NativeFormat;
            Params.Buffer = Buffer;
            Params.Field = Field;
            if (base.Reserved == null) {
                UpdateFieldListCheckSum(this);
            }
            System.IntPtr RecBuf = System.IntPtr.Zero;
            bool Result = GetActiveRecBuf(ref RecBuf);
            if (Result) {
                Params.DataPtr = new System.IntPtr(RecBuf.ToInt32() + sizeof(TRecordHeader) + Field.Index * sizeof(Borland.Vcl.TOleVarData));
                Params.LData = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(Params.DataPtr, typeof(Borland.Vcl.TOleVarData));
                if (System.Runtime.InteropServices.Marshal.ReadInt16(Params.DataPtr) == 0 && Field.FieldNo > 0) {
                    if ((System.Runtime.InteropServices.Marshal.ReadInt32(RecBuf, 17) & 4) == 0) {
                        UpdateRecordSetPosition(RecBuf);
                        Params.LData = Recordset.Fields[Field.FieldNo - 1].Value;
                    }
                    else {
                        Params.LData = Borland.Vcl.Units.ADOInt.NullVariantData;
                    }
                    if (Params.LData.VT == 0) {
                        Params.LData = Borland.Vcl.Units.ADOInt.NullVariantData;
                    }
                    System.Runtime.InteropServices.Marshal.StructureToPtr(Params.LData, Params.DataPtr, false);
                }
                else {
                    Params.LData = (Borland.Vcl.TOleVarData)System.Runtime.InteropServices.Marshal.PtrToStructure(Params.DataPtr, typeof(Borland.Vcl.TOleVarData));
                }
                Result = Params.LData.VT != 1;
                if (Result && Buffer != System.IntPtr.Zero) {
                    DataConvertFromADO(this, ref Params);
                }
            }
            return Result;
        }
        
        public override bool GetFieldData(int FieldNo, System.IntPtr Buffer)
        {
            return GetFieldData(base.FieldByNumber(FieldNo), Buffer);
        }
        
        /// <summary>
        /// True only with a recordset that supports option 16384, a client-side cursor, and no
        /// filter.
        /// </summary>
        public override bool IsSequenced()
        {
            return Recordset != null && Recordset.Supports(16384u) != (Borland.Delphi.WordBool)0 && CursorLocation != TCursorLocation.clUseServer && !Filtered;
        }
        
        public void LoadFromFile(string FileName)
        {
            // The setters for command type and lock type require an inactive dataset, so the
            // dataset is closed first; batch optimistic locking goes with the file source.
            base.Close();
            CommandType = TCommandType.cmdFile;
            LockType = TADOLockType.ltBatchOptimistic;
            CommandText = FileName;
            base.Open();
        }
        
        public override bool Locate(string KeyFields, object KeyValues, Borland.Vcl.TLocateOptions Options)
        {
            // The main recordset moves by bookmark, the buffers resync around the found record,
            // and DoAfterScroll runs only when it was found.
            DoBeforeScroll();
            bool Result = LocateRecord(KeyFields, KeyValues, Options, true);
            if (Result) {
                Resync(Borland.Vcl.TResyncMode.rmExact | Borland.Vcl.TResyncMode.rmCenter);
                DoAfterScroll();
            }
            return Result;
        }
        
        public override object Lookup(string KeyFields, object KeyValues, string ResultFields)
        {
            object Result = Borland.Vcl.Units.Variants.Null();
            // The main cursor stays where it is. The values copied into the temporary buffer are
            // read in dsCalcFields after calculated fields are computed on that buffer, and Null
            // comes back when nothing matches.
            if (LocateRecord(KeyFields, KeyValues, 0, false)) {
                base.SetTempState(Borland.Vcl.TDataSetState.dsCalcFields);
                try {
                    CalculateFields(base.TempBuffer());
                    Result = base.get_FieldValues(ResultFields);
                }
                finally {
                    base.RestoreState(Borland.Vcl.TDataSetState.dsBrowse);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the next recordset without adopting it, and converts the affected count to an
        /// integer.
        /// </summary>
        public Borland.Vcl._Recordset NextRecordset(ref int RecordsAffected)
        {
            base.CheckBrowseMode();
            object Affected;
            Borland.Vcl._Recordset Result = Recordset.NextRecordset(out Affected);
            RecordsAffected = System.Convert.ToInt32(Affected);
            return Result;
        }
        
        /// <summary>
        /// Requires browse mode; after requerying, the dataset moves to the first record.
        /// </summary>
        public void Requery(TExecuteOptions Options = 0)
        {
            base.CheckBrowseMode();
            InternalRequery(Options);
            base.First();
        }
        
        public void SaveToFile(string FileName = "", TPersistFormat Format = TPersistFormat.pfADTG)
        {
            // An existing file is deleted first. An ".xml" extension in any case, such as
            // "Data.XML", forces XML format whatever Format says.
            base.CheckBrowseMode();
            if (Borland.Vcl.Units.SysUtils.FileExists(FileName)) {
                Borland.Vcl.Units.SysUtils.DeleteFile(FileName);
            }
            if (Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.ExtractFileExt(FileName)) == ".xml") {
                Format = TPersistFormat.pfXML;
            }
            Recordset.Save(FileName, (byte)Format);
            base.CursorPosChanged();
        }
        
        /// <summary>
        /// Any error counts as not found. A failed seek marks the cursor position as changed, and a
        /// successful one resyncs and raises DoAfterScroll.
        /// </summary>
        public bool Seek(object KeyValues, TSeekOption SeekOption = TSeekOption.soFirstEQ)
        {
            DoBeforeScroll();
            base.CheckBrowseMode();
            bool Result;
            try {
                Recordset.Seek(KeyValues, Borland.Units.VclADODB.SeekOptionValues[(int)SeekOption]);
                Result = Recordset.EOF == (Borland.Delphi.WordBool)0;
            }
            catch {
                Result = false;
            }
            if (Result) {
                Resync(Borland.Vcl.TResyncMode.rmExact | Borland.Vcl.TResyncMode.rmCenter);
                DoAfterScroll();
            }
            else {
                base.CursorPosChanged();
            }
            return Result;
        }
        
        public bool Supports(TCursorOptions CursorOptions)
        {
            CheckActive();
            uint CursorOptionsAsSet = 0u;
            // The mapped values of the selected options are added together, which matches a
            // bitwise OR as long as they share no bits.
            for (int I = (int)TCursorOption.coHoldRecords; I <= (int)TCursorOption.coIndex; I++) {
                if (((int)CursorOptions & (1 << I)) != 0) {
                    CursorOptionsAsSet = CursorOptionsAsSet + Borland.Units.VclADODB.CursorOptionValues[I];
                }
            }
            return Recordset.Supports(CursorOptionsAsSet) != (Borland.Delphi.WordBool)0;
        }
        
        public void UpdateBatch(TAffectRecords AffectRecords = TAffectRecords.arAll)
        {
            base.CheckBrowseMode();
            // The recordset sends its pending changes, and the dataset then realigns and resyncs.
            Recordset.UpdateBatch(Borland.Units.VclADODB.AffectRecordsValues[(int)AffectRecords]);
            base.UpdateCursorPos();
            Resync(0);
        }
        
        public override Borland.Vcl.TUpdateStatus UpdateStatus()
        {
            // Checked in order, so a record both deleted and new reports usDeleted, and one both
            // new and modified reports usInserted.
            TRecordStatusSet Status = GetRecordStatus();
            if ((Status & TRecordStatusSet.rsDeleted) != 0) {
                return Borland.Vcl.TUpdateStatus.usDeleted;
            }
            else if ((Status & TRecordStatusSet.rsNew) != 0) {
                return Borland.Vcl.TUpdateStatus.usInserted;
            }
            else if ((Status & TRecordStatusSet.rsModified) != 0) {
                return Borland.Vcl.TUpdateStatus.usModified;
            }
            return Borland.Vcl.TUpdateStatus.usUnmodified;
        }
        
        [System.ComponentModel.Browsable(false)]
        public string DesignerData
        {
            get {
                return this.FDesignerData;
            }
            set {
                this.FDesignerData = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public string IndexName
        {
            get {
                return this.GetIndexName();
            }
            set {
                this.SetIndexName(value);
            }
        }
        
        /// <summary>
        /// The IndexFieldCount property is the number of fields specified in the IndexFieldNames property.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int IndexFieldCount
        {
            get
            {
                return this.GetIndexFieldCount();
            }
        }
        
        /// <summary>
        /// Reading by position does not refresh the list, whereas IndexFieldCount does.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("IndexFields")]
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TField this[int Index]
        {
            get {
                return this.GetIndexField(Index);
            }
            set {
                this.SetIndexField(Index, value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TFilterGroup FilterGroup
        {
            get {
                return this.GetFilterGroup();
            }
            set {
                this.SetFilterGroup(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.Properties Properties
        {
            get {
                return this.GetProperties();
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl._Recordset Recordset
        {
            get {
                return this.FRecordsetObject;
            }
            set {
                this.SetRecordset(value);
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TObjectStates RecordsetState
        {
            get {
                return this.GetRecordsetState();
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TRecordStatusSet RecordStatus
        {
            get {
                return this.GetRecordStatus();
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public string Sort
        {
            get {
                return this.GetSort();
            }
            set {
                this.SetSort(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public bool Active
        {
            get {
                return base.Active;
            }
            set {
                base.Active = value;
            }
        }
        
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool AutoCalcFields
        {
            get {
                return base.AutoCalcFields;
            }
            set {
                base.AutoCalcFields = value;
            }
        }
        
        /// <summary>
        /// The number of records to cache.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(1)]
        public int CacheSize
        {
            get {
                return this.GetCacheSize();
            }
            set {
                this.SetCacheSize(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public TADOConnection Connection
        {
            get {
                return this.GetConnection();
            }
            set {
                this.SetConnection(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        public string ConnectionString
        {
            get {
                return this.GetConnectionString();
            }
            set {
                this.SetConnectionString(value);
            }
        }
        
        [System.ComponentModel.DefaultValue((short)1)]
        [System.ComponentModel.Browsable(true)]
        public TCursorLocation CursorLocation
        {
            get {
                return this.GetCursorLocation();
            }
            set {
                this.SetCursorLocation(value);
            }
        }
        
        /// <summary>
        /// Specifies the default type of Recordset to create.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)2)]
        public TCursorType CursorType
        {
            get {
                return this.GetCursorType();
            }
            set {
                this.SetCursorType(value);
            }
        }
        
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public TExecuteOptions ExecuteOptions
        {
            get {
                return this.GetExecuteOptions();
            }
            set {
                this.SetExecuteOptions(value);
            }
        }
        
        /// <summary>
        /// Specifies a filter on the data source.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string Filter
        {
            get {
                return base.Filter;
            }
            set {
                base.Filter = value;
            }
        }
        
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public bool Filtered
        {
            get {
                return base.Filtered;
            }
            set {
                base.Filtered = value;
            }
        }
        
        [System.ComponentModel.DefaultValue((short)3)]
        [System.ComponentModel.Browsable(true)]
        public TADOLockType LockType
        {
            get {
                return this.GetLockType();
            }
            set {
                this.SetLockType(value);
            }
        }
        
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public TMarshalOption MarshalOptions
        {
            get {
                return this.GetMarshalOptions();
            }
            set {
                this.SetMarshalOptions(value);
            }
        }
        
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        public int MaxRecords
        {
            get {
                return this.GetMaxRecords();
            }
            set {
                this.SetMaxRecords(value);
            }
        }
    }
}
