/*
 * Lets the user choose what to do with the installer file whose path is passed to the constructor:
 * run it, copy it elsewhere, or cancel. The Install handler asks for confirmation, starts the file
 * as a process and closes the dialog. The Save handler copies the file to a chosen path and opens
 * that folder. After the dialog closes, the caller reads InstallingFile and SavedFile; both stay
 * false on cancel.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace BeldeFen.Das.Updater {
	/// <summary>
	/// Summary description for DownloadCompleteHandler.
	/// </summary>
	public class DownloadCompleteHandler : Form {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		private Label label1;
		private Button buttonInstall;
		private Button buttonSave;
		private Button buttonCancel;

		private SaveFileDialog saveFileDialog;
		private string installerFile;
		private bool installingFile;
		private bool savedFile;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new Label();
			this.buttonInstall = new Button();
			this.buttonSave = new Button();
			this.buttonCancel = new Button();
			this.saveFileDialog = new SaveFileDialog();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(13, 18);
			this.label1.Name = "label1";
			this.label1.Size = new Size(266, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "The installer has been successfully downloaded.";
			// 
			// buttonInstall
			// 
			this.buttonInstall.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonInstall.AutoSize = true;
			this.buttonInstall.Location = new Point(16, 53);
			this.buttonInstall.Name = "buttonInstall";
			this.buttonInstall.Size = new Size(76, 23);
			this.buttonInstall.TabIndex = 1;
			this.buttonInstall.Text = "Install";
			this.buttonInstall.UseVisualStyleBackColor = true;
			this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonSave.AutoSize = true;
			this.buttonSave.Location = new Point(110, 53);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new Size(76, 23);
			this.buttonSave.TabIndex = 2;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(204, 53);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(76, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.AddExtension = false;
			this.saveFileDialog.Filter = "All files|*.*";
			this.saveFileDialog.Title = "Save Installer";
			// 
			// DownloadCompleteHandler
			// 
			this.AutoScaleDimensions = new SizeF(6, 13);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(235, 242, 252);
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(303, 98);
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonInstall);
			this.Controls.Add(this.label1);
			this.Name = "DownloadCompleteHandler";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Download Complete";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		public DownloadCompleteHandler(string installer) {
			InitializeComponent();
			this.installerFile = installer;
		}
		private void buttonInstall_Click(object sender, System.EventArgs e) {
			if (MessageBox.Show(this, "Do you wish to install the new software version?\n" +
				"This instance will exit to allow the installation to continue.\n" +
				"Please ensure all changes are saved before continuing.\n" +
				"Also ensure any other instances are closed.", 
				"Install Software Update", MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question) == DialogResult.Yes) {
				try {
					Process.Start(installerFile);
					// The flag is set only after Process.Start returns without throwing, so a
					// failed launch leaves it false and keeps the dialog open.
					installingFile = true;
					Close();
				} catch (Exception ex) {
					MessageBox.Show(this, ex.Message, "Failed to run installer", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		public bool InstallingFile {
			get {
				return installingFile;
			}
		}
		public bool SavedFile {
			get {
				return savedFile;
			}
		}
		private void buttonSave_Click(object sender, System.EventArgs e) {
			// Pre-fills the dialog with the installer's own file name, so a path of
			// C:\Temp\setup.exe suggests setup.exe.
			saveFileDialog.FileName = Path.GetFileName(installerFile);
			if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
				try {
					string destFile = saveFileDialog.FileName;
					// Overwrite is true, so an existing file at the chosen path is replaced;
					// savedFile is set only after the copy succeeds.
					File.Copy(installerFile, destFile, true);
					savedFile = true;
					// Starting a directory path opens the folder that holds the saved copy.
					Process.Start(Path.GetDirectoryName(destFile));
					Close();
				} catch (Exception ex) {
					MessageBox.Show(this, ex.Message, "Failed to save installer file", 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
	}
}
