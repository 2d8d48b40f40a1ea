using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Media2DICOM
{
    /// <summary>
    /// The program's settings, kept as JSON at M2D.ConfigPath. The cache folders are derived from
    /// exportPath and M2D.InstanceID, so they follow a change of the cache folder.
    /// </summary>
    class Settings
    {
        public Client client;
        public List<Server> servers = new List<Server>();
        public Server selectedServer;
        public int seriesNumber;
        public int uploadWarning;
        public int uploadLimit;
        /// <summary>
        /// The cache folder, ending with a separator.
        /// </summary>
        public string exportPath;

        [JsonIgnore]
        public string softwareVersion { get { return M2D.Version; } }

        /// <summary>
        /// One folder per running instance, so two instances never clear each other's files.
        /// </summary>
        [JsonIgnore]
        public string instanceCacheDirectory { get { return Folder(exportPath, M2D.InstanceID.ToString()); } }
        [JsonIgnore]
        public string assetCache { get { return Folder(instanceCacheDirectory, "assets"); } }
        [JsonIgnore]
        public string dicomCache { get { return Folder(instanceCacheDirectory, "dicom"); } }

        public Settings(Client client, string exportPath, int uploadWarning, int uploadLimit, int seriesNumber)
        {
            this.client = client;
            this.exportPath = exportPath;
            this.uploadWarning = uploadWarning;
            this.uploadLimit = uploadLimit;
            this.seriesNumber = seriesNumber;
        }

        public void Save()
        {
            File.WriteAllText(M2D.ConfigPath, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        public void RemoveServer(Server server)
        {
            servers.Remove(server);
        }

        /// <summary>
        /// ClearInstanceCache deletes the cache folders, so each read creates its folder again. The
        /// path ends with a separator so file names can be appended directly.
        /// </summary>
        private static string Folder(string parent, string name)
        {
            return Directory.CreateDirectory(Path.Combine(parent, name)).FullName + Path.DirectorySeparatorChar;
        }
    }
}
