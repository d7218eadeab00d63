using FennoRio.Properties;
using System.Windows.Forms;

namespace FennoRio
{
    /// <summary>
    /// Picks which set of buttons a message box shows.
    /// </summary>
    public enum EnumMessageButton
    {
        Ok,
        YesNo,
        YesNoCancel,
        OkCancel
    }

    /// <summary>
    /// Picks which icon a message box shows.
    /// </summary>
    public enum EnumMessageIcon
    {
        Error,
        Warning,
        Information,
        Question
    }
}
