// Stand-in for the DICOM library's logger type (Dicom.Core), written for this program. A
// DicomService constructor takes one; the program logs nothing through it, and DicomServer
// passes none.
namespace Dicom.Log
{
    /// <summary>
    /// A log sink. It has no members here because nothing in the program writes to it.
    /// </summary>
    public abstract class Logger
    {
    }
}
