namespace Media2DICOM
{
    /// <summary>
    /// This program's own DICOM node: the calling AE title and its port.
    /// </summary>
    class Client
    {
        public string aeTitle;
        public int port;

        public Client()
        {
            aeTitle = "MEDIA2DICOM";
            port = 104;
        }

        public Client(string aeTitle, int port)
        {
            this.aeTitle = aeTitle;
            this.port = port;
        }
    }
}
