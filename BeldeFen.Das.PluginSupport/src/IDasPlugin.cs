using System;
using System.Drawing;
using System.Windows.Forms;

namespace BeldeFen.Das.PluginSupport
{
    /// <summary>
    /// A plug-in program hosted by the Isis form. Plug-ins derive from PluginSupport, which
    /// supplies the shared members, and add the identity members themselves.
    /// </summary>
    public interface IDasPlugin
    {
        /// <summary>Image shown for the plug-in, e.g. on its workflow launcher.</summary>
        Image Image { get; }
        string TabName { get; }
        /// <summary>Window title; TitleChanged is raised whenever it may have changed.</summary>
        string Title { get; }
        /// <summary>Executable file name without extension, e.g. "FlashEditor".</summary>
        string ExecutableName { get; }
        string ToolTip { get; }
        /// <summary>Sort order among the plug-in programs.</summary>
        float Order { get; }
        /// <summary>The host tells the plug-in whether update checks are offered.</summary>
        void EnableUpdateSupport(bool enabled);
        bool SingleInstanceOnly { get; }
        bool IsDirty { get; }
        void SaveChanges();
        /// <summary>Status bar items owned by the host, handed to the plug-in.</summary>
        ToolStripLabel StatusBarLabel { get; set; }
        ToolStripProgressBar StatusProgressBar { get; set; }
        event EventHandler TitleChanged;
        /// <summary>Raised when the user asks for an update check; the host runs it.</summary>
        event EventHandler UpdateCheckRequest;
        ApplicationSettings Settings { get; set; }
    }
}
