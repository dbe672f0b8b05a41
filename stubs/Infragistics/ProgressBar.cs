// Stand-in for Infragistics.Win.UltraWinProgressBar: a WinForms ProgressBar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    public class UltraProgressBar : ProgressBar
    {
    }
}
