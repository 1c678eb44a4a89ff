using System.Windows.Forms;

namespace WddFileConverter.FormatPanels
{
    /// <summary>
    /// The WAV format has no options, so its panel is empty.
    /// </summary>
    public class WavPanel : UserControl
    {
    }
}
