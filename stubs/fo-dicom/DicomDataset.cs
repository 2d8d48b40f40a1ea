// Stand-in for fo-dicom's DicomDataset, written for this program: items kept in tag order,
// values encoded by their tag's VR when added and read back as text (or converted from it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Dicom
{
    /// <summary>
    /// A set of items keyed by tag. It remembers the transfer syntax it is (to be) encoded in.
    /// </summary>
    public class DicomDataset : IEnumerable<DicomItem>
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private readonly SortedDictionary<DicomTag, DicomItem> items = new SortedDictionary<DicomTag, DicomItem>();

        public DicomDataset() : this(DicomTransferSyntax.ExplicitVRLittleEndian)
        {
        }

        public DicomDataset(DicomTransferSyntax syntax)
        {
            InternalTransferSyntax = syntax;
        }

        /// <summary>
        /// The syntax a file made from this dataset is saved in, and the one it was read in.
        /// </summary>
        internal DicomTransferSyntax InternalTransferSyntax { get; set; }

        /// <summary>
        /// Text is UTF-8 when Specific Character Set names ISO_IR 192, else ISO 8859-1 (which
        /// covers the default ASCII repertoire).
        /// </summary>
        internal Encoding TextEncoding
        {
            get
            {
                var charset = GetItem(DicomTag.SpecificCharacterSet) as DicomElement;
                return charset != null && Encoding.ASCII.GetString(charset.Buffer.Data).Contains("192") ? Encoding.UTF8 : Latin1;
            }
        }

        /// <summary>
        /// Adds the items, replacing any with the same tag.
        /// </summary>
        public DicomDataset Add(params DicomItem[] items)
        {
            foreach (DicomItem item in items)
            {
                this.items[item.Tag] = item;
            }
            return this;
        }

        /// <summary>
        /// Adds an element with the values encoded by the tag's VR (see DicomElement.Create),
        /// replacing any with the same tag.
        /// </summary>
        public DicomDataset Add<T>(DicomTag tag, params T[] values)
        {
            return Add(DicomElement.Create(tag, tag.DictionaryVR, values, TextEncoding));
        }

        /// <summary>
        /// The value at index, or defaultValue when the tag is absent or has fewer values.
        /// </summary>
        public T GetValueOrDefault<T>(DicomTag tag, int index, T defaultValue)
        {
            string[] values = GetStrings(tag);
            return values == null || index >= values.Length ? defaultValue : ConvertValue<T>(values[index]);
        }

        /// <summary>
        /// The value at index; throws InvalidOperationException when the tag is absent or has fewer values.
        /// </summary>
        public T GetValue<T>(DicomTag tag, int index)
        {
            string[] values = GetStrings(tag);
            if (values == null || index >= values.Length)
            {
                throw new InvalidOperationException(string.Format("Tag {0} has no value at index {1}.", tag, index));
            }
            return ConvertValue<T>(values[index]);
        }

        /// <summary>
        /// The one value of the tag; throws InvalidOperationException unless it has exactly one.
        /// </summary>
        public T GetSingleValue<T>(DicomTag tag)
        {
            string[] values = GetStrings(tag);
            if (values == null || values.Length != 1)
            {
                throw new InvalidOperationException(string.Format("Tag {0} does not hold a single value.", tag));
            }
            return ConvertValue<T>(values[0]);
        }

        internal DicomItem GetItem(DicomTag tag)
        {
            DicomItem item;
            return items.TryGetValue(tag, out item) ? item : null;
        }

        /// <summary>
        /// A dataset with the same items and syntax; sequences are shared, not copied.
        /// </summary>
        internal DicomDataset Clone()
        {
            var clone = new DicomDataset(InternalTransferSyntax);
            foreach (DicomItem item in items.Values)
            {
                clone.items.Add(item.Tag, item);
            }
            return clone;
        }

        private string[] GetStrings(DicomTag tag)
        {
            var element = GetItem(tag) as DicomElement;
            return element?.GetStrings(TextEncoding);
        }

        private static T ConvertValue<T>(string value)
        {
            if (typeof(T) == typeof(DicomUID))
            {
                return (T)(object)DicomUID.Parse(value);
            }
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The items in tag order.
        /// </summary>
        public IEnumerator<DicomItem> GetEnumerator() => items.Values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
