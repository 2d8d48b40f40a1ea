namespace Media2DICOM
{
    /// <summary>
    /// The reference study and series that exports copy from.
    /// </summary>
    static class Active
    {
        public static Study study;
        public static Series series;
    }
}
