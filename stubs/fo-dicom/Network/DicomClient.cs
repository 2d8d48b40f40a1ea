// Stand-in for the DICOM library's client (Dicom.Core), written for this program: it opens an
// association over TCP, sends its requests as DIMSE messages, hands every response to the request
// and releases the association (PS3.8 as the association requestor, PS3.7 as the service user).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using Dicom.IO;

namespace Dicom.Network.Client
{
    /// <summary>
    /// Requests to one called AE, sent together over one association.
    /// </summary>
    public class DicomClient
    {
        private readonly string host;
        private readonly int port;
        private readonly string callingAe;
        private readonly string calledAe;
        private readonly List<DicomRequest> requests = new List<DicomRequest>();

        /// <summary>
        /// TLS is not available here: useTls must be false.
        /// </summary>
        public DicomClient(string host, int port, bool useTls, string callingAe, string calledAe)
        {
            if (useTls)
            {
                throw new NotSupportedException("DICOM over TLS is not supported.");
            }
            this.host = host;
            this.port = port;
            this.callingAe = callingAe;
            this.calledAe = calledAe;
        }

        public Task AddRequestAsync(DicomRequest request)
        {
            requests.Add(request);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends the requests added so far on a worker thread. The task fails when the connection
        /// cannot be made, the association is rejected or aborted, the peer does not accept a
        /// request's presentation context, or it closes the connection early.
        /// </summary>
        public Task SendAsync()
        {
            DicomRequest[] pending = requests.ToArray();
            requests.Clear();
            return Task.Run(() => Send(pending));
        }

        /// <summary>
        /// One presentation context per request: its SOP class with explicit and implicit VR
        /// little endian, and a C-STORE's own transfer syntax first when it is another.
        /// </summary>
        private void Send(DicomRequest[] pending)
        {
            var association = new DicomAssociation(callingAe, calledAe);
            for (int i = 0; i < pending.Length; i++)
            {
                var pc = new DicomPresentationContext((byte)(2 * i + 1), pending[i].SOPClassUID);
                string own = pending[i].Dataset?.InternalTransferSyntax.UID.UID;
                foreach (string uid in new[] { own, DicomTransferSyntax.ExplicitVRLittleEndian.UID.UID, DicomTransferSyntax.ImplicitVRLittleEndian.UID.UID })
                {
                    if (uid != null && !pc.ProposedTransferSyntaxes.Contains(uid))
                    {
                        pc.ProposedTransferSyntaxes.Add(uid);
                    }
                }
                association.PresentationContexts.Add(pc);
                pending[i].Command.Add(DicomTag.MessageID, (ushort)(i + 1));
            }

            using (var tcp = new TcpClient())
            {
                tcp.Connect(host, port);
                var link = new DicomUpperLayer(tcp.GetStream());
                link.Write(DicomUpperLayer.AssociateRQ, DicomUpperLayer.Encode(association, true));
                DicomPdu pdu = link.Read();
                if (pdu?.Type != DicomUpperLayer.AssociateAC)
                {
                    throw Unexpected(pdu);
                }
                DicomUpperLayer.DecodeAccept(pdu.Body, association);
                link.PeerMaxPdu = association.MaxPduLength;
                try
                {
                    for (int i = 0; i < pending.Length; i++)
                    {
                        Send(link, pending[i], association.PresentationContexts[i]);
                    }
                }
                catch (Exception)
                {
                    try
                    {
                        link.Write(DicomUpperLayer.Abort, new byte[4]);
                    }
                    catch (IOException)
                    {
                        // The peer has already closed the connection.
                    }
                    throw;
                }
                link.Write(DicomUpperLayer.ReleaseRQ, new byte[4]);
                pdu = link.Read();
                if (pdu != null && pdu.Type != DicomUpperLayer.ReleaseRP)
                {
                    throw Unexpected(pdu);
                }
            }
        }

        /// <summary>
        /// Sends the request with its dataset in the accepted syntax, which for an encapsulated
        /// dataset must be its own, and hands on responses until one is not Pending.
        /// </summary>
        private static void Send(DicomUpperLayer link, DicomRequest request, DicomPresentationContext pc)
        {
            if (pc.Result != 0)
            {
                throw new IOException(string.Format("The peer did not accept the presentation context for {0} (result {1}).", pc.AbstractSyntax.UID, pc.Result));
            }
            byte[] data = null;
            if (request.Dataset != null)
            {
                DicomTransferSyntax own = request.Dataset.InternalTransferSyntax;
                if (own.IsEncapsulated && own.UID != pc.AcceptedTransferSyntax.UID)
                {
                    throw new IOException(string.Format("The peer accepted {0} but not the dataset's own {1}.", pc.AcceptedTransferSyntax.UID.UID, own.UID.UID));
                }
                var encoded = new MemoryStream();
                DicomDatasetCodec.Write(encoded, request.Dataset, pc.AcceptedTransferSyntax);
                data = encoded.ToArray();
            }
            link.Send(pc.ID, request.Command, data);
            while (true)
            {
                DicomPdu pdu = link.Read();
                if (pdu?.Type != DicomUpperLayer.DataTF)
                {
                    throw Unexpected(pdu);
                }
                DicomDataset dataset = pdu.Data == null ? null : DicomDatasetCodec.Read(pdu.Data, pc.AcceptedTransferSyntax);
                if (request.PostResponse(pdu.Command, dataset).Status.State != DicomState.Pending)
                {
                    return;
                }
            }
        }

        private static IOException Unexpected(DicomPdu pdu)
        {
            if (pdu == null)
            {
                return new IOException("The peer closed the connection.");
            }
            byte[] b = pdu.Body;
            switch (pdu.Type)
            {
                case DicomUpperLayer.AssociateRJ:
                    return new IOException(string.Format("Association rejected (result {0}, source {1}, reason {2}).", b[1], b[2], b[3]));
                case DicomUpperLayer.Abort:
                    return new IOException(string.Format("Association aborted (source {0}, reason {1}).", b[2], b[3]));
                default:
                    return new IOException("Unexpected PDU type " + pdu.Type + ".");
            }
        }
    }
}
