// Stand-in for the DICOM library's DIMSE messages (Dicom.Core), written for this program: the
// C-ECHO, C-FIND, C-MOVE and C-STORE requests and responses of PS3.7 (command sets per section 9
// and annex E), with the study root queries and moves the program sends.
using System;

namespace Dicom.Network
{
    /// <summary>
    /// A command set and the dataset that follows it, if any.
    /// </summary>
    public abstract class DicomMessage
    {
        internal DicomMessage(DicomDataset command, DicomDataset dataset)
        {
            Command = command;
            Dataset = dataset;
        }

        internal DicomDataset Command { get; }

        public DicomDataset Dataset { get; }

        public bool HasDataset => Dataset != null;
    }

    /// <summary>
    /// A request. The client sets its Message ID when it is added; the response is handed to the
    /// request's own OnResponseReceived.
    /// </summary>
    public abstract class DicomRequest : DicomMessage
    {
        internal DicomRequest(DicomDataset command, DicomDataset dataset) : base(command, dataset)
        {
        }

        /// <summary>
        /// A new request command: Affected SOP Class, Command Field, Command Data Set Type (0101
        /// when there is no dataset) and, except for C-ECHO, Priority MEDIUM.
        /// </summary>
        internal DicomRequest(ushort commandField, string sopClassUid, DicomDataset dataset)
            : base(new DicomDataset(DicomTransferSyntax.ImplicitVRLittleEndian), dataset)
        {
            Command.Add(DicomTag.AffectedSOPClassUID, sopClassUid);
            Command.Add(DicomTag.CommandField, commandField);
            Command.Add(DicomTag.CommandDataSetType, (ushort)(dataset == null ? 0x0101 : 0x0102));
            if (commandField != 0x0030)
            {
                Command.Add(DicomTag.Priority, (ushort)0);
            }
        }

        internal DicomUID SOPClassUID => Command.GetSingleValue<DicomUID>(DicomTag.AffectedSOPClassUID);

        /// <summary>
        /// Builds the typed response from a received command and dataset and hands it to the
        /// request's callback.
        /// </summary>
        internal abstract DicomResponse PostResponse(DicomDataset command, DicomDataset dataset);

        /// <summary>
        /// Hands the response to the request's callback and returns it.
        /// </summary>
        internal static TResponse Post<TRequest, TResponse>(TRequest request, Action<TRequest, TResponse> callback, TResponse response)
        {
            callback?.Invoke(request, response);
            return response;
        }
    }

    /// <summary>
    /// A response, with its status.
    /// </summary>
    public abstract class DicomResponse : DicomMessage
    {
        internal DicomResponse(DicomDataset command, DicomDataset dataset) : base(command, dataset)
        {
            Status = DicomStatus.Lookup(command.GetSingleValue<ushort>(DicomTag.Status));
        }

        /// <summary>
        /// A response to a received request: the request's command field with the response bit,
        /// its SOP class and instance, the Message ID Being Responded To, and the status.
        /// </summary>
        internal DicomResponse(DicomRequest request, DicomStatus status)
            : base(new DicomDataset(DicomTransferSyntax.ImplicitVRLittleEndian), null)
        {
            DicomDataset rq = request.Command;
            Command.Add(DicomTag.AffectedSOPClassUID, rq.GetSingleValue<string>(DicomTag.AffectedSOPClassUID));
            Command.Add(DicomTag.CommandField, (ushort)(rq.GetSingleValue<ushort>(DicomTag.CommandField) | 0x8000));
            Command.Add(DicomTag.MessageIDBeingRespondedTo, rq.GetSingleValue<ushort>(DicomTag.MessageID));
            Command.Add(DicomTag.CommandDataSetType, (ushort)0x0101);
            Command.Add(DicomTag.Status, status.Code);
            DicomItem instance = rq.GetItem(DicomTag.AffectedSOPInstanceUID);
            if (instance != null)
            {
                Command.Add(instance);
            }
            Status = status;
        }

        public DicomStatus Status { get; }
    }

    public sealed class DicomCEchoRequest : DicomRequest
    {
        public DicomCEchoRequest() : base(0x0030, DicomUID.Verification.UID, null)
        {
        }

        internal DicomCEchoRequest(DicomDataset command) : base(command, null)
        {
        }

        public Action<DicomCEchoRequest, DicomCEchoResponse> OnResponseReceived { get; set; }

        internal override DicomResponse PostResponse(DicomDataset command, DicomDataset dataset) =>
            Post(this, OnResponseReceived, new DicomCEchoResponse(command));
    }

    public sealed class DicomCEchoResponse : DicomResponse
    {
        public DicomCEchoResponse(DicomCEchoRequest request, DicomStatus status) : base(request, status)
        {
        }

        internal DicomCEchoResponse(DicomDataset command) : base(command, null)
        {
        }
    }

    /// <summary>
    /// A Study Root C-FIND. Keys with an empty value are return keys (universal matching).
    /// </summary>
    public sealed class DicomCFindRequest : DicomRequest
    {
        private const string StudyRootFind = "1.2.840.10008.5.1.4.1.2.2.1";

        private DicomCFindRequest(DicomDataset identifier) : base(0x0020, StudyRootFind, identifier)
        {
        }

        public Action<DicomCFindRequest, DicomCFindResponse> OnResponseReceived { get; set; }

