/*
 * Holds one series' fields read from its dataset, each being value 0 of its tag or an empty string
 * when absent, and links the series to its parent study. Creating a Series is enough to list it in
 * that study.
 */
using Dicom;

namespace Media2DICOM
{
    public class Series
    {
        public Study study { get; }

        public string number { get; }
        public string id { get; }
        public string description { get; }
        public string modality { get; }
        public string date { get; }
        public string time { get; }

        public Series(Study parentStudy, DicomDataset dataset)
        {
            this.study = parentStudy;

            id = dataset.GetValueOrDefault(DicomTag.SeriesInstanceUID, 0, "");
            modality = dataset.GetValueOrDefault(DicomTag.Modality, 0, "");
            date = dataset.GetValueOrDefault(DicomTag.SeriesDate, 0, "");
            time = dataset.GetValueOrDefault(DicomTag.SeriesTime, 0, "");

            number = dataset.GetValueOrDefault(DicomTag.SeriesNumber, 0, "");
            description = dataset.GetValueOrDefault(DicomTag.SeriesDescription, 0, "");

            // Adds to the study's list with no duplicate check, so constructing twice from one
            // dataset lists the series twice.
            parentStudy.AddSeries(this);
        }

        /// <summary>
        /// Shows the description, which is empty when the tag was absent.
        /// </summary>
        public override string ToString() => this.description;
    }
}
