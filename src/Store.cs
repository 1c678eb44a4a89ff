/*
 * Declares error codes for a missing WDD directory or file and for invalid ranges, plus a set of
 * file format choices.
 */
using System.Windows.Forms;
using WddFileConverter.FormatPanels;
using System.Web.Script.Serialization;
using WddFileConverter.RangeControl;
namespace WddFileConverter
{
    public enum EWddExceptionCode
    {
        WddDirectoryNotFound,
        WddFileNotFound,
        WddRangeTooLarge,
        WddStartGreaterThanEnd,
        WddEndLessThanStart
    };

    enum FileFormat { UFF58b, UFF58, CSV, WAV };
}