        /// <summary>
        /// A STUDY level query matching the values given (null or empty matches all), returning
        /// the attributes the program's Study reads.
        /// </summary>
        public static DicomCFindRequest CreateStudyQuery(string patientId = null, string patientName = null, string studyDate = null, string accession = null)
        {
            DicomDataset identifier = Identifier("STUDY", DicomTag.InstitutionName, DicomTag.PatientAge, DicomTag.PatientSex,
                DicomTag.PatientBirthDate, DicomTag.PatientWeight, DicomTag.PhysiciansOfRecord, DicomTag.ReferringPhysicianName,
                DicomTag.StudyDescription, DicomTag.StudyID, DicomTag.StudyInstanceUID, DicomTag.Modality, DicomTag.StudyTime);
            identifier.Add(DicomTag.PatientID, patientId ?? "");
            identifier.Add(DicomTag.PatientName, patientName ?? "");
            identifier.Add(DicomTag.StudyDate, studyDate ?? "");
            identifier.Add(DicomTag.AccessionNumber, accession ?? "");
            return new DicomCFindRequest(identifier);
        }

        /// <summary>
        /// A SERIES level query for the series of one study, returning the attributes the
        /// program's Series reads.
        /// </summary>
        public static DicomCFindRequest CreateSeriesQuery(string studyInstanceUid)
        {
            DicomDataset identifier = Identifier("SERIES", DicomTag.SeriesInstanceUID, DicomTag.Modality, DicomTag.SeriesDate,
                DicomTag.SeriesTime, DicomTag.SeriesNumber, DicomTag.SeriesDescription);
            identifier.Add(DicomTag.StudyInstanceUID, studyInstanceUid);
            return new DicomCFindRequest(identifier);
        }

        /// <summary>
        /// An identifier with the Query/Retrieve Level and the given keys empty.
        /// </summary>
        internal static DicomDataset Identifier(string level, params DicomTag[] emptyKeys)
        {
            var identifier = new DicomDataset().Add(DicomTag.QueryRetrieveLevel, level);
            foreach (DicomTag tag in emptyKeys)
            {
                identifier.Add(tag, "");
            }
            return identifier;
        }

        internal override DicomResponse PostResponse(DicomDataset command, DicomDataset dataset) =>
            Post(this, OnResponseReceived, new DicomCFindResponse(command, dataset));
    }

    public sealed class DicomCFindResponse : DicomResponse
    {
        internal DicomCFindResponse(DicomDataset command, DicomDataset dataset) : base(command, dataset)
        {
        }
    }

    /// <summary>
    /// A Study Root C-MOVE of a study, or of one series when its UID is given, to the AE title
    /// destinationAe (which the server must know).
    /// </summary>
    public sealed class DicomCMoveRequest : DicomRequest
    {
        private const string StudyRootMove = "1.2.840.10008.5.1.4.1.2.2.2";

        public DicomCMoveRequest(string destinationAe, string studyInstanceUid, string seriesInstanceUid)
            : base(0x0021, StudyRootMove, DicomCFindRequest.Identifier(seriesInstanceUid == null ? "STUDY" : "SERIES"))
        {
            Command.Add(DicomTag.MoveDestination, destinationAe);
            Dataset.Add(DicomTag.StudyInstanceUID, studyInstanceUid);
            if (seriesInstanceUid != null)
            {
                Dataset.Add(DicomTag.SeriesInstanceUID, seriesInstanceUid);
            }
        }

        public Action<DicomCMoveRequest, DicomCMoveResponse> OnResponseReceived { get; set; }

        internal override DicomResponse PostResponse(DicomDataset command, DicomDataset dataset) =>
            Post(this, OnResponseReceived, new DicomCMoveResponse(command, dataset));
    }

    /// <summary>
    /// Pending responses count the sub-operations; a failed or warning one may carry the failed
    /// SOP instances as its dataset.
    /// </summary>
    public sealed class DicomCMoveResponse : DicomResponse
    {
        internal DicomCMoveResponse(DicomDataset command, DicomDataset dataset) : base(command, dataset)
        {
        }
    }

    /// <summary>
    /// A C-STORE of one instance: one read from a Part 10 file to send, or one received by a
    /// DicomService.
    /// </summary>
    public sealed class DicomCStoreRequest : DicomRequest
    {
        public DicomCStoreRequest(string fileName) : this(DicomFile.Open(fileName))
        {
        }

        private DicomCStoreRequest(DicomFile file)
            : base(0x0001, file.Dataset.GetSingleValue<string>(DicomTag.SOPClassUID), file.Dataset)
        {
            Command.Add(DicomTag.AffectedSOPInstanceUID, file.Dataset.GetSingleValue<string>(DicomTag.SOPInstanceUID));
            File = file;
        }

        /// <summary>
        /// A received request; File saves the dataset in the transfer syntax it arrived in.
        /// </summary>
        internal DicomCStoreRequest(DicomDataset command, DicomDataset dataset) : base(command, dataset)
        {
            File = new DicomFile(dataset);
        }

        public DicomUID SOPInstanceUID => Command.GetSingleValue<DicomUID>(DicomTag.AffectedSOPInstanceUID);

        public DicomFile File { get; }

        internal override DicomResponse PostResponse(DicomDataset command, DicomDataset dataset)
        {
            return new DicomCStoreResponse(command);
        }
    }

    public sealed class DicomCStoreResponse : DicomResponse
    {
        public DicomCStoreResponse(DicomCStoreRequest request, DicomStatus status) : base(request, status)
        {
        }

        internal DicomCStoreResponse(DicomDataset command) : base(command, null)
        {
        }
    }
}
