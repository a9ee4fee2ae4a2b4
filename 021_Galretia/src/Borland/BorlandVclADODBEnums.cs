/*
 * Defines the option, state and status enums used by the ADO dataset types. Most are paired: a
 * plain enum numbers the elements from zero, and a Flags enum tied to it by TSetElementType gives
 * each element the bit 1 shifted left by that ordinal, so a set of elements fits in one integer.
 * For example, TCursorOption.coSeek is 11 and TCursorOptions.coSeek is 1 << 11 = 0x800. Each
 * underlying type is the smallest one that holds the highest bit. Every enum carries
 * TUnitName("Borland.VclADODB").
 */
namespace Borland
{
    using Borland.Delphi;
    using System;

    /// <summary>
    /// Set form of TParameterAttribute: bit = 1 &lt;&lt; ordinal, so paLong (ordinal 2) is 4, and
    /// paSigned | paNullable is 3. The value 0 is the empty set.
    /// </summary>
    [Serializable, Flags, TUnitName("Borland.VclADODB"), TSetElementType(typeof(TParameterAttribute))]
    public enum TParameterAttributes : byte
    {
        paSigned = 1,
        paNullable = 2,
        paLong = 4
    }

    /// <summary>
    /// Plain ordinals rather than flags, so exactly one value is chosen at a time.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TAffectRecords : byte
    {
        arCurrent = 0,
        arFiltered = 1,
        arAll = 2,
        arAllChapters = 3
    }

    /// <summary>
    /// Ordinals 0 to 4, with ltUnspecified at zero, so a default-initialised field reads as
    /// unspecified.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TADOLockType : byte
    {
        ltUnspecified = 0,
        ltReadOnly = 1,
        ltPessimistic = 2,
        ltOptimistic = 3,
        ltBatchOptimistic = 4
    }

    /// <summary>
    /// Set form of TXactAttribute: both attributes together make 3, and none makes 0.
    /// </summary>
    [Serializable, Flags, TUnitName("Borland.VclADODB"), TSetElementType(typeof(TXactAttribute))]
    public enum TXactAttributes : byte
    {
        xaCommitRetaining = 1,
        xaAbortRetaining = 2
    }

    [TUnitName("Borland.VclADODB")]
    public enum TCommandType : byte
    {
        cmdUnknown = 0,
        cmdText = 1,
        cmdTable = 2,
        cmdStoredProc = 3,
        cmdFile = 4,
        cmdTableDirect = 5
    }

    /// <summary>
    /// Not marked Flags, so each value is a separate ordinal. cmReadWrite is its own member, and
    /// cmShareDenyRead (4) is not meant to be combined with the others.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TConnectMode : byte
    {
        cmUnknown = 0,
        cmRead = 1,
        cmWrite = 2,
        cmReadWrite = 3,
        cmShareDenyRead = 4,
        cmShareDenyWrite = 5,
        cmShareExclusive = 6,
        cmShareDenyNone = 7
    }

    [TUnitName("Borland.VclADODB")]
    public enum TConnectOption : byte
    {
        coConnectUnspecified = 0,
        coAsyncConnect = 1
    }

    [TUnitName("Borland.VclADODB")]
    public enum TCursorLocation : byte
    {
        clUseServer = 0,
        clUseClient = 1
    }

    /// <summary>
    /// Element list for TCursorOptions below; the ordinals must stay in step with the bit positions
    /// there.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TCursorOption : byte
    {
        coHoldRecords = 0,
        coMovePrevious = 1,
        coAddNew = 2,
        coDelete = 3,
        coUpdate = 4,
        coBookmark = 5,
        coApproxPosition = 6,
        coUpdateBatch = 7,
        coResync = 8,
        coNotify = 9,
        coFind = 10,
        coSeek = 11,
        coIndex = 12
    }

    /// <summary>
    /// Thirteen bits, the highest being coIndex at 0x1000 (bit 12), which is more than a byte
    /// holds, hence ushort.
    /// </summary>
    [Serializable, Flags, TUnitName("Borland.VclADODB"), TSetElementType(typeof(TCursorOption))]
    public enum TCursorOptions : ushort
    {
        /// <summary>
        /// Each value is 1 &lt;&lt; the TCursorOption ordinal of the same name. Adding an element
        /// means adding both the ordinal and the next bit.
        /// </summary>
        coHoldRecords = 1,
        coMovePrevious = 2,
        coAddNew = 4,
        coDelete = 8,
        coUpdate = 16,
        coBookmark = 0x20,
        coApproxPosition = 0x40,
        coUpdateBatch = 0x80,
        coResync = 0x100,
        coNotify = 0x200,
        coFind = 0x400,
        coSeek = 0x800,
        coIndex = 0x1000
    }

