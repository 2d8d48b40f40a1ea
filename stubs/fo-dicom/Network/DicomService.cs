// Stand-in for the DICOM library's service side (Dicom.Core), written for this program: a TCP
// listener that runs one DicomService per incoming association, which hands the association,
// C-ECHO and C-STORE requests, release, abort and the end of the connection to its provider
// methods (PS3.8 state machine as seen by the association acceptor).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Dicom.IO;
using Dicom.Log;

namespace Dicom.Network
{
    /// <summary>
    /// A connection as the service sees it.
    /// </summary>
    public interface INetworkStream
    {
        Stream AsStream();
    }

    /// <summary>
    /// The Source field of A-ABORT (PS3.8 9.3.8). Received values pass through as they are.
    /// </summary>
    public enum DicomAbortSource
    {
        ServiceUser = 0
    }

    /// <summary>
    /// The Reason field of A-ABORT; 1 to 6 are the provider's reasons (unrecognized or unexpected
    /// PDU or parameter) and pass through as numbers.
    /// </summary>
    public enum DicomAbortReason
    {
        NotSpecified = 0
    }

    public interface IDicomServiceProvider
    {
        Task OnReceiveAssociationRequestAsync(DicomAssociation association);

        Task OnReceiveAssociationReleaseRequestAsync();

        void OnReceiveAbort(DicomAbortSource source, DicomAbortReason reason);

        void OnConnectionClosed(Exception exception);
    }

    public interface IDicomCStoreProvider
    {
        DicomCStoreResponse OnCStoreRequest(DicomCStoreRequest request);

        /// <summary>
        /// Called when OnCStoreRequest throws; received data is kept in memory, so tempFileName
        /// is null. The request is then answered with ProcessingFailure.
        /// </summary>
        void OnCStoreRequestException(string tempFileName, Exception e);
    }

    public interface IDicomCEchoProvider
    {
        DicomCEchoResponse OnCEchoRequest(DicomCEchoRequest request);
    }

    /// <summary>
    /// One accepted connection. A derived class also implements IDicomServiceProvider and the
    /// providers of the commands it serves.
    /// </summary>
    public abstract class DicomService
    {
        private readonly Stream stream;
        private readonly DicomUpperLayer link;
        private DicomAssociation association;
        private bool aborted;

        /// <summary>
        /// The encoding and logger are taken for the signature and not used.
        /// </summary>
        protected DicomService(INetworkStream stream, Encoding fallbackEncoding, Logger log)
        {
            this.stream = stream.AsStream();
            link = new DicomUpperLayer(this.stream);
        }

        /// <summary>
        /// Sends A-ASSOCIATE-AC with each context's result as AcceptTransferSyntaxes left it.
        /// </summary>
        protected Task SendAssociationAcceptAsync(DicomAssociation association)
        {
            this.association = association;
            link.PeerMaxPdu = association.MaxPduLength;
            link.Write(DicomUpperLayer.AssociateAC, DicomUpperLayer.Encode(association, false));
            return Task.CompletedTask;
        }

