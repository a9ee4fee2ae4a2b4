/*
 * Serves washer definitions from a gateway Database service, wrapping each Washer in item objects
 * and attaching its version history. Deletion marks a washer Removed and saves it, and the list
 * and single-item reads skip washers with that status. When a washer is missing,
 * IsDatabaseComplete separates a real miss from a database that is still updating. The out-result
 * lookup reports this as a status; the other lookups throw. Members that use Database do nothing,
 * or return null or an empty list, when it is unset.
 */
using System;
using System.Collections.Generic;
using GalreTia.Gateway.Client.Data;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.Gateway.Client
{
	public class WasherDataProvider : IDataProvider<WasherOverviewItem, Data.WasherItem>
	{
		#region IDataProvider Members

		public System.Collections.Generic.List<WasherOverviewItem> GetDatabaseItems()
		{
			var retval = new List<WasherOverviewItem>();
			if (Database != null)
			{
				var washers = Database.GetAllWashers();
				if (washers == null)
				{
					return retval;
				}
				foreach (var b in washers)
				{
					// Removed washers stay on the server with Removed status and are filtered out
					// of the list here.
					if (b.Status != DatabaseStatus.Removed)
					{
						WasherOverviewItem i = new WasherOverviewItem()
						{
							Location = ItemLocation.Database,
							State = GalreTia.Gateway.Client.ItemState.Existing,
							Data = new WasherDefinition { Definition = b }
						};
						retval.Add(i);
					}
				}
				// History is attached in a second pass, one GetWasherVersionInformation call per
				// kept washer, after the Removed ones are filtered out.
				foreach (var i in retval)
				{
					var vis = Database.GetWasherVersionInformation(i.ID);
					foreach (var v in vis)
					{
						i.History.Add(v);
					}
				}
			}
			return retval;
		}

		public WasherOverviewItem GetDatabaseItem(Guid ID)
		{
			var b = GetDatabaseItemData(ID);
			if (b != null)
			{
				// b is non-null only when Database is set, so the history call below needs no null
				// check. A lookup during an update has already thrown inside GetDatabaseItemData.
				if (b.Definition.Status != DatabaseStatus.Removed)
				{
					WasherOverviewItem i = new WasherOverviewItem()
					{
						Location = ItemLocation.Database,
						State = GalreTia.Gateway.Client.ItemState.Existing,
						Data = new WasherDefinition { Definition = b.Definition }
					};
					var his = Database.GetWasherVersionInformation(i.ID);
					foreach (var v in his)
					{
						i.History.Add(v);
					}
					return i;
				}
			}
			return null;
		}

		public List<Data.WasherItem> GetProgramItemDatas()
		{
			return new List<Data.WasherItem>();
		}

		public List<Data.WasherItem> GetProjectItemDatas()
		{
			return new List<Data.WasherItem>();
		}

		public Data.WasherItem GetDatabaseItemData(Guid id)
		{
			DatabaseResult dr;
			var retval = GetDatabaseItemData(id, out dr);
			// Turns the UpdateInProgress status into an exception; NotFound and NoDatabase both
			// come back as null.
			if (dr == DatabaseResult.UpdateInProgress)
			{
				throw new Exception("Data currently not found on Gateway: Gateway database is updating");
			}
			return retval;
		}

		public Data.WasherItem GetDatabaseItemData(Guid id, int version)
		{
			Data.WasherItem retval = null;
			if (Database != null)
			{
				var b = Database.GetWasher(id, version);
				if (b != null)
				{
					retval = new Data.WasherItem { Definition = b };
				}
				// A versioned lookup has no status output, so a miss while the database is
				// incomplete throws, and a miss on a complete database returns null.
				if ( b == null && !Database.IsDatabaseComplete() )
				{
					throw new Exception("Data currently not found on Gateway: Gateway database is updating");
				}
			}
			return retval;
		}

		public IEnumerable<VersionInformation> GetDatabaseItemHistory(Guid id)
		{
			if (Database != null)
			{
				return Database.GetWasherVersionInformation(id);
			}
			return new List<VersionInformation>();
		}

		public WasherOverviewItem CreateItem(Data.WasherItem data, ItemLocation loc, ItemState itmstate)
		{
			return new WasherOverviewItem()
			{
				Data = new WasherDefinition { Definition = data.Definition.Clone() as Washer },
				Location = loc,
				State = itmstate
			};
		}

		public Data.WasherItem CreateNewData()
		{
			return new Data.WasherItem { Definition = new Washer() };
		}

		public void SaveItemDataInDatabase(Data.WasherItem itm)
		{
			if (Database != null)
			{
				Database.SaveWasher(itm.Definition);
			}
		}

		public void SaveItemDataInProgram(Data.WasherItem itm)
		{
		}

		public void SaveItemDataInProject(Data.WasherItem itm)
		{
		}

		public void DeleteItemDataInDatabase(Data.WasherItem itm)
		{
			if (Database != null)
			{
				// The status change is saved like any other edit, and the object passed in stays
				// marked Removed.
				itm.Definition.Status = DatabaseStatus.Removed;
				Database.SaveWasher(itm.Definition);
			}
		}

		public void DeleteItemDataInProgram(Data.WasherItem itm)
		{
		}

		public void DeleteItemDataInProject(Data.WasherItem itm)
		{
		}

		public Data.WasherItem GetDatabaseItemData(Guid id, out DatabaseResult result)
		{
			// NotFound stays when the washer is missing and the database is complete. Example: a
			// missing washer with IsDatabaseComplete false gives UpdateInProgress, and a null
			// Database gives NoDatabase without any call.
			result = DatabaseResult.NotFound;
			Data.WasherItem itm = null;
			if (Database != null)
			{
				var b = Database.GetWasher(id);
				if (b != null)
				{
					itm = new Data.WasherItem { Definition = b };
					result = DatabaseResult.Success;
				}
				else
				{
					if ( !Database.IsDatabaseComplete() )
					{
						result = DatabaseResult.UpdateInProgress;
					}
				}
			}
			else
			{
				result = DatabaseResult.NoDatabase;
			}
			return itm;
		}

		#endregion

		public Services.Database Database { get; set; }

		public void SaveItemDataInDatabase(List<Data.WasherItem> itm)
		{
			if (Database != null)
			{
				var b = new List<Washer>();
				// Collects every definition so they are saved in a single SaveWashers call.
				foreach (var x in itm)
				{
					b.Add(x.Definition);
				}
				Database.SaveWashers(b);
			}
		}
	}
}