    [TUnitName("Borland.VclADODB")]
    public enum TCursorType : byte
    {
        ctUnspecified = 0,
        ctOpenForwardOnly = 1,
        ctKeyset = 2,
        ctDynamic = 3,
        ctStatic = 4
    }

    /// <summary>
    /// Ordinals 0 to 14 that report why a record or recordset event fired. They are passed as
    /// TEventReason in the delegate types.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TEventReason : byte
    {
        erAddNew = 0,
        erDelete = 1,
        erUpdate = 2,
        erUndoUpdate = 3,
        erUndoAddNew = 4,
        erUndoDelete = 5,
        erRequery = 6,
        erResynch = 7,
        erClose = 8,
        erMove = 9,
        erFirstChange = 10,
        erMoveFirst = 11,
        erMoveNext = 12,
        erMovePrevious = 13,
        erMoveLast = 14
    }

    /// <summary>
    /// Zero is esOK, so a status that was never set reads as success. Handlers receive this type by
    /// ref and may write another value back.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TEventStatus : byte
    {
        esOK = 0,
        esErrorsOccured = 1,
        esCantDeny = 2,
        esCancel = 3,
        esUnwantedEvent = 4
    }

    /// <summary>
    /// Element list for TExecuteOptions; the set is used where the delegates take ExecuteOptions by
    /// ref.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TExecuteOption : byte
    {
        eoAsyncExecute = 0,
        eoAsyncFetch = 1,
        eoAsyncFetchNonBlocking = 2,
        eoExecuteNoRecords = 3
    }

    /// <summary>
    /// Bit = 1 &lt;&lt; TExecuteOption ordinal: eoExecuteNoRecords (3) becomes 8, and
    /// eoAsyncExecute | eoAsyncFetch is 3.
    /// </summary>
    [Serializable, Flags, TUnitName("Borland.VclADODB"), TSetElementType(typeof(TExecuteOption))]
    public enum TExecuteOptions : byte
    {
        eoAsyncExecute = 1,
        eoAsyncFetch = 2,
        eoAsyncFetchNonBlocking = 4,
        eoExecuteNoRecords = 8
    }

    [TUnitName("Borland.VclADODB")]
    public enum TFilterGroup : byte
    {
        fgUnassigned = 0,
        fgNone = 1,
        fgPendingRecords = 2,
        fgAffectedRecords = 3,
        fgFetchedRecords = 4,
        fgPredicate = 5,
        fgConflictingRecords = 6
    }

    /// <summary>
    /// Ordinals 0 to 8 in ascending order, with ilUnspecified at zero.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TIsolationLevel : byte
    {
        ilUnspecified = 0,
        ilChaos = 1,
        ilReadUncommitted = 2,
        ilBrowse = 3,
        ilCursorStability = 4,
        ilReadCommitted = 5,
        ilRepeatableRead = 6,
        ilSerializable = 7,
        ilIsolated = 8
    }

    [TUnitName("Borland.VclADODB")]
    public enum TMarshalOption : byte
    {
        moMarshalAll = 0,
        moMarshalModifiedOnly = 1
    }

    /// <summary>
    /// Element list for TObjectStates; stClosed is ordinal 0 here.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TObjectState : byte
    {
        stClosed = 0,
        stOpen = 1,
        stConnecting = 2,
        stExecuting = 3,
        stFetching = 4
    }

    /// <summary>
    /// Because stClosed takes bit 1 rather than 0, the empty set (0) is distinct from a set that
    /// contains stClosed.
    /// </summary>
    [Serializable, Flags, TUnitName("Borland.VclADODB"), TSetElementType(typeof(TObjectState))]
    public enum TObjectStates : byte
    {
        stClosed = 1,
        stOpen = 2,
        stConnecting = 4,
        stExecuting = 8,
        stFetching = 0x10
    }

    /// <summary>
    /// Element list for TParameterAttributes above.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TParameterAttribute : byte
    {
        paSigned = 0,
        paNullable = 1,
        paLong = 2
    }

    [TUnitName("Borland.VclADODB")]
    public enum TParameterDirection : byte
    {
        pdUnknown = 0,
        pdInput = 1,
        pdOutput = 2,
        pdInputOutput = 3,
        pdReturnValue = 4
    }

