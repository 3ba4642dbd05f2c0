using System.Windows.Forms;

namespace JcControl
{
    /// <summary>
    /// A separating line: the control's BackColor across its docked edge.
    /// </summary>
    public class JcSplitter : Control
    {
        public JcSplitter()
        {
            TabStop = false;
        }
    }

    /// <summary>
    /// A split container whose splitter takes no focus, so it shows no focus rectangle.
    /// </summary>
    public class JcSplitContainer : SplitContainer
    {
        public JcSplitContainer()
        {
            TabStop = false;
        }
    }

    public class JcComboBox : ComboBox
    {
    }

    public class JcTextBox : TextBox
    {
    }
}
