using System;
using System.Collections.Generic;
using GalreTia.Remoting;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.Gateway.Contracts.Remoting
{
	using Material = GalreTia.UBSM.Physical.Material;
    /// <summary>
    /// Generic interface for a service.
    /// </summary>
	public interface IGalreTiaService : IPingable
	{
		#region Authentication related
		/// <summary>
		/// Gets all the usernames currently having a client account
		/// on the server.
		/// </summary>
		/// <returns></returns>
		List<string> GetAllUserNames(Guid clientid);
		/// <summary>
		/// Checks if the given username is secured by a password or not.
		/// </summary>
		/// <param name="clientid">The ID of the client making the request.</param>
		/// <param name="name">The name of the user.</param>
		/// <returns></returns>
		bool PasswordNeeded(Guid clientid, string name);
		/// <summary>
		/// Checks if login can be done automatically.
		/// </summary>
		/// <returns>False if not.</returns>
		bool AutoLoginPossible(Guid clientid);

		/// <summary>
		/// Represents a communications interface with the server.
		/// </summary>
		/// <param name="client">The client that requires this channel.</param>
		/// <param name="call">The callbackchannel for the client.</param>
		/// <returns>The connection status.</returns>
		ConnectionStatus Register(Client client, GalreTiaCallbackSink call);
		/// <summary>
		/// Unregisters the client.
		/// </summary>
		/// <param name="clientid">The ID of the client.</param>
		void Unregister(Guid clientid);
		/// <summary>
		/// Updates the client description.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="newdescription"></param>
		void UpdateDescription(Guid clientid, string newdescription);
		#endregion

		#region Login related
		/// <summary>
		/// Logs user in
		/// </summary>
		/// <param name="username"></param>
		/// <param name="SecurePassword"></param>
		ConnectionStatus RequestLogin(Guid clientid, string username, string securepassword);
		/// <summary>
		/// Logs a user out.
		/// </summary>
		/// <returns></returns>
		ConnectionStatus RequestLogout(Guid clientid);
		
		/// <summary>
		/// A communications method for client to ping the server for keeping
		/// the object alive in the remoting framework.
		/// </summary>
		void Heartbeat();
		#endregion

		#region Exchange related
		/// <summary>
		/// Takes only the client ID and returns nothing, so any downloads it finds have to reach
		/// the client through another path, such as the callback sink passed in to Register.
		/// </summary>
		void RefreshPendingDownloads(Guid clientid);
		#endregion
		#region Connection related
		/// <summary>
		/// Gets connection status of the current client.
		/// </summary>
		/// <returns><see cref="ConnectionStatus">The connection status.</see></returns>
		ConnectionStatus GetConnectionStatus(Guid clientid);
		/// <summary>
		/// Gets all open clients.
		/// </summary>
		/// <returns>A list of clients.</returns>
		List<Client> GetAllClients(Guid clientid);
		/// <summary>
		/// Launches another client on another platform. Platform can be Normal, Express, or Server.
		/// </summary>
		void LaunchClient(Guid clientid, Platform s);
		/// <summary>
		/// Gets the name of the SQL instance used by the gateway.
		/// </summary>
		/// <returns></returns>
		string GetGatewaySQLInstanceName();
		/// <summary>
		/// Indicates whether the SQL instance used by the gateway is running or not.
		/// </summary>
		bool IsGatewaySQLInstanceRunning();
		#endregion

		#region Databank related
		/// <summary>
		/// Indicates if the database is up to date and ready for use or not.
		/// </summary>
		/// <returns></returns>
		bool IsDatabaseComplete(Guid clientid);


		/// <summary>
		/// Gets the amount of materials present in the materials table.
		/// </summary>
		/// <returns>The amount of materials</returns>
		int GetNumberOfMaterials( Guid clientId );

		/// <summary>
		/// Gets the UBSM materials.
		/// </summary>
		/// <returns></returns>
		List<Material> GetMaterials( Guid clientId );
		/// <summary>
		/// Gets a database item history for a material.
		/// </summary>
		DatabaseItemHistory GetMaterialHistory( Guid clientId, Guid id);
		/// <summary>
		/// Gets a material in the database for it's GUID.
		/// Note that materials may be returned only if they have non-internal, valid
		/// ID's.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		/// <param name="id">The GUID.</param>
		/// <returns></returns>
		Material GetMaterial( Guid clientid, Guid id );

		/// <summary>
		/// Gets a material item in the database for it's GUID and version.
		/// Note that materials may be returned only if they have non-internal, valid
		/// ID's.
		/// </summary>
		/// <param name="clientId">The client identifier.</param>
		/// <param name="id">The GUID.</param>
		/// <param name="props">The corresponding analysis properties.</param>
		/// <returns></returns>
		Material GetMaterialItem( Guid clientid, Guid id, int version, out MaterialProperties props );

		/// <summary>
		/// Gets an old material in the database for it's GUID.
		/// Note that materials may be returned only if they have non-internal, valid
		/// ID's.
		/// </summary>
		/// <param name="id">The ID.</param>
		/// <param name="version">The version number</param>
		/// <returns></returns>
		Material GetOldMaterial( Guid clientid, Guid id, int version);

		/// <summary>
		/// Gets all section sets created able to be seen by a certain user..
		/// </summary>
		/// <returns></returns>
		List<ItemSet> GetSectionSets( Guid clientid);

		/// <summary>
		/// Gets the amount of parametric sections.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		int GetNumberOfParametricSections( Guid clientid );

		/// <summary>
		/// Gets all non build in parametric sections.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		List<ParametricSection> GetParametricSections( Guid clientid );
		/// <summary>
		/// Gets a database item history for a parametric section.
		/// </summary>
		DatabaseItemHistory GetParametricSectionHistory( Guid clientid,Guid id);

		/// <summary>
		/// Gets a parametric section for its GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		ParametricSection GetParametricSection( Guid clientid,Guid id);

		/// <summary>
		/// Gets an old parametric section for its GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <param name="version"></param>
		/// <returns></returns>
		ParametricSection GetOldParametricSection( Guid clientid, Guid id , int version);

		/// <summary>
		/// Gets a parametric section and its analysis properties from the database.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="props"></param>
		/// <returns></returns>
		ParametricSection GetParametricSectionItem( Guid clientid, Guid id, int version, out SectionProperties props);

		/// <summary>
		/// Gets the amount of custom sections.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		int GetNumberOfCustomSections( Guid clientid);

		/// <summary>
		/// Gets all non build in custom sections.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		List<CustomSection> GetCustomSections( Guid clientid );
		/// <summary>
		/// Gets a database item history for a custom section.
		/// </summary>
		DatabaseItemHistory GetCustomSectionHistory(Guid clientid, Guid id);

		/// <summary>
		/// Gets a custom section for its GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		CustomSection GetCustomSection( Guid clientid,Guid id);

		/// <summary>
		/// Gets an old custom section for its GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		CustomSection GetOldCustomSection( Guid clientid, Guid id, int version);

		/// <summary>
		/// Gets a custom section and its analysis properties from the database.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="props"></param>
		/// <returns></returns>
		CustomSection GetCustomSectionItem( Guid clientid, Guid id, int version, out SectionProperties props);

		/// <summary>
		/// Gets the amount of variable sections.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		int GetNumberOfVariableSections( Guid clientid );

		/// <summary>
		/// Gets all variable sections.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		List<VariableSection> GetVariableSections( Guid clientid );
		/// <summary>
		/// Gets a database item history for a variable section.
		/// </summary>
		DatabaseItemHistory GetVariableSectionHistory( Guid clientid, Guid id);
		/// <summary>
		/// Gets a variable section for its GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		VariableSection GetVariableSection( Guid clientid, Guid id );

		/// <summary>
		/// Gets an old variable section for its GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		VariableSection GetOldVariableSection( Guid clientid, Guid id, int version );

		/// <summary>
		/// Gets the amount of plate sections.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		int GetNumberOfPlateSections( Guid clientid );

		/// <summary>
		/// Gets all plate sections.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		List<PlateSection> GetPlateSections( Guid clientid );
		/// <summary>
		/// Gets a database item history for a plate section.
		/// </summary>
		DatabaseItemHistory GetPlateSectionHistory( Guid clientid,Guid id);

		/// <summary>
		/// Gets a plate section for its GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		PlateSection GetPlateSection( Guid clientid,Guid id);

		/// <summary>
		/// Gets an old plate section for its GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		PlateSection GetOldPlateSection( Guid clientid, Guid id,int version);

		/// <summary>
		/// Gets material properties for a certain material.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		MaterialProperties GetMaterialProperties(Guid clientid, Guid id);

		/// <summary>
		/// Gets sectionproperties for a certain section.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		SectionProperties GetSectionProperties(Guid clientid, Guid id);

		/// <summary>
		/// Gets an old version of material properties for a certain material.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		MaterialProperties GetOldMaterialProperties( Guid clientid, Guid id, int version);

		/// <summary>
		/// Gets an old version of sectionproperties for a certain section.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		SectionProperties GetOldSectionProperties( Guid clientid, Guid id, int version );

		/// <summary>
		/// Gets the amount of anchor bolts in the database.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		int GetNumberOfAnchorBolts( Guid clientid );

		/// <summary>
		/// Gets all anchor bolts in the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <returns></returns>
		List<AnchorBolt> GetAnchorBolts( Guid clientid );

		/// <summary>
		/// Gets a database item history for an anchor bolt.
		/// </summary>
		DatabaseItemHistory GetAnchorBoltHistory( Guid clientid, Guid id);

		/// <summary>
		/// Gets an anchor bolt with a certain GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		AnchorBolt GetAnchorBolt( Guid clientid, Guid id );

		/// <summary>
		/// Gets an anchor bolt with a certain GUID and version.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		AnchorBolt GetOldAnchorBolt( Guid clientid, Guid id, int version );

		/// <summary>
		/// Gets the amount of bolts in the database.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		int GetNumberOfBolts( Guid clientid );

		/// <summary>
		/// Gets all bolts in the database.
		/// </summary>
		/// <returns></returns>
		List<Bolt> GetBolts( Guid clientid );

		/// <summary>
		/// Gets a database item history for a bolt.
		/// </summary>
		DatabaseItemHistory GetBoltHistory( Guid clientid, Guid id);
		/// <summary>
		/// Gets a bolt with a certain GUID.
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		Bolt GetBolt (Guid clientid, Guid id );

		/// <summary>
		/// Gets a bolt with a certain GUID and version.
		/// </summary>
		/// <param name="id"></param>
		/// <param name="version"></param>
		/// <returns></returns>
		Bolt GetOldBolt( Guid clientid, Guid id, int version );

		/// <summary>
		/// Gets the amount of nuts in the database.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		int GetNumberOfNuts( Guid clientid );

		/// <summary>
		/// Gets a database item history for a nut.
		/// </summary>
		DatabaseItemHistory GetNutHistory( Guid clientid, Guid id);
		/// <summary>
		/// Gets all nuts in the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <returns></returns>
		List<Nut> GetNuts( Guid clientid );

		/// <summary>
		/// Gets a nut with a certain GUID.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		Nut GetNut( Guid clientid, Guid id );

		/// <summary>
		/// Gets a nut with a certain GUID and version.
		/// </summary>
		/// <param name="clientId"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		Nut GetOldNut( Guid clientid, Guid id, int version );

		/// <summary>
		/// Gets the amount of washers in the database.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		int GetNumberOfWashers(Guid clientid);

		/// <summary>
		/// Gets all washers in the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <returns></returns>
		List<Washer> GetWashers(Guid clientid );

		/// <summary>
		/// Gets a database item history for a washer.
		/// </summary>
		DatabaseItemHistory GetWasherHistory( Guid clientid, Guid id);
		/// <summary>
		/// Gets a washer with a certain GUID.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		Washer GetWasher( Guid clientid, Guid id );

		/// <summary>
		/// Gets a washer with a certain GUID and version.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		Washer GetOldWasher( Guid clientid, Guid id, int version );

		/// <summary>
		/// Gets the amount of soil profiles in the database.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		int GetNumberOfSoilProfiles( Guid clientid );

		/// <summary>
		/// Gets all SoilProfiles in the database.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns></returns>
		List<SoilProfile> GetSoilProfiles(Guid clientid);

		/// <summary>
		/// Gets a soilprofile with a certain GUID.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		SoilProfile GetSoilProfile( Guid clientid, Guid id );

		/// <summary>
		/// Gets a soilprofile with a certain GUID and version.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		SoilProfile GetOldSoilProfile( Guid clientid, Guid id, int version );


		/// <summary>
		/// Saves material to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mat"></param>
		/// <returns></returns>
		void SaveMaterial(Guid clientid, Material mat, MaterialProperties props);

		/// <summary>
		/// Saves materials to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mats"></param>
		/// <returns></returns>
		void SaveMaterials(Guid clientid, List<Material> mats, List<MaterialProperties> props);

		/// <summary>
		/// Saves parametric section to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mat"></param>
		/// <returns></returns>
		void SaveParametricSection( Guid clientid, ParametricSection sect, SectionProperties props);

		/// <summary>
		/// Saves parametric sections to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mats"></param>
		/// <returns></returns>
		void SaveParametricSections( Guid clientid, List<ParametricSection> sects, List<SectionProperties> props);

		/// <summary>
		/// Saves custom section to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mat"></param>
		/// <returns></returns>
		void SaveCustomSection(Guid clientid, CustomSection sect, SectionProperties props);

		/// <summary>
		/// Saves custom sections to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mats"></param>
		/// <returns></returns>
		void SaveCustomSections(Guid clientid, List<CustomSection> sects, List<SectionProperties> props);

		/// <summary>
		/// Saves variablesection to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mat"></param>
		/// <returns></returns>
		void SaveVariableSection(Guid clientid, VariableSection sect);

		/// <summary>
		/// Saves variablesections to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mats"></param>
		/// <returns></returns>
		void SaveVariableSections(Guid clientid, List<VariableSection> sects);

		/// <summary>
		/// Saves platesection to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mat"></param>
		/// <returns></returns>
		void SavePlateSection(Guid clientid, PlateSection sect);

		/// <summary>
		/// Saves platesections to the database.
		/// </summary>
		/// <param name="CLIENTID"></param>
		/// <param name="mats"></param>
		/// <returns></returns>
		void SavePlateSections(Guid clientid, List<PlateSection> sects);

		/// <summary>
		/// Saves an anchor bolt to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="bolt"></param>
		void SaveAnchorBolt(Guid clientid, AnchorBolt bolt);

		/// <summary>
		/// Saves anchor bolts to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="bolts"></param>
		void SaveAnchorBolts(Guid clientid, List<AnchorBolt> bolts);

		/// <summary>
		/// Saves a bolt to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="bolt"></param>
		void SaveBolt(Guid clientid, Bolt bolt);

		/// <summary>
		/// Saves bolts to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="bolts"></param>
		void SaveBolts(Guid clientid, List<Bolt> bolts);

		/// <summary>
		/// Saves a nut to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="nut"></param>
		void SaveNut(Guid clientid, Nut nut);

		/// <summary>
		/// Saves nuts to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="nuts"></param>
		void SaveNuts(Guid clientid, List<Nut> nuts);

		/// <summary>
		/// Saves a washer to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="washer"></param>
		void SaveWasher(Guid clientid, Washer washer);

		/// <summary>
		/// Saves washers to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="washers"></param>
		void SaveWashers(Guid clientid, List<Washer> washers);

		/// <summary>
		/// Saves a section set to the database.
		/// </summary>
		void SaveSectionSet(Guid clientid, ItemSet set);

		/// <summary>
		/// Deletes a section set from the database.
		/// </summary>
		void DeleteSectionSet(Guid clientid, Guid id);

		/// <summary>
		/// Saves a soilprofile to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="p"></param>
		void SaveSoilProfile( Guid clientid, SoilProfile p);

		/// <summary>
		/// Saves soilprofiles to the database.
		/// </summary>
		/// <param name="clientid"></param>
		/// <param name="p"></param>
		void SaveSoilProfiles(Guid clientid, List<SoilProfile> p);

		#endregion


		#region ExchangeServer related
		/// <summary>
		/// Uploads a file to the exchange server.
		/// </summary>
		/// <param name="msg"></param>
		void Upload(Guid clientid, Message msg, Byte[] file);

		/// <summary>
		/// Downloads a file from the server.
		/// </summary>
		Byte[] Download(Guid clientid, Guid packageID);

		/// <summary>
		/// Removes the file from the exchange database.
		/// </summary>
		/// <param name="packageID">The packageID.</param>
		void Remove(Guid clientid, Guid packageID);
		#endregion
	}
}
