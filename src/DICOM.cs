/*
 * Declares three private fields for a path, a series description and a frame list.
 */
using System.Collections.Generic;

namespace Media2DICOM
{
    class DICOM
    {
        string _path;
        string _seriesDescription;
        List<string> _frames;





    }
}
