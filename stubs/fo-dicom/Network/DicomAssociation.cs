// Stand-in for the DICOM library's association parameters (Dicom.Core), written for this program:
// the AE titles, presentation contexts and maximum PDU length negotiated by A-ASSOCIATE (PS3.8 7.1).
using System.Collections.Generic;
using System.Linq;

namespace Dicom.Network
{
    /// <summary>
    /// An association as requested, then as accepted.
    /// </summary>
    public sealed class DicomAssociation
    {
        internal DicomAssociation(string callingAE, string calledAE)
        {
            CallingAE = callingAE;
            CalledAE = calledAE;
        }

        internal string CallingAE { get; }

        internal string CalledAE { get; }

        /// <summary>
        /// The largest P-DATA-TF the peer receives (0: no limit).
        /// </summary>
        internal uint MaxPduLength { get; set; }

        public IList<DicomPresentationContext> PresentationContexts { get; } = new List<DicomPresentationContext>();
    }

    /// <summary>
    /// An abstract syntax with the transfer syntaxes proposed for it and the one accepted.
    /// </summary>
    public sealed class DicomPresentationContext
    {
        internal DicomPresentationContext(byte id, DicomUID abstractSyntax)
        {
            ID = id;
            AbstractSyntax = abstractSyntax;
        }

        internal byte ID { get; }

        public DicomUID AbstractSyntax { get; }

        internal List<string> ProposedTransferSyntaxes { get; } = new List<string>();

        internal DicomTransferSyntax AcceptedTransferSyntax { get; set; }

        /// <summary>
        /// 0 acceptance, 1 user rejection, 2 no reason, 3 abstract syntax not supported (the
        /// default until a syntax is accepted), 4 transfer syntaxes not supported.
        /// </summary>
        internal byte Result { get; set; } = 3;

        /// <summary>
        /// Accepts the first of the syntaxes that the peer proposed; when it proposed none of
        /// them, the context is rejected (transfer syntaxes not supported).
        /// </summary>
        public void AcceptTransferSyntaxes(params DicomTransferSyntax[] acceptedTransferSyntaxes)
        {
            AcceptedTransferSyntax = acceptedTransferSyntaxes.FirstOrDefault(ts => ProposedTransferSyntaxes.Contains(ts.UID.UID));
            Result = (byte)(AcceptedTransferSyntax != null ? 0 : 4);
        }
    }
}