        protected Task SendAssociationReleaseResponseAsync()
        {
            link.Write(DicomUpperLayer.ReleaseRP, new byte[4]);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sends A-ABORT. The service then sends nothing more (not even the response of the
        /// request being handled) and closes the connection.
        /// </summary>
        protected Task SendAbortAsync(DicomAbortSource source, DicomAbortReason reason)
        {
            aborted = true;
            link.Write(DicomUpperLayer.Abort, new byte[] { 0, 0, (byte)source, (byte)reason });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Serves the connection until the peer closes it or either side aborts. After a release
        /// response it waits for the peer to close, as the requestor closes first (PS3.8 7.2).
        /// </summary>
        internal void Run()
        {
            var provider = (IDicomServiceProvider)this;
            Exception error = null;
            try
            {
                DicomPdu pdu;
                while (!aborted && (pdu = link.Read()) != null)
                {
                    switch (pdu.Type)
                    {
                        case DicomUpperLayer.AssociateRQ:
                            provider.OnReceiveAssociationRequestAsync(DicomUpperLayer.DecodeRequest(pdu.Body)).Wait();
                            break;
                        case DicomUpperLayer.DataTF:
                            DicomPresentationContext pc = association.PresentationContexts.First(c => c.ID == pdu.ContextID);
                            DicomDataset dataset = pdu.Data == null ? null : DicomDatasetCodec.Read(pdu.Data, pc.AcceptedTransferSyntax);
                            DicomResponse response = Dispatch(pdu.Command, dataset);
                            if (!aborted)
                            {
                                link.Send(pdu.ContextID, response.Command, null);
                            }
                            break;
                        case DicomUpperLayer.ReleaseRQ:
                            provider.OnReceiveAssociationReleaseRequestAsync().Wait();
                            break;
                        case DicomUpperLayer.Abort:
                            aborted = true;
                            provider.OnReceiveAbort((DicomAbortSource)pdu.Body[2], (DicomAbortReason)pdu.Body[3]);
                            break;
                        default:
                            throw new IOException("Unexpected PDU type " + pdu.Type + ".");
                    }
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            stream.Dispose();
            provider.OnConnectionClosed(error);
        }

        private DicomResponse Dispatch(DicomDataset command, DicomDataset dataset)
        {
            ushort field = command.GetSingleValue<ushort>(DicomTag.CommandField);
            if (field == 0x0030)
            {
                return ((IDicomCEchoProvider)this).OnCEchoRequest(new DicomCEchoRequest(command));
            }
            if (field != 0x0001)
            {
                throw new NotSupportedException(string.Format("DIMSE command 0x{0:X4} is not served.", field));
            }
            var request = new DicomCStoreRequest(command, dataset);
            var store = (IDicomCStoreProvider)this;
            try
            {
                return store.OnCStoreRequest(request);
            }
            catch (Exception e)
            {
                store.OnCStoreRequestException(null, e);
                return new DicomCStoreResponse(request, DicomStatus.ProcessingFailure);
            }
        }
    }

    /// <summary>
    /// A listener on a TCP port (all IPv4 addresses). There is at most one per port; GetInstance
    /// finds it and Dispose stops it and frees the port.
    /// </summary>
    public sealed class DicomServer : IDisposable
    {
        private static readonly Dictionary<int, DicomServer> Servers = new Dictionary<int, DicomServer>();

        private readonly int port;
        private readonly TcpListener listener;

        private DicomServer(int port, Type serviceType)
        {
            this.port = port;
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            new Thread(() => Listen(serviceType)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Starts listening; each connection gets a new T, made through its (INetworkStream,
        /// Encoding, Logger) constructor, which may be public on a private class. Throws when the
        /// port cannot be bound.
        /// </summary>
        public static DicomServer Create<T>(int port) where T : DicomService, IDicomServiceProvider
        {
            lock (Servers)
            {
                var server = new DicomServer(port, typeof(T));
                Servers.Add(port, server);
                return server;
            }
        }

        /// <summary>
        /// The running server on the port, or null.
        /// </summary>
        public static DicomServer GetInstance(int port)
        {
            lock (Servers)
            {
                DicomServer server;
                return Servers.TryGetValue(port, out server) ? server : null;
            }
        }

        /// <summary>
        /// Stops listening. Connections already accepted run to their end.
        /// </summary>
        public void Dispose()
        {
            listener.Stop();
            lock (Servers)
            {
                Servers.Remove(port);
            }
        }

        private void Listen(Type serviceType)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }
                new Thread(() =>
                {
                    DicomService service;
                    try
                    {
                        service = (DicomService)Activator.CreateInstance(serviceType, new Connection(client), Encoding.ASCII, null);
                    }
                    catch (Exception)
                    {
                        client.Close();
                        return;
                    }
                    service.Run();
                }) { IsBackground = true }.Start();
            }
        }

        private sealed class Connection : INetworkStream
        {
            private readonly TcpClient client;

            internal Connection(TcpClient client)
            {
                this.client = client;
            }

            public Stream AsStream() => client.GetStream();
        }
    }
}
