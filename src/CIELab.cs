namespace Media2DICOM
{
    /// <summary>
    /// A colour in CIE L*a*b*.
    /// </summary>
    public struct CIELab
    {
        public static readonly CIELab Empty = new CIELab();

        public double L;
        public double A;
        public double B;
    }
}
