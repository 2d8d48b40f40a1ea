// Stand-in for the DICOM library's DIMSE status (Dicom.Core), written for this program: status
// codes and the state their class gives them (PS3.7 C.1).
namespace Dicom.Network
{
    public enum DicomState
    {
        Success,
        Cancel,
        Pending,
        Warning,
        Failure
    }

    /// <summary>
    /// The Status (0000,0900) of a response.
    /// </summary>
    public sealed class DicomStatus
    {
        public static readonly DicomStatus Success = new DicomStatus(0x0000, DicomState.Success);
        public static readonly DicomStatus ProcessingFailure = new DicomStatus(0x0110, DicomState.Failure);

        private DicomStatus(ushort code, DicomState state)
        {
            Code = code;
            State = state;
        }

        internal ushort Code { get; }

        public DicomState State { get; }

        /// <summary>
        /// A received code: 0000 is success; FF00 and FF01 pending; FE00 cancel; 0001, 0107, 0116
        /// and Bxxx warning; any other code (Axxx, Cxxx, 01xx, 02xx) failure.
        /// </summary>
        internal static DicomStatus Lookup(ushort code)
        {
            DicomState state = code == 0x0000 ? DicomState.Success
                : code == 0xFF00 || code == 0xFF01 ? DicomState.Pending
                : code == 0xFE00 ? DicomState.Cancel
                : code == 0x0001 || code == 0x0107 || code == 0x0116 || (code & 0xF000) == 0xB000 ? DicomState.Warning
                : DicomState.Failure;
            return new DicomStatus(code, state);
        }
    }
}
