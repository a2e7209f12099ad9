/*
 * Exposes the IDasPlugin status bar, event and settings members through explicit interface
 * implementation, so they are reachable only via an IDasPlugin reference. Each accessor reads or
 * writes the matching PluginSupport base member, and the values themselves are held by the base
 * class.
 */
using BeldeFen.Das.FlashEditor.PluginSupport;
using BeldeFen.Das.PluginSupport;
using System;
using System.Windows.Forms;

namespace BeldeFen.Das.FlashEditor
{
    public partial class FlashEditor : BeldeFen.Das.PluginSupport.PluginSupport, BeldeFen.Das.PluginSupport.IDasPlugin
    {
        #region IDasPlugin Members
        ToolStripLabel IDasPlugin.StatusBarLabel {
            get { return base.StatusBarLabel; }
            set { base.StatusBarLabel = value; }
        }
        ToolStripProgressBar IDasPlugin.StatusProgressBar {
            get { return base.StatusProgressBar; }
            set { base.StatusProgressBar = value; }
        }
        /// <summary>
        /// Handlers attach directly to the base class event, so whatever the base class raises
        /// reaches IDasPlugin subscribers.
        /// </summary>
        event EventHandler IDasPlugin.TitleChanged {
            add { base.TitleChanged += value; }
            remove { base.TitleChanged -= value; }
        }
        event EventHandler IDasPlugin.UpdateCheckRequest {
            add { base.UpdateCheckRequest += value; }
            remove { base.UpdateCheckRequest -= value; }
        }
        ApplicationSettings IDasPlugin.Settings {
            get { return base.Settings; }
            set { base.Settings = value; }
        }
        #endregion
    }
}
