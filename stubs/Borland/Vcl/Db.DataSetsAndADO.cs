// Stand-in for Borland.Vcl's Db and ADODB units of Delphi for .NET (TDataSet, TField, TADOConnection,
// TADOQuery with its parameters, TADOTable), as 021's Access library reader names them. Plain: the ADO
// provider behind them (the Jet engine) exists only on Windows. A connection opens without reaching a
// database and lists no tables; a query or table opens as a dataset with no fields and no rows;
// statements run against nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Borland.Vcl
{
	/// <summary>A field of a dataset's current record.</summary>
	public partial class TField : Component
	{
		public string FieldName = "";
		public object Value;
		public string AsString { get => Value == null ? "" : Value.ToString(); set => Value = value; }
		public int AsInteger { get => Value == null ? 0 : global::System.Convert.ToInt32(Value); set => Value = value; }
	}

	/// <summary>A binary or memo field.</summary>
	public partial class TBlobField : TField { }

	public partial class EDatabaseError : Exception
	{
		public EDatabaseError() { }
		public EDatabaseError(string Msg) : base(Msg) { }
		public EDatabaseError(string Msg, Exception Inner) : base(Msg, Inner) { }
	}

	/// <summary>A dataset: its fields and a cursor over its rows (none without an engine).</summary>
	public partial class TDataSet : Component
	{
		protected readonly List<TField> FFields = new List<TField>();
		public TDataSet(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public void Free() => Dispose();
		public bool Active { get; protected set; }
		public bool Eof => true;
		public virtual void Open() => Active = true;
		public virtual void Close() => Active = false;
		public void First() { }
		public void Next() { }
		public TField FindField(string FieldName) => FFields.FirstOrDefault(f => string.Equals(f.FieldName, FieldName, StringComparison.OrdinalIgnoreCase));
		public TField FieldByName(string FieldName) => FindField(FieldName) ?? throw new EDatabaseError("Field '" + FieldName + "' not found");
		public void GetFieldNames(TStrings List) { List.Clear(); foreach (var f in FFields) List.Add(f.FieldName); }
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Db { }
}

namespace Borland.Units
{
	public sealed partial class VclADODB { }
}

namespace Borland
{
	using Borland.Vcl;

	/// <summary>An ADO connection; opening it reaches no database (no provider here).</summary>
	public partial class TADOConnection : Component
	{
		int FTransactionLevel;
		public TADOConnection(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public void Free() => Dispose();
		public bool LoginPrompt { get; set; } = true;
		public string ConnectionString { get; set; } = "";
		public bool Connected { get; private set; }
		public void Open() => Connected = true;
		public void Close() { Connected = false; FTransactionLevel = 0; }
		/// <summary>The database's table names: none without a provider.</summary>
		public void GetTableNames(TStrings List, bool SystemTables = false) => List.Clear();
		public int BeginTrans() => ++FTransactionLevel;
		public void CommitTrans() { if (FTransactionLevel > 0) FTransactionLevel--; }
		public void RollbackTrans() { if (FTransactionLevel > 0) FTransactionLevel--; }
	}

	/// <summary>A query over an ADO connection; opening it or running it opens the connection.</summary>
	public partial class TADOQuery : TDataSet
	{
		public TADOQuery(Component AOwner) : base(AOwner) { }
		public TADOConnection Connection { get; set; }
		public override void Open() { Connection?.Open(); base.Open(); }
		public TStrings SQL { get; } = new TStringList();
		public bool ParamCheck { get; set; } = true;
		/// <summary>The query's parameters: with ParamCheck, the :Name tokens of its SQL text.</summary>
		public TParameters Parameters => FParameters ?? (FParameters = new TParameters(this));
		TParameters FParameters;
		/// <summary>Runs the SQL text; without a provider no row is affected.</summary>
		public int ExecSQL() { Connection?.Open(); return 0; }
	}

	/// <summary>The parameters of a query, by name.</summary>
	public partial class TParameters
	{
		readonly TADOQuery FQuery;
		readonly Dictionary<string, TParameter> FItems = new Dictionary<string, TParameter>(StringComparer.OrdinalIgnoreCase);
		public TParameters(TADOQuery Query) { FQuery = Query; }
		public TParameter ParamByName(string Value)
		{
			if (!FQuery.ParamCheck || !System.Text.RegularExpressions.Regex.IsMatch(FQuery.SQL.Text, @"(?<![:\w]):" + System.Text.RegularExpressions.Regex.Escape(Value) + @"\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
				throw new EDatabaseError("Parameter '" + Value + "' not found");
			if (!FItems.TryGetValue(Value, out var Result))
				FItems[Value] = Result = new TParameter { Name = Value };
			return Result;
		}
	}

	/// <summary>A query parameter: its name and the value the query is run with.</summary>
	public partial class TParameter
	{
		public string Name;
		public object Value;
	}

	/// <summary>A table over an ADO connection; opening it opens the connection.</summary>
	public partial class TADOTable : TDataSet
	{
		public TADOTable(Component AOwner) : base(AOwner) { }
		public TADOConnection Connection { get; set; }
		public override void Open() { Connection?.Open(); base.Open(); }
		public string TableName { get; set; } = "";
	}
}