    [TUnitName("Borland.VclADODB")]
    public enum TPersistFormat : byte
    {
        pfADTG = 0,
        pfXML = 1
    }

    /// <summary>
    /// The values run without gaps from 0 to 0x11 (17), even though hex and decimal literals are
    /// mixed. That makes 18 elements for the set below.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TRecordStatus : byte
    {
        rsOK = 0,
        rsNew = 1,
        rsModified = 2,
        rsDeleted = 3,
        rsUnmodified = 4,
        rsInvalid = 5,
        rsMultipleChanges = 6,
        rsPendingChanges = 7,
        rsCanceled = 8,
        rsCantRelease = 9,
        rsConcurrencyViolation = 10,
        rsIntegrityViolation = 11,
        rsMaxChangesExceeded = 12,
        rsObjectOpen = 13,
        rsOutOfMemory = 14,
        rsPermissionDenied = 15,
        rsSchemaViolation = 0x10,
        rsDBDeleted = 0x11
    }

    /// <summary>
    /// Eighteen bits, the highest being rsDBDeleted at 0x20000 (bit 17), which needs more than 16
    /// bits, hence uint.
    /// </summary>
    [Serializable, Flags, TUnitName("Borland.VclADODB"), TSetElementType(typeof(TRecordStatus))]
    public enum TRecordStatusSet : uint
    {
        /// <summary>
        /// Even rsOK takes a bit (1), so a set can say "OK" explicitly, apart from the empty value
        /// 0.
        /// </summary>
        rsOK = 1,
        rsNew = 2,
        rsModified = 4,
        rsDeleted = 8,
        rsUnmodified = 0x10,
        rsInvalid = 0x20,
        rsMultipleChanges = 0x40,
        rsPendingChanges = 0x80,
        rsCanceled = 0x100,
        rsCantRelease = 0x200,
        rsConcurrencyViolation = 0x400,
        rsIntegrityViolation = 0x800,
        rsMaxChangesExceeded = 0x1000,
        rsObjectOpen = 0x2000,
        rsOutOfMemory = 0x4000,
        rsPermissionDenied = 0x8000,
        rsSchemaViolation = 0x10000,
        rsDBDeleted = 0x20000
    }

    /// <summary>
    /// The values run without gaps from 0 to 0x27 (39) despite the mixed hex and decimal literals.
    /// For example, siTables is 20 and siTranslations is 0x15 = 21.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TSchemaInfo : byte
    {
        siAsserts = 0,
        siCatalogs = 1,
        siCharacterSets = 2,
        siCollations = 3,
        siColumns = 4,
        siCheckConstraints = 5,
        siConstraintColumnUsage = 6,
        siConstraintTableUsage = 7,
        siKeyColumnUsage = 8,
        siReferentialConstraints = 9,
        siTableConstraints = 10,
        siColumnsDomainUsage = 11,
        siIndexes = 12,
        siColumnPrivileges = 13,
        siTablePrivileges = 14,
        siUsagePrivileges = 15,
        siProcedures = 16,
        siSchemata = 0x11,
        siSQLLanguages = 0x12,
        siStatistics = 0x13,
        siTables = 20,
        siTranslations = 0x15,
        siProviderTypes = 0x16,
        siViews = 0x17,
        siViewColumnUsage = 0x18,
        siViewTableUsage = 0x19,
        siProcedureParameters = 0x1a,
        siForeignKeys = 0x1b,
        siPrimaryKeys = 0x1c,
        siProcedureColumns = 0x1d,
        siDBInfoKeywords = 30,
        siDBInfoLiterals = 0x1f,
        siCubes = 0x20,
        siDimensions = 0x21,
        siHierarchies = 0x22,
        siLevels = 0x23,
        siMeasures = 0x24,
        siProperties = 0x25,
        siMembers = 0x26,
        siProviderSpecific = 0x27
    }

    /// <summary>
    /// Ordinals 0 to 5, and only one is chosen per call since there is no set form.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TSeekOption : byte
    {
        soFirstEQ = 0,
        soLastEQ = 1,
        soAfterEQ = 2,
        soAfter = 3,
        soBeforeEQ = 4,
        soBefore = 5
    }

    /// <summary>
    /// Element list for TXactAttributes; the ordinals 0 and 1 become bits 1 and 2 there.
    /// </summary>
    [TUnitName("Borland.VclADODB")]
    public enum TXactAttribute : byte
    {
        xaCommitRetaining = 0,
        xaAbortRetaining = 1
    }
}
