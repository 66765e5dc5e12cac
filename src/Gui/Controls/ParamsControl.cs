namespace Gui.Controls
{
    using System.Windows.Forms;
    using PopGen;

    public partial class ParamsControl : UserControl
    {
    }
}
