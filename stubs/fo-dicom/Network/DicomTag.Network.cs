// Stand-in for the DICOM library's command and query tags (Dicom.Core), written for this program:
// the command group elements of PS3.7 E.1 and the Query/Retrieve Level key. Their VRs are in the
// dictionary table of DicomTag.cs.
namespace Dicom
{
    public sealed partial class DicomTag
    {
        internal static readonly DicomTag AffectedSOPClassUID = new DicomTag(0x0000, 0x0002);
        internal static readonly DicomTag CommandField = new DicomTag(0x0000, 0x0100);
        internal static readonly DicomTag MessageID = new DicomTag(0x0000, 0x0110);
        internal static readonly DicomTag MessageIDBeingRespondedTo = new DicomTag(0x0000, 0x0120);
        internal static readonly DicomTag MoveDestination = new DicomTag(0x0000, 0x0600);
        internal static readonly DicomTag Priority = new DicomTag(0x0000, 0x0700);
        internal static readonly DicomTag CommandDataSetType = new DicomTag(0x0000, 0x0800);
        internal static readonly DicomTag Status = new DicomTag(0x0000, 0x0900);
        internal static readonly DicomTag AffectedSOPInstanceUID = new DicomTag(0x0000, 0x1000);
        internal static readonly DicomTag QueryRetrieveLevel = new DicomTag(0x0008, 0x0052);
    }
}
