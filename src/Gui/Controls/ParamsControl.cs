namespace Gui.Controls
{
    using System.Windows.Forms;
    using PopGen;

    public partial class ParamsControl : UserControl
    {
        /// <summary>
        /// All twelve texts are taken, visible or not, because Visible is false while a parent is
        /// hidden; the generator reads as many as its command needs.
        /// </summary>
        public Command GetCommand()
        {
            return new Command(this._cmdType, new string[]
            {
                this.textBoxParam1.Text, this.textBoxParam2.Text, this.textBoxParam3.Text,
                this.textBoxParam4.Text, this.textBoxParam5.Text, this.textBoxParam6.Text,
                this.textBoxParam7.Text, this.textBoxParam8.Text, this.textBoxParam9.Text,
                this.textBoxParam10.Text, this.textBoxParam11.Text, this.textBoxParam12.Text
            });
        }
    }
}
