/*
 * Builds an empty 300 by 300 Windows Forms window titled BritetorErrors that owns a component
 * container, created during initialization and released when the form is disposed.
 */
namespace BeldeFen.Das.DotNetApi {

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BritetorErrors : Form {

        /// <summary>
        /// Created by InitializeComponent; stays null if that method fails before creating it,
        /// which DisposeComponents allows for.
        /// </summary>
        private Container components;

        public BritetorErrors()
        {
            // Becomes true only after InitializeComponent returns, so the finally block can tell
            // failure from success.
            bool bl1 = false;
            try {
                this.InitializeComponent();
                bl1 = true;
            }
            finally {
                // If InitializeComponent throws, the partly built form is disposed; the exception
                // still propagates.
                if (!bl1) {
                    this.Dispose(true);
                }	
            }
        }

        private void DisposeComponents()
        {
            if (this.components != null) {
                this.components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.Size = new Size(300, 300);
            this.Text = "BritetorErrors";
            base.Padding = new Padding(0);
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        protected override void Dispose(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            try {
                // The container is released only when disposing is true, not on a finalizer call.
                if (disposing) {
                    this.DisposeComponents();
                }
            }
            finally {
                // Base disposal runs in finally so it still happens when disposing the components
                // throws.
                base.Dispose(disposing);
            }
        }
    }



}
