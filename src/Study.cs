/*
 * Holds one study's patient and study fields read from its dataset, each being value 0 of its tag
 * or an empty string when absent. It keeps the dataset itself so Converter.FillDataset can copy
 * tags from it. The two constructors read the same fields; the second also records the server the
 * study came from. Series objects add themselves through AddSeries, and ToString summarises the
 * study with its series count.
 */
using Dicom;
using System.Collections.Generic;

namespace Media2DICOM
{
    public class Study
    {
        public string patientName { get; }
        public string patientID { get; }
        public string patientDOB { get; }
        public string patientAge { get; }
        public string patientSex { get; }
        public string patientWeight { get; }
        public string date { get; }
        public string time { get; }

        public string id { get; }
        public string instanceUID { get; }
        public string accession { get; }
        public string description { get; }
        public string institution { get; }
        public string modality { get; }
        public string physicianOfRecord { get; }
        public string physicianReferring { get; }

        /// <summary>
        /// Starts empty and grows only through AddSeries.
        /// </summary>
        public List<Series> series { get; }

        /// <summary>
        /// Kept as passed in; FillDataset reads the reference tags from here rather than from the
        /// fields above.
        /// </summary>
        public DicomDataset dataset { get; }

        /// <summary>
        /// Null when the one-argument constructor is used.
        /// </summary>
        public Server server;

        public Study(DicomDataset dataset)
        {
            series = new List<Series>();

            // Person names separate components with ^, so "Family^Given" becomes "Family Given";
            // the stored dataset keeps the original.
            patientName = dataset.GetValueOrDefault(DicomTag.PatientName, 0, "").Replace("^", " ");
            patientID = dataset.GetValueOrDefault(DicomTag.PatientID, 0, "");
            institution = dataset.GetValueOrDefault(DicomTag.InstitutionName, 0, "");
            patientAge = dataset.GetValueOrDefault(DicomTag.PatientAge, 0, "");
            patientSex = dataset.GetValueOrDefault(DicomTag.PatientSex, 0, "");
            patientDOB = dataset.GetValueOrDefault(DicomTag.PatientBirthDate, 0, "");
            patientWeight = dataset.GetValueOrDefault(DicomTag.PatientWeight, 0, "");
            physicianOfRecord = dataset.GetValueOrDefault(DicomTag.PhysiciansOfRecord, 0, "");
            physicianReferring = dataset.GetValueOrDefault(DicomTag.ReferringPhysicianName, 0, "");
            description = dataset.GetValueOrDefault(DicomTag.StudyDescription, 0, "");

            accession = dataset.GetValueOrDefault(DicomTag.AccessionNumber, 0, "");
            id = dataset.GetValueOrDefault(DicomTag.StudyID, 0, "");
            instanceUID = dataset.GetValueOrDefault(DicomTag.StudyInstanceUID, 0, "");
            modality = dataset.GetValueOrDefault(DicomTag.Modality, 0, "");

            date = dataset.GetValueOrDefault(DicomTag.StudyDate, 0, "");
            time = dataset.GetValueOrDefault(DicomTag.StudyTime, 0, "");

            this.dataset = dataset;
        }

        public Study(DicomDataset dataset, Server serverSource)
        {
            series = new List<Series>();

            patientName = dataset.GetValueOrDefault(DicomTag.PatientName, 0, "").Replace("^", " ");
            patientID = dataset.GetValueOrDefault(DicomTag.PatientID, 0, "");
            institution = dataset.GetValueOrDefault(DicomTag.InstitutionName, 0, "");
            patientAge = dataset.GetValueOrDefault(DicomTag.PatientAge, 0, "");
            patientSex = dataset.GetValueOrDefault(DicomTag.PatientSex, 0, "");
            patientDOB = dataset.GetValueOrDefault(DicomTag.PatientBirthDate, 0, "");
            patientWeight = dataset.GetValueOrDefault(DicomTag.PatientWeight, 0, "");
            physicianOfRecord = dataset.GetValueOrDefault(DicomTag.PhysiciansOfRecord, 0, "");
            physicianReferring = dataset.GetValueOrDefault(DicomTag.ReferringPhysicianName, 0, "");
            description = dataset.GetValueOrDefault(DicomTag.StudyDescription, 0, "");

            accession = dataset.GetValueOrDefault(DicomTag.AccessionNumber, 0, "");
            id = dataset.GetValueOrDefault(DicomTag.StudyID, 0, "");
            instanceUID = dataset.GetValueOrDefault(DicomTag.StudyInstanceUID, 0, "");
            modality = dataset.GetValueOrDefault(DicomTag.Modality, 0, "");

            date = dataset.GetValueOrDefault(DicomTag.StudyDate, 0, "");
            time = dataset.GetValueOrDefault(DicomTag.StudyTime, 0, "");

            this.dataset = dataset;
            this.server = serverSource;
        }

        /// <summary>
        /// Example: "Family Given - 123 - 45 - 2 series" for a study with two series.
        /// </summary>
        public override string ToString() => string.Format("{0} - {1} - {2} - {3} series", this.patientName, this.patientID, this.id, this.series.Count);

        /// <summary>
        /// Called from the Series constructor; it has no duplicate check.
        /// </summary>
        public void AddSeries(Series newSeries) => this.series.Add((newSeries));
    }
}
