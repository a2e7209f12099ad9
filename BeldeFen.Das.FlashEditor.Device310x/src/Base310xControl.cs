/*
 * Common base for the 310x plug-in panels: it sets font-based autoscaling and owns a component
 * container that is disposed along with the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.FlashEditor.PluginSupport;

namespace BeldeFen.Das.FlashEditor.Device310x
{
    public class Base310xControl : PlugInControl
    {
        private System.ComponentModel.IContainer components;

        public Base310xControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
