using System.ComponentModel;

namespace Media2DICOM
{
    /// <summary>
    /// A remote DICOM node. Equal by value, so a selectedServer read back from the settings
    /// matches its entry in the server list.
    /// </summary>
    public class Server
    {
        [DisplayName("Description")]
        public string description { get; set; }
        [DisplayName("AE Title")]
        public string aeTitle { get; set; }
        [DisplayName("IP")]
        public string ip { get; set; }
        [DisplayName("Port")]
        public int port { get; set; }

        public Server(string ip, int port, string aeTitle, string description)
        {
            this.ip = ip;
            this.port = port;
            this.aeTitle = aeTitle;
            this.description = description;
        }

        public override string ToString() => string.Format("{0} - {1}", aeTitle, description);

        public override bool Equals(object obj)
        {
            Server other = obj as Server;
            return other != null && other.ip == ip && other.port == port && other.aeTitle == aeTitle && other.description == description;
        }

        public override int GetHashCode() => (ip + port + aeTitle + description).GetHashCode();
    }
}
