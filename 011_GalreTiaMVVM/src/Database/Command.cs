using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace GalreTia.MVVM.Database
{
    /// <summary>
    /// Wraps one DbCommand created on the given connection. When ExecuteTransaction runs it, each
    /// dependency's Result is added as an input parameter before this command executes.
    /// </summary>
    public class Command
    {
        public CommandType Type { get; private set; }

        public DbCommand SQLCommand { get; private set; }
        public string CommandText
        {
            get
            {
                return SQLCommand.CommandText;
            }
            set
            {
                SQLCommand.CommandText = value;
            }
        }

        /// <summary>
        /// Tells which output parameter to use as the result
        /// </summary>
        public string OutputParameter { get; private set; }

        /// <summary>
        /// Gets / sets the result
        /// </summary>
        public object Result
        {
            get
            {
                // Once an output parameter exists, its value wins, and anything assigned through
                // the setter is no longer returned.
                if (_resultparam != null) return _resultparam.Value;
                else return _res;
            }
            set
            {
                _res = value;
            }
        }
        private DbParameter _resultparam;
        private object _res;

        /// <summary>
        /// Commands on which this command depends
        /// </summary>
        public List<Command> Dependencies { get; private set; }

        /// <summary>
        /// Parameter routers used to reroute dependency result data
        /// </summary>
        public Dictionary<string, string> DependencyRouter { get; private set; }



        /// <summary>
        /// Create a new query for the stored procedure 
        /// </summary>
        public Command(DbConnection cn, CommandType t = CommandType.NonQuery, string p = "@id")
        {
            Dependencies = new List<Command>();
            Type = t;
            // This is the name under which Result is handed to dependent commands. It stays "@id"
            // unless AddOutputParameter is called.
            OutputParameter = p;

            SQLCommand = cn.CreateCommand();

            DependencyRouter = new Dictionary<string, string>();

            // Only the two procedure kinds change the ADO.NET command type; every other kind runs
            // CommandText as plain SQL text.
            switch (Type)
            {
                case CommandType.StoredProcedure:
                case CommandType.StoredFunction:
                    // automatically turn on command type StoredProcedure to save the user the effort of doing so himself
                    SQLCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    break;
            }
        }

        /// <summary>
        /// Add a parameter to this command
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        public void AddParameter(string name, object value)
        {
            // A null value adds no parameter at all.
            Database.Factory.AddParameter(SQLCommand, name, value);
        }


        /// <summary>
        /// Add an output parameter to this command
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="outputtype">type of the output parameter</param>
        /// <param name="resultalias">in case this command is a dependency to another command a custom output parameter alias can be specified for use as input parameter in the subsequent command</param>
        public void AddOutputParameter(string name, Type outputtype, string resultalias = null)
        {
            // Result reads a single output parameter, so a second one could never be read back.
            if (this._resultparam != null) throw new Exception("Can't add multiple output parameters");

            _resultparam = Database.Factory.AddOutputParameter(SQLCommand, name, outputtype);

            OutputParameter = (resultalias == null) ? name : resultalias;
        }

        /// <summary>
        /// In case this command acts as a dependency to another command and the parameter name used in this command does not match the one used for its subsequent command it can be routed
        /// </summary>
        /// <param name="baseparametername">originating parameter name, this shall not contain the at-symbol</param>
        /// <param name="newparametername">destination parameter name, this shall not contain the at-symbol</param>
        public void RerouteParameter(string baseparametername, string newparametername)
        {
            // The key is compared exactly with a dependency's OutputParameter. Calling again with
            // the same key replaces the earlier route.
            DependencyRouter[baseparametername] = newparametername;
        }
    }
}
