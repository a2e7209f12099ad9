using System.Windows.Forms;

namespace BeldeFen.Das.PluginSupport
{
    /// <summary>
    /// Instruction text of a workflow step. The texts are shown as written: an ampersand is not
    /// taken as a mnemonic.
    /// </summary>
    public class LabelHelper : Label
    {
        public LabelHelper()
            : base()
        {
            UseMnemonic = false;
        }
    }
}
