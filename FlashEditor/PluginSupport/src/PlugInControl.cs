using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace BeldeFen.Das.FlashEditor.PluginSupport
{
    /// <summary>
    /// A configuration page of a device plug-in, shown by the host inside a DropDownPanel.
    /// </summary>
    public class PlugInControl : UserControl
    {
        private string title = string.Empty;
        private bool initiallyExpanded;
        private BritetorDevice device;
        private List<string> description = new List<string>();

        /// <summary>Set once InitialiseControls has run for the device.</summary>
        protected bool controlsInitialised;

        /// <summary>Header text of the page.</summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>Whether the host shows the page expanded at first.</summary>
        public bool InitiallyExpanded
        {
            get { return initiallyExpanded; }
            set { initiallyExpanded = value; }
        }

        /// <summary>Icon for the page's header.</summary>
        [Browsable(false)]
        public virtual Bitmap HeaderIcon
        {
            get { return null; }
        }

        /// <summary>Lines summarising the page's settings.</summary>
        [Browsable(false)]
        public List<string> Description
        {
            get { return description; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BritetorDevice Device
        {
            get { return device; }
            set { device = value; }
        }

        /// <summary>The configuration sector of the device's current flash content.</summary>
        [Browsable(false)]
        public ConfigData ConfigSector
        {
            get { return device.FlashDevice.FlashContent.ConfigSector; }
        }

        /// <summary>One-time set-up that needs the device; runs before the first update.</summary>
        protected virtual void InitialiseControls()
        {
            controlsInitialised = true;
        }

        /// <summary>Loads the page's controls from the configuration sector.</summary>
        public virtual void UpdateControlsFromData()
        {
            if (!DesignMode && !controlsInitialised && device != null)
            {
                InitialiseControls();
            }
        }
    }
}
