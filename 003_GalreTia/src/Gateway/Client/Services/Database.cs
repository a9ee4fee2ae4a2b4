/*
 * Each Database method wraps one call of the remote service in a lambda and hands it to the shared
 * proxy under a request name, after logging that name; every call carries the client ID taken at
 * construction. Item reads that come with properties merge the returned definition and the out
 * properties into a Data item, and history reads convert the server's versions into a
 * VersionInformation list. Exchange runs its package calls through the same proxy, but gives fixed
 * request names. PercentageLoaded and DatabaseStatus are notifying properties that none of the
 * requests here set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.Instrumentation;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.Gateway.Client.Services
{
    /// <summary>
    /// The kind of an error reported to the client's host.
    /// </summary>
    public enum ErrorType
    {
        Success,
        Warning,
        Error,
        /// <summary>
        /// Kept apart from Error so the host can tell data-source faults from others; RemotingBase
        /// maps OnDataSourceError to this value.
        /// </summary>
        Database
    }

    /// <summary>
    /// The client's requests to the gateway's library database, run through the shared proxy
    /// (RemotingBase.Instance) under this client's ID. A failed request is reported through the
    /// proxy's ErrorReceived and gives the type's default (null, 0, false).
    /// </summary>
    public class Database : Notifier
    {
        /// <summary>
        /// The ID is copied from the client once, so a later change to the client's ID does not
        /// reach these requests.
        /// </summary>
        private readonly Guid _id;
        private readonly ILogger _logger;
        private int _percentage;
        private DatabaseChangeStatus _status;

        public Database(GatewayClient client, ILogger logger)
        {
            _id = client.ID;
            _logger = logger;
        }

        public int PercentageLoaded
        {
            get { return _percentage; }
            set { _percentage = value; OnPropertyChanged("PercentageLoaded"); }
        }

        public DatabaseChangeStatus DatabaseStatus
        {
            get { return _status; }
            set { _status = value; OnPropertyChanged("DatabaseStatus"); }
        }

        /// <summary>
        /// CallerMemberName fills name with the public method that builds the lambda, for example
        /// "GetMaterial", and that name is both logged and passed to the proxy as the request name.
        /// </summary>
        private T Request<T>(Func<IGalreTiaService, T> f, [CallerMemberName] string name = "")
        {
            _logger.DebugOrSkip(name);
            // RemotingBase.Instance.Proxy must be set before any request; this line reads it
            // without a null check.
            return RemotingBase.Instance.Proxy.ServiceRequest(p => f(p), name);
        }

        private void Request(Action<IGalreTiaService> a, [CallerMemberName] string name = "")
        {
            _logger.DebugOrSkip(name);
            RemotingBase.Instance.Proxy.ServiceRequest(p => a(p), name);
        }

        /// <summary>
        /// Versions passes its own caller's name on, so history requests are named
        /// "GetMaterialVersionInformation" and so on rather than "Versions".
        /// </summary>
        private List<VersionInformation> Versions(Func<IGalreTiaService, DatabaseItemHistory> f, [CallerMemberName] string name = "")
        {
            var result = new List<VersionInformation>();
            var history = Request(f, name);
            // A null history or a null Versions list gives an empty list, never null.
            if (history != null && history.Versions != null)
                foreach (var v in history.Versions)
                    result.Add(Converters.Convert(v));
            return result;
        }

        public bool IsDatabaseComplete() { return Request(p => p.IsDatabaseComplete(_id)); }

        public List<ItemSet> GetSectionSets() { return Request(p => p.GetSectionSets(_id)); }
        public void SaveSectionSet(ItemSet set) { Request(p => p.SaveSectionSet(_id, set)); }
        public void DeleteSectionSet(Guid id) { Request(p => p.DeleteSectionSet(_id, id)); }

        public List<GalreTia.UBSM.Physical.Material> GetAllMaterials() { return Request(p => p.GetMaterials(_id)); }
        public GalreTia.UBSM.Physical.Material GetMaterial(Guid id) { return Request(p => p.GetMaterial(_id, id)); }
        public MaterialProperties GetMaterialProperties(Guid id) { return Request(p => p.GetMaterialProperties(_id, id)); }
        public List<VersionInformation> GetMaterialVersionInformation(Guid id) { return Versions(p => p.GetMaterialHistory(_id, id)); }
        public void SaveMaterial(GalreTia.UBSM.Physical.Material m, MaterialProperties props) { Request(p => p.SaveMaterial(_id, m, props)); }
        public void SaveMaterials(List<GalreTia.UBSM.Physical.Material> m, List<MaterialProperties> props) { Request(p => p.SaveMaterials(_id, m, props)); }

        public Data.MaterialItem GetMaterialItem(Guid id, int version)
        {
            // props is captured by the lambda, so the out value written during the remote call is
            // visible here once Request returns.
            MaterialProperties props = null;
            var m = Request(p => p.GetMaterialItem(_id, id, version, out props));
            // A null definition yields a null item even if properties came back.
            return m == null ? null : new Data.MaterialItem { Definition = m, Properties = props };
        }

        public List<ParametricSection> GetAllParametricSections() { return Request(p => p.GetParametricSections(_id)); }
        public ParametricSection GetParametricSection(Guid id) { return Request(p => p.GetParametricSection(_id, id)); }
        public SectionProperties GetSectionProperties(Guid id) { return Request(p => p.GetSectionProperties(_id, id)); }
        public List<VersionInformation> GetParametricSectionVersionInformation(Guid id) { return Versions(p => p.GetParametricSectionHistory(_id, id)); }
        public void SaveParametricSection(ParametricSection s, SectionProperties props) { Request(p => p.SaveParametricSection(_id, s, props)); }
        public void SaveParametricSections(List<ParametricSection> s, List<SectionProperties> props) { Request(p => p.SaveParametricSections(_id, s, props)); }

        public Data.ParametricSectionItem GetParametricSectionItem(Guid id, int version)
        {
            SectionProperties props = null;
            var s = Request(p => p.GetParametricSectionItem(_id, id, version, out props));
            return s == null ? null : new Data.ParametricSectionItem { Definition = s, Properties = props };
        }

        public List<CustomSection> GetAllCustomSections() { return Request(p => p.GetCustomSections(_id)); }
        public CustomSection GetCustomSection(Guid id) { return Request(p => p.GetCustomSection(_id, id)); }
        public List<VersionInformation> GetCustomSectionVersionInformation(Guid id) { return Versions(p => p.GetCustomSectionHistory(_id, id)); }
        public void SaveCustomSection(CustomSection s, SectionProperties props) { Request(p => p.SaveCustomSection(_id, s, props)); }
        public void SaveCustomSections(List<CustomSection> s, List<SectionProperties> props) { Request(p => p.SaveCustomSections(_id, s, props)); }

        public Data.CustomSectionItem GetCustomSectionItem(Guid id, int version)
        {
            SectionProperties props = null;
            var s = Request(p => p.GetCustomSectionItem(_id, id, version, out props));
            return s == null ? null : new Data.CustomSectionItem { Definition = s, Properties = props };
        }

        public List<VariableSection> GetAllVariableSections() { return Request(p => p.GetVariableSections(_id)); }
        public VariableSection GetVariableSection(Guid id) { return Request(p => p.GetVariableSection(_id, id)); }
        /// <summary>
        /// Overloads with a version call the server's GetOld variant; those without one fetch the
        /// current definition.
        /// </summary>
        public VariableSection GetVariableSection(Guid id, int version) { return Request(p => p.GetOldVariableSection(_id, id, version)); }
        public List<VersionInformation> GetVariableSectionVersionInformation(Guid id) { return Versions(p => p.GetVariableSectionHistory(_id, id)); }
        public void SaveVariableSection(VariableSection s) { Request(p => p.SaveVariableSection(_id, s)); }
        public void SaveVariableSections(List<VariableSection> s) { Request(p => p.SaveVariableSections(_id, s)); }

        /// <summary>
        /// Plate sections have no version, history or batch calls.
        /// </summary>
        public List<PlateSection> GetAllPlateSections() { return Request(p => p.GetPlateSections(_id)); }
        public PlateSection GetPlateSection(Guid id) { return Request(p => p.GetPlateSection(_id, id)); }
        public void SavePlateSection(PlateSection s) { Request(p => p.SavePlateSection(_id, s)); }

        public List<Bolt> GetAllBolts() { return Request(p => p.GetBolts(_id)); }
        public Bolt GetBolt(Guid id) { return Request(p => p.GetBolt(_id, id)); }
        public Bolt GetBolt(Guid id, int version) { return Request(p => p.GetOldBolt(_id, id, version)); }
        public List<VersionInformation> GetBoltVersionInformation(Guid id) { return Versions(p => p.GetBoltHistory(_id, id)); }
        public void SaveBolt(Bolt b) { Request(p => p.SaveBolt(_id, b)); }
        public void SaveBolts(List<Bolt> b) { Request(p => p.SaveBolts(_id, b)); }

        public List<Nut> GetAllNuts() { return Request(p => p.GetNuts(_id)); }
        public Nut GetNut(Guid id) { return Request(p => p.GetNut(_id, id)); }
        public Nut GetNut(Guid id, int version) { return Request(p => p.GetOldNut(_id, id, version)); }
        public List<VersionInformation> GetNutVersionInformation(Guid id) { return Versions(p => p.GetNutHistory(_id, id)); }
        public void SaveNut(Nut n) { Request(p => p.SaveNut(_id, n)); }
        public void SaveNuts(List<Nut> n) { Request(p => p.SaveNuts(_id, n)); }

        public List<Washer> GetAllWashers() { return Request(p => p.GetWashers(_id)); }
        public Washer GetWasher(Guid id) { return Request(p => p.GetWasher(_id, id)); }
        public Washer GetWasher(Guid id, int version) { return Request(p => p.GetOldWasher(_id, id, version)); }
        public List<VersionInformation> GetWasherVersionInformation(Guid id) { return Versions(p => p.GetWasherHistory(_id, id)); }
        public void SaveWasher(Washer w) { Request(p => p.SaveWasher(_id, w)); }
        public void SaveWashers(List<Washer> w) { Request(p => p.SaveWashers(_id, w)); }

        public List<AnchorBolt> GetAllAnchorBolts() { return Request(p => p.GetAnchorBolts(_id)); }
        public AnchorBolt GetAnchorBolt(Guid id) { return Request(p => p.GetAnchorBolt(_id, id)); }
        public AnchorBolt GetAnchorBolt(Guid id, int version) { return Request(p => p.GetOldAnchorBolt(_id, id, version)); }
        public List<VersionInformation> GetAnchorBoltVersionInformation(Guid id) { return Versions(p => p.GetAnchorBoltHistory(_id, id)); }
        public void SaveAnchorBolt(AnchorBolt b) { Request(p => p.SaveAnchorBolt(_id, b)); }
        public void SaveAnchorBolts(List<AnchorBolt> b) { Request(p => p.SaveAnchorBolts(_id, b)); }
    }

    /// <summary>
    /// The client's model exchange through the gateway: uploads a model's bytes with its message,
    /// downloads and removes packages.
    /// </summary>
    public class Exchange : Notifier
    {
        private readonly Guid _id;
        private readonly ILogger _logger;

        public Exchange(GatewayClient client, ILogger logger)
        {
            _id = client.ID;
            _logger = logger;
        }

        /// <summary>
        /// Exchange logs its method names but sends shorter request names to the proxy.
        /// </summary>
        public void UploadFile(Message msg, byte[] file)
        {
            _logger.DebugOrSkip("UploadFile");
            // The message is converted before the request starts, so a conversion exception goes
            // straight to the caller instead of through the proxy request.
            var contract = Converters.Convert(msg);
            RemotingBase.Instance.Proxy.ServiceRequest(p => p.Upload(_id, contract, file), "Upload");
        }

        public byte[] DownloadPackage(Guid packageid)
        {
            _logger.DebugOrSkip("DownloadPackage");
            // Returns whatever the proxy request returns.
            return RemotingBase.Instance.Proxy.ServiceRequest(p => p.Download(_id, packageid), "Download");
        }

        public void RemovePackage(Guid packageid)
        {
            _logger.DebugOrSkip("RemovePackage");
            RemotingBase.Instance.Proxy.ServiceRequest(p => p.Remove(_id, packageid), "Remove");
        }
    }
}
