/*
 * Manages file-level work around a Jet database. It can list the *.sql update files that come
 * after the current update, report whether a file is held open by another process, and compact a
 * database through a temporary copy. CompactAndRepair uses IsFileLocked to decide whether
 * compaction may start.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using JRO;
using bs = GalreTia.UpdateFileList;
using bt = GalreTia.UpdateFileSorter;

namespace GalreTia.Units;

public sealed partial class DatabaseConnection
{
	internal static bool GetUpdateFiles(string dirPath, string currentUpdate, TCheckNewerUpdate compare, ref bs list)
	{
		bool GetUpdateFilesRet = default;
		TSearchRec sr = default!;
		var currentItem = string.Empty;
		bt sortContext = default;

		// The sort context carries the same comparer that filters the files, so the kept names are
		// sorted in that order.
		sortContext.compare = compare;
		GetUpdateFilesRet = false;
		// The list is reset on every call, so names from an earlier scan never remain.
		if (list.fileList == null)
		{
			list.fileList = new TStringList();
		}
		else
		{
			list.fileList.Clear();
		}

		// dirPath is concatenated directly with the pattern, so it must already end with a path
		// separator.
		if (SysUtils.DirectoryExists(dirPath) && SysUtils.FindFirst(dirPath + "*.sql", SysUtils.faAnyFile, ref sr) == 0)
		{
			list.dirPath = dirPath;
			try
			{
				do
				{
					// The result becomes true as soon as any *.sql file exists, even if none is
					// newer than currentUpdate.
					GetUpdateFilesRet = true;
					currentItem = sr.Name;
					if (compare(currentItem, currentUpdate) > 0)
					{
						list.fileList.Add(currentItem);
					}

				} while (SysUtils.FindNext(ref sr) == 0);
				list.fileList.CustomSort(new TStringListSortCompare(sortContext.SortFunction));
			}
			finally
			{
				SysUtils.FindClose(ref sr);
			}
		}

		return GetUpdateFilesRet;
	}

	internal static bool IsFileLocked([TFileName] string FileName)
	{
		bool __Result = false;
		try
		{
			// Renaming a file to its own name fails while another process holds it open, and an
			// exception also counts as locked.
			__Result = !SysUtils.RenameFile(FileName, FileName);
		}
		catch
		{
			__Result = true;
		}

		return __Result;
	}

	public static bool CompactAndRepair(string DB)
	{
		bool CompactAndRepairRet = true;
		try
		{
			// A leftover DB+"x" would collide with the compaction target, so compaction is
			// refused.
			if (IsFileLocked(DB) || SysUtils.FileExists(DB + "x"))
			{
				CompactAndRepairRet = false;
			}
			else
			{
				var jr0 = new JetEngineClass();
				try
				{
					jr0.CompactDatabase("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DB, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DB + "x;Jet OLEDB:Engine type=5");
					// The original must be gone before the compacted copy can take its name; if
					// deletion fails, the copy is discarded and the original is kept.
					if (!Windows.DeleteFile(DB))
					{
						Windows.DeleteFile(DB + "x");
						CompactAndRepairRet = false;
					}
					else
					{
						CompactAndRepairRet = SysUtils.RenameFile(DB + "x", DB);
					}
				}
				finally
				{
					TObjectHelper.Free(jr0);
				}
			}
		}
		catch (Exception E)
		{
			// Every failure is shown to the user and reported as false, so callers never see an
			// exception.
			Dialogs.ShowMessage("Problem in TDataBaseConnection.CompactAndRepair\n\r" + E.Message);
			CompactAndRepairRet = false;
		}

		return CompactAndRepairRet;
	}

	private sealed class UnitTypes
	{
		private TDataBaseConnection TDataBaseConnection;

		private TCheckNewerUpdate TCheckNewerUpdate;
	}

	public static void InitializeUnit()
	{
	}

	static DatabaseConnection()
	{
		RuntimeHelpers.RunClassConstructor(typeof(DatabaseConnection).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Units.VclADODB).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.GeneralTools).TypeHandle);
		InitializeUnit();
	}
}
