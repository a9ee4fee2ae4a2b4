/*
 * Connects to a Jet database file through ADO and adds helpers for queries, transactions and
 * applying SQL update scripts. The constructor calls SetDBPath to build the connection string,
 * then creates table components for a fixed set of tables, so OpenConnection and CloseConnection
 * only work on an instance built with a path. Every Run* method reuses the single ADOQuery, so a
 * dataset returned by one call is overwritten by the next. UpdateDatabase runs each update file
 * through ExecuteSqlScript and then calls RestoreEmptyOrder to renumber OrderPref. Most failures
 * are shown in a message dialog and then reported as null, false or -1 instead of an exception.
 */
using System;
using System.Runtime.InteropServices;
using Borland;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace GalreTia 
{
  public class TDataBaseConnection : IDisposable
  { 
    /// <summary>
    /// Shared by the query and by every table component, so closing it affects all of them.
    /// </summary>
    public TADOConnection ADOConnection;
    /// <summary>
    /// The one query object behind every RunSearchQuery and RunChangeQuery call, and behind
    /// FieldExists and GetCommonFieldNames.
    /// </summary>
    public TADOQuery ADOQuery;
    public TADOTable ADOTableSections;
    public TADOTable ADOTableDimensions;
    public TADOTable ADOTableSectionProperties;
    public TADOTable ADOTablePolygon;
    public TADOTable ADOTableTriangle;
    public TADOTable ADOTablePolygonPoint;
    /// <summary>
    /// Stays null unless a Holes table existed when the constructor ran, which is why every use of
    /// it checks for null.
    /// </summary>
    public TADOTable ADOTableHoles;
    /// <summary>
    /// True only after SetDBPath has accepted an existing file, and the Run* methods refuse to
    /// execute without it.
    /// </summary>
    internal bool PathSet;
    /// <summary>
    /// Used by ExecuteSqlScript as the file to back up and restore around a FLUSH script.
    /// </summary>
    internal string dbPath;
    /// <summary>
    /// Set after the first Dispose so that later calls do nothing.
    /// </summary>
    protected internal bool Disposed_;

    /// <summary>
    /// Reads the update file one line per statement and runs the statements either inside a
    /// transaction or, for a FLUSH script, against a file backup. It throws when the file is
    /// missing or empty, including when updateFile is null or empty, because the flags checked at
    /// the end stay false.
    /// </summary>
    internal void ExecuteSqlScript(string updateFile, string baseDatabaseName)
    { 
      bool updateFileFound;
      updateFileFound = false;

      bool usedCommandFound;
      usedCommandFound = false;

      TStringList sqlList;
      int i;
      Borland.Delphi.Text textFile = default(Borland.Delphi.Text);
      bool putToTransaction;
      string textLine;
      string undoFile = null;
      if (!string.IsNullOrEmpty(updateFile))
      {
        if (SysUtils.FileExists(updateFile))
        {
          Borland.Delphi.Units.System.AssignFile(ref textFile, updateFile);
          try
          {
            updateFileFound = true;
            sqlList = new TStringList();
            Borland.Delphi.Units.System.Reset(textFile);
            while (!textFile.Eof())
            {
              textLine = textFile.ReadWideString();
              textFile.ReadLn();
              // Only the first character is tested, so "-- note" is skipped but "  -- note" with
              // leading spaces is sent as SQL.
              if ((textLine != null) && (textLine.Length != 0) && (textLine[0] != '-'))
              {
                // Example: with baseDatabaseName "Base", "SELECT * FROM getdefaultlibrary.T"
                // becomes "SELECT * FROM Base.T", because the match ignores case.
                textLine = SysUtils.StringReplace(textLine, "GetDefaultLibrary", baseDatabaseName, 
                TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                sqlList.Add(textLine);
              }
            }
          }
          finally
          { 
            Borland.Delphi.Units.System.CloseFile(textFile);
          }

          // If reading fails, CloseFile still runs and the exception leaves the method before this
          // point, so sqlList is always assigned here.
          if (sqlList.Count != 0)
          {
            usedCommandFound = true;
            try
            {
              try
              {
                putToTransaction = true;
                int j;
                j = 0;
                if (sqlList.Count > 0)
                  if (string.CompareOrdinal(Galretia.Units.GeneralTools.ToUpperCase(sqlList.get_Strings(0)), "FLUSH") == 0)
                  {
                    // Example: "C:\data\sec.mdb" is backed up as "C:\data\sec.mdbx".
                    undoFile = dbPath + "x";
                    // A false bFailIfExists lets this copy overwrite a backup left from an earlier
                    // run.
                    Windows.CopyFile(dbPath, undoFile, default(Borland.Delphi.LongBool));
                    putToTransaction = false;
                    j = 1;
                  }

                if (putToTransaction)
                  SetTransactionBegin();

                try
                {
                  // With ParamCheck off, colons in the script text are not parsed as query
                  // parameters.
                  ADOQuery.ParamCheck = false;
                  for (i = j; i <= sqlList.Count - 1; ++i)
                    if (RunChangeQuery(sqlList.get_Strings(i)) == null)
                      throw new Exception("Failed to execute query " + sqlList.get_Strings(i));
                }
                catch (Exception)
                {
                  if (putToTransaction)
                    UndoTransactions();
                  else
                  {
                    // The connection is closed so that the database file is released before the
                    // backup is copied over it; it is not reopened here.
                    CloseConnection();
                    Windows.CopyFile(undoFile, dbPath, default(Borland.Delphi.LongBool));
                    Windows.DeleteFile(undoFile);
                  }
                  // Rethrows so that the outer handler shows the file name and UpdateDatabase also
                  // sees the failure.
                  throw;
                }

                if (putToTransaction)
                  CommitTransactions();
                else
                  Windows.DeleteFile(undoFile);
              }
              finally
              {
                sqlList.Free();
              }
            }
            catch (Exception)
            {
              Dialogs.ShowMessage("Failed to execute database update " + updateFile);
              throw;
            }
          }
        }
      }


      // On success both flags are already true, so these checks only fire when the file is missing
      // or holds no commands.
      if (!updateFileFound)
        throw new Exception("Database update file " + updateFile + " not found");

      if (!usedCommandFound)
        throw new Exception("Database update file " + updateFile + " contains no commands");

    
    }

    /// <summary>
    /// With an empty PathName only the connection and the query are created, the table fields stay
    /// null and PathSet stays false.
    /// </summary>
    public TDataBaseConnection([DefaultParameterValue("")] string PathName)
    { 
       
      this.PathSet = false;
      this.ADOConnection = new TADOConnection(null);
      this.ADOConnection.LoginPrompt = false;
      this.ADOConnection.ConnectionString = "";
      this.ADOQuery = new TADOQuery(null);
      this.ADOQuery.Connection = this.ADOConnection;
      if (!string.IsNullOrEmpty(PathName))
      { 
        // SetDBPath does not throw for a missing file, so the table components are still created
        // even if the path was rejected.
        this.SetDBPath(PathName);        
        this.ADOTableSections = new TADOTable(null);
        this.ADOTableSections.TableName = "Sections";
        this.ADOTableSections.Connection = this.ADOConnection;
        this.ADOTableDimensions = new TADOTable(null);
        this.ADOTableDimensions.TableName = "Dimensions";
        this.ADOTableDimensions.Connection = this.ADOConnection;
        this.ADOTableSectionProperties = new TADOTable(null);
        this.ADOTableSectionProperties.TableName = "SectionProperties";
        this.ADOTableSectionProperties.Connection = this.ADOConnection;
        this.ADOTablePolygon = new TADOTable(null);
        this.ADOTablePolygon.TableName = "Polygon";
        this.ADOTablePolygon.Connection = this.ADOConnection;
        this.ADOTableTriangle = new TADOTable(null);
        this.ADOTableTriangle.TableName = "Triangle";
        this.ADOTableTriangle.Connection = this.ADOConnection;
        this.ADOTablePolygonPoint = new TADOTable(null);
        this.ADOTablePolygonPoint.TableName = "PolygonPoint";
        this.ADOTablePolygonPoint.Connection = this.ADOConnection;
        // Holes is checked only here; a Holes table added later, for example by an update script,
        // is not used by this instance.
        if (this.TableExists("Holes"))
        { 
          this.ADOTableHoles = new TADOTable(null);
          this.ADOTableHoles.TableName = "Holes";
          this.ADOTableHoles.Connection = this.ADOConnection;
        }
      }
    }

    /// <summary>
    /// Closes the connection, then frees the tables, the query and finally the connection, so every
    /// component that refers to the connection goes before it; the null-conditional calls cover an
    /// instance built without a path.
    /// </summary>
    public virtual void Dispose()
    { 
      if (!this.Disposed_)
      { 
      this.CloseConnection();
      this.ADOTableSections?.Free();
      this.ADOTableDimensions?.Free();
      this.ADOTableSectionProperties?.Free();
      this.ADOTablePolygon?.Free();
      this.ADOTableTriangle?.Free();
      this.ADOTablePolygonPoint?.Free();
      this.ADOTableHoles?.Free();
      this.ADOQuery.Free();
      this.ADOConnection.Free();
      this.Disposed_ = true;
      }
    }

    /// <summary>
    /// Accepts only a path to an existing file. When the path is rejected, a message is shown and
    /// dbPath, the connection string and PathSet keep their earlier values.
    /// </summary>
    public void SetDBPath(string PathName)
    { 
      try
      { 
        if (SysUtils.FileExists(PathName))
        { 
          this.dbPath = PathName;
          string s;
          s = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=%s;Persist Security Info=False";
          // Format fills %s, so "C:\a.mdb" gives "...;Data Source=C:\a.mdb;Persist Security
          // Info=False".
          this.ADOConnection.ConnectionString = SysUtils.Format(s, new object[]{ PathName});
          this.PathSet = true;
        }
        else
        { 
          string invalidPathFormat;
          invalidPathFormat = "\"%s\" is an invalid path";
          Dialogs.ShowMessage(SysUtils.Format(invalidPathFormat, new object[]{ PathName}));
        }
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.SetDBPath\n\r" + e.Message);
      }
      
    }

    public string GetDBPath()
    { 
      string result;
      result = this.dbPath;
      return result;
    }

    /// <summary>
    /// Opens a row-returning statement and returns the shared ADOQuery itself. It returns null
    /// without a path or after an error, once a message has been shown.
    /// </summary>
    public TDataSet RunSearchQuery(string Command)
    { 
      TDataSet result;
      try
      { 
        result = null;
        if (this.PathSet)
        { 
          TADOQuery q;
          q = this.ADOQuery;
          q.SQL.Clear();
          q.SQL.Add(Command);
          q.Open();
          result = this.ADOQuery;
        }
        else
          Dialogs.ShowMessage(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 101));
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.RunSearchQuery\n\r" + e.Message);
        result = null;
      }
      
      return result;
    }

    /// <summary>
    /// Same as the string overload, but the whole list becomes the SQL text.
    /// </summary>
    public TDataSet RunSearchQuery(TStringList Command)
    { 
      TDataSet result;
      try
      { 
        result = null;
        if (this.PathSet)
        { 
          TADOQuery q;
          q = this.ADOQuery;
          q.SQL.Clear();
          q.SQL.Assign(Command);
          q.Open();
          result = this.ADOQuery;
        }
        else
          Dialogs.ShowMessage(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 101));
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.RunSearchQuery\n\r" + e.Message);
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Runs a statement that returns no rows with ExecSQL. A non-null result means success, and
    /// ExecuteSqlScript relies on that.
    /// </summary>
    public TDataSet RunChangeQuery(string Command)
    { 
      TDataSet result;
      try
      { 
        result = null;
        if (this.PathSet)
        { 
          TADOQuery q;
          q = this.ADOQuery;
          q.SQL.Clear();
          q.SQL.Add(Command);
          q.ExecSQL();
          result = this.ADOQuery;
        }
        else
          Dialogs.ShowMessage(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 101));
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.RunChangeQuery\n\r" + e.Message);
        result = null;
      }
      return result;
    }

    /// <summary>
    /// The list form of RunChangeQuery, with the same null-on-failure result.
    /// </summary>
    public TDataSet RunChangeQuery(TStringList Command)
    { 
      TDataSet result;
      try
      { 
        result = null;
        if (this.PathSet)
        { 
          TADOQuery q;
          q = this.ADOQuery;
          q.SQL.Clear();
          q.SQL.Assign(Command);
          q.ExecSQL();
          result = this.ADOQuery;
        }
        else
          Dialogs.ShowMessage(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 101));
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.RunChangeQuery\n\r" + e.Message);
        result = null;
      }
      return result;
    }

    public bool TableExists(string TableName)
    { 
      TStrings tableList;
      tableList = new TStringList();
      // Passing false leaves system tables out of the list.
      this.ADOConnection.GetTableNames(tableList, false);
      bool result;
      result = tableList.IndexOf(TableName) > -1;
      return result;
    }

    public bool FieldExists(string FieldName, string TableName)
    { 
      TDataSet q;
      // "where true=false" returns no rows but still exposes the column list for FindField; if the
      // query fails and returns null, the next line throws.
      q = this.RunSearchQuery("select * from " + TableName + " where true=false");
      bool result;
      result = q.FindField(FieldName) != null;
      return result;
    }

    /// <summary>
    /// Returns the field names of the first table that also appear in the second, in the first
    /// table's order. Example: A(ID, Name, X) and B(ID, X, Y) give ID, X.
    /// </summary>
    public TStrings GetCommonFieldNames(string TableName, string TableName2)
    { 
      TStrings ListField1, ListField2;
      int i;
      TStrings result;
      result = new TStringList();
      ListField1 = new TStringList();
      ListField2 = new TStringList();
      TDataSet q;
      q = this.RunSearchQuery("select * from " + TableName + " where true=false");
      q.GetFieldNames(ListField1);
      q = this.RunSearchQuery("select * from " + TableName2 + " where true=false");
      q.GetFieldNames(ListField2);
      // When both lists compare equal, the first table's list is returned as it is and no
      // filtering is done.
      if (ListField1.Equals(ListField2))
        result = ListField1;
      else
      { result.Clear();
        for (i = 0; i <= ListField1.Count - 1; ++i)
          if (ListField2.IndexOf(ListField1.get_Strings(i)) > -1)
            result.Add(ListField1.get_Strings(i));
      }
      return result;
    }

    /// <summary>
    /// Returns the nesting level from BeginTrans, or -1 after showing a message if starting the
    /// transaction failed.
    /// </summary>
    public int SetTransactionBegin()
    { 
      int result;
      try
      { 
        result = this.ADOConnection.BeginTrans();      
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.SetTransactionBegin\n\r" + e.Message
        );
        result = -1;
      }
      return result;
    }

    public void CommitTransactions()
    { 
      try
      { 
        this.ADOConnection.CommitTrans();
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.CommitTransactions\n\r" + e.Message
        );
      }
      
    }

    public void UndoTransactions()
    { 
      try
      { 
        this.ADOConnection.RollbackTrans();
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.UndoTransactions\n\r" + e.Message
        );
      }
      
    }

    /// <summary>
    /// Opens the connection first and then each table; the first failure skips the remaining opens
    /// and the method returns false.
    /// </summary>
    public bool OpenConnection()
    { 
      bool result;
      try
      { 
        this.ADOConnection.Open();
        this.ADOTableSections.Open();
        this.ADOTableDimensions.Open();
        this.ADOTableSectionProperties.Open();
        this.ADOTablePolygon.Open();
        this.ADOTableTriangle.Open();
        this.ADOTablePolygonPoint.Open();
        // Holes is opened only when the constructor created ADOTableHoles (the table existed then).
        if (this.ADOTableHoles != null)
          this.ADOTableHoles.Open();
        result = true;
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.OpenConnection\n\r" + e.Message
        );
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Closes the tables and the query before the connection. ExecuteSqlScript calls it before
    /// restoring a backup, and Dispose calls it before freeing the components.
    /// </summary>
    public bool CloseConnection()
    { 
      bool result;
      try
      { 
        this.ADOTableSections.Close();
        this.ADOTableDimensions.Close();
        this.ADOTableSectionProperties.Close();
        this.ADOTablePolygon.Close();
        this.ADOTableTriangle.Close();
        this.ADOTablePolygonPoint.Close();
        if (this.ADOTableHoles != null)
          this.ADOTableHoles.Close();
        this.ADOQuery.Close();
        this.ADOConnection.Close();
        result = true;
      }
      catch (Exception e)
      { 
        Dialogs.ShowMessage("Problem in TDataBaseConnection.CloseConnection\n\r" + e.Message
        );
        result = false;
      }
      return result;
    }

    /// <summary>
    /// Applies the update files found by GetUpdateFiles in list order and returns true if at least
    /// one was run. After each file, version is set to that file's name, so the caller's variable
    /// names the last script that succeeded even when a later one throws.
    /// </summary>
    public bool UpdateDatabase(string updateDirectory, TCheckNewerUpdate compare, ref 
    string version, [DefaultParameterValue("")] string baseDatabaseName)
    { 
      int i;
      int last;
      bool result;
      result = false;
      try
      {	  
        UpdateFileList updateFiles = new UpdateFileList();
        if (GalreTia.Units.DatabaseConnection.GetUpdateFiles(updateDirectory, version, compare, ref updateFiles))
        {
         for (i = 0, last = updateFiles.fileList.Count - 1; i <= last; ++i)
          {
            ExecuteSqlScript(updateFiles.dirPath + updateFiles.fileList.get_Strings(i), 
            baseDatabaseName);
            version = updateFiles.fileList.get_Strings(i);
            // Renumbering runs after every script, so each new script sees OrderPref values that
            // are already filled in.
            RestoreEmptyOrder();
            result = true;
          }
        }
      }
      catch (Exception)
      { 
        Dialogs.ShowMessage(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 
        100));
        throw;
      }
      return result;
    }

    /// <summary>
    /// Gives every Sections row whose OrderPref is 0 a slot right after the highest OrderPref of
    /// its GroupName and shifts higher values up by one. A group with no nonzero value goes after
    /// the highest value overall. All UPDATE statements are collected first and run only at the
    /// end.
    /// </summary>
    public void RestoreEmptyOrder()
    { 
      int i;
      TDataSet q;
      bool found;
      int famID;
      int max;
      FamilyMax[] arrFamMax;
      int gemMax;
      string famName;
      string sqlCommand;
      int sectionID;
      string[] changePref = new string[0];
      if (this.FieldExists("OrderPref", "Sections"))
      { 
        arrFamMax = new FamilyMax[0];
        gemMax = 0;
        // Each row holds one group's highest OrderPref; groups whose highest is 0 are left out of
        // arrFamMax.
        sqlCommand = "SELECT max(OrderPref) as famMax, min(OrderPref), min(ID), GroupName " + 
        "FROM Sections " + "GROUP BY GroupName " + "ORDER BY min(OrderPref), min(ID)";
        q = this.RunSearchQuery(sqlCommand);
        if (q != null)
        {
          q.First();
          while (!q.Eof)
          {
            famName = q.FindField("GroupName").AsString;
            famID = q.FindField("famMax").AsInteger;
            if (famID != 0)
            {
              Array.Resize(ref arrFamMax, arrFamMax.Length + 1);
              arrFamMax[arrFamMax.Length - 1].famName = famName;
              arrFamMax[arrFamMax.Length - 1].max = famID;
              gemMax = System.Math.Max(gemMax, famID);
            }

           q.Next();
          }
        }
         sqlCommand = "SELECT * FROM Sections WHERE OrderPref = 0";
         q = this.RunSearchQuery(sqlCommand);
         if (q != null)
        {	 
          q.First();
          while (!q.Eof)
           {
            famName = q.FindField("GroupName").AsString;
            sectionID = q.FindField("ID").AsInteger;
            found = false;
            max = 0;
            for (i = 0; i < arrFamMax.Length && !found; ++i)
              if (string.CompareOrdinal(arrFamMax[i].famName, famName) == 0)
              { 
                found = true;
                max = i;
              }

            if (found)
              famID = arrFamMax[max].max;
            else
              famID = gemMax;
            Array.Resize(ref changePref, changePref.Length + 2);
            // Example: group A has max 3 and group B has max 5. A new A row gets "> 3", which
            // moves B's rows up so 5 becomes 6, then OrderPref 4; arrFamMax then records A = 4 and
            // B = 6.
            sqlCommand = "UPDATE Sections SET OrderPref = (OrderPref + 1) WHERE OrderPref > " 
            + SysUtils.IntToStr(famID);
            changePref[changePref.Length - 2] = sqlCommand;
            famID += 1;
            // The overall max grows with every inserted row, because every shift moves the current
            // maximum up by one.
            gemMax += 1;
            sqlCommand = "UPDATE Sections SET OrderPref = " + SysUtils.IntToStr(famID) + 
            " WHERE ID = " + SysUtils.IntToStr(sectionID);
            changePref[changePref.Length - 1] = sqlCommand;
            if (found)
            {
              // Applies to the in-memory maxima the same shift the first UPDATE will apply, so
              // later rows compute their positions against the renumbered values.
              for (i = 0; i <= arrFamMax.Length - 1; ++i)
                if (arrFamMax[i].max > famID - 1)
                arrFamMax[i].max = arrFamMax[i].max + 1;
              arrFamMax[max].max = famID;
            }
            else
            {
              Array.Resize(ref arrFamMax, arrFamMax.Length + 1);
              arrFamMax[arrFamMax.Length - 1].max = famID;
              arrFamMax[arrFamMax.Length - 1].famName = famName;
            }

            q.Next();
          }
        }
        
        arrFamMax = new FamilyMax[0];
        for (i = 0; i <= changePref.Length - 1; ++i)
         {
          // The statements run in the order they were built, because each assignment depends on
          // the shift just before it; the results are not checked.
          this.RunChangeQuery(changePref[i]);
        }
      }
    }

    public void Free()
    { Borland.Delphi.TObjectHelper.Free(this);
    }
  }

  /// <summary>
  /// dirPath is joined directly to each file name, so it must end with a path separator.
  /// </summary>
  internal struct UpdateFileList
  {	 
    public TStringList fileList;
    public string dirPath;
  }

  internal struct UpdateFileSorter
  {	 
    public TCheckNewerUpdate compare;

    /// <summary>
    /// Adapts a TCheckNewerUpdate comparer to a callback that compares two list entries by index;
    /// the sign of the result decides their order.
    /// </summary>
    public int SortFunction(TStringList List, int Index1, int Index2)
    { 
       int result;
       result = compare(List.get_Strings(Index1), List.get_Strings(Index2));
       return result;
    }
  }

  /// <summary>
  /// Holds one group name and its current highest OrderPref while RestoreEmptyOrder runs.
  /// </summary>
  internal struct FamilyMax
  {	 
    public string famName;
    public int max;
  }
}
