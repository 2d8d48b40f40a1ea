namespace Media2DICOM
{
    /// <summary>
    /// The main window's steps and tabs, and the state it is in.
    /// </summary>
    static class UI
    {
        public enum States
        {
            AssetSelection, EditMedia, EditedMedia, SkipEditing, LoadDICOM, LoadedDICOM, ExportDICOM, ExportedDICOM, Loading, Settings
        }
        public enum Tabs
        {
            ImportMedia, EditMedia, LoadDICOM, ExportDICOM, Settings
        }

        public static States current_state;
        public static States previous_state;
    }
}
