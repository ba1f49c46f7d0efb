// Stands in for GARRALIA2xxDriverInstallation.UIControls.GARRALIA2xxDriverCheckPanel, the
// driver-check panel on the device export and import forms. No device driver is installed on this
// system, so the panel only takes its place on the form and has nothing to check.
using System.Windows.Forms;

namespace GARRALIA2xxDriverInstallation.UIControls
{
    public class GARRALIA2xxDriverCheckPanel : UserControl
    {
    }
}
