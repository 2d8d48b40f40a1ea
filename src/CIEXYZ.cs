namespace Media2DICOM
{
    /// <summary>
    /// A colour in CIE XYZ, with the D65 reference white.
    /// </summary>
    public struct CIEXYZ
    {
        public static readonly CIEXYZ D65 = new CIEXYZ(0.9505, 1.0, 1.0890);

        public double X;
        public double Y;
        public double Z;

        public CIEXYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
