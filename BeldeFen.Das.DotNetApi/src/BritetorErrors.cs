namespace BeldeFen.Das.DotNetApi {

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BritetorErrors : Form {

        private Container components;

        public BritetorErrors()
        {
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
                IDisposable idisposable1 = this.components;
                if (idisposable1 != null) {
                    idisposable1.Dispose();
                }
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            Size size1 = new Size(300, 300);
            this.Size = size1;
            this.Text = "BritetorErrors";
            Padding padding1 = new Padding(0);
            base.Padding = padding1;
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        protected override void Dispose(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            try {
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
