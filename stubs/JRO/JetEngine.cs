// Stand-in for JRO's JetEngine (Jet and Replication Objects), the COM class that compacts an Access
// database through the Jet engine, which exists only on Windows. Plain: the engine is not rebuilt; the
// database file is copied unchanged from the source's Data Source to the destination's.
using System;
using System.IO;
using System.Linq;

namespace JRO
{
	public class JetEngineClass
	{
		/// <summary>Writes the database named by SourceConnection's Data Source to Destconnection's; an existing target is refused, as by Jet.</summary>
		public void CompactDatabase(string SourceConnection, string Destconnection)
		{
			string source = DataSource(SourceConnection), target = DataSource(Destconnection);
			if (!File.Exists(source)) throw new FileNotFoundException("Could not find file '" + source + "'.", source);
			File.Copy(source, target, false);
		}

		static string DataSource(string ConnectionString) =>
			ConnectionString.Split(';').Select(p => p.Split(new[] { '=' }, 2))
				.Where(p => p.Length == 2 && p[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
				.Select(p => p[1].Trim()).FirstOrDefault() ?? throw new ArgumentException("No Data Source in " + ConnectionString);
	}
}
