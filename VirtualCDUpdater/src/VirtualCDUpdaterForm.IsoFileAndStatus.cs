using System;
using System.IO;
using System.Management;
using System.Windows.Forms;
using BeldeFen.Das.DotNetApi;

namespace VirtualCDUpdater {
	public partial class VirtualCDUpdaterForm
	{
		#region Methods

		/// <summary>
		/// Takes the ISO image to be written: its name and size are shown, and when copyToIsoFolder is
		/// set it is first copied into the ISO folder, so that it is loaded again at the next start.
		/// </summary>
		protected void LoadIsoFile(string fileName,bool copyToIsoFolder)
		{
			isoImageLength=0;
			labelIsoImage.Text="No ISO image loaded";
			labelSize.Text=String.Empty;
			if (fileName.Length>0 && File.Exists(fileName)) {
				if (copyToIsoFolder) {
					string copy=Path.Combine(IsoFolderPath,Path.GetFileName(fileName));
					// IsoFilePath takes the first file in the folder, so only the new image is kept
					foreach (string old in Directory.GetFiles(IsoFolderPath)) {
						if (Path.GetFullPath(old)!=Path.GetFullPath(fileName)) {
							File.Delete(old);
						}
					}
					if (Path.GetFullPath(copy)!=Path.GetFullPath(fileName)) {
						File.Copy(fileName,copy,true);
					}
					fileName=copy;
				}
				FileInfo info=new FileInfo(fileName);
				isoImageLength=(int)Math.Min(info.Length,int.MaxValue);
				labelIsoImage.Text=info.Name;
				labelSize.Text=String.Format("{0:N0} KB",(info.Length+1023)/1024);
			}
		}

		/// <summary>
		/// Rescans the drives when a CDROM drive or a disk arrives or goes.
		/// </summary>
		protected void AddUsbHandler()
		{
			watcherUsb=new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM __InstanceOperationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_CDROMDrive'"));
			watcherUsb.EventArrived+=new EventArrivedEventHandler(USBChanged);
			watcherUsb.Start();
			watcherDiskAdd=new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM __InstanceCreationEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_DiskDrive'"));
			watcherDiskAdd.EventArrived+=new EventArrivedEventHandler(USBChanged);
			watcherDiskAdd.Start();
			watcherDiskRemove=new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM __InstanceDeletionEvent WITHIN 2 WHERE TargetInstance ISA 'Win32_DiskDrive'"));
			watcherDiskRemove.EventArrived+=new EventArrivedEventHandler(USBChanged);
			watcherDiskRemove.Start();
		}

		/// <summary>
		/// Tells the user how the write ended.
		/// </summary>
		protected void DisplayStatusMessage(BritetorErrorCode ret)
		{
			string message;
			MessageBoxIcon icon=MessageBoxIcon.Error;
			switch (ret) {
				case BritetorErrorCode.NoDevice:
					message="The Virtual CD drive could not be found. Reattach the device and press the CD icon to rescan.";
					break;
				case BritetorErrorCode.FileError:
					message="The ISO image could not be read. Load an ISO image and try again.";
					break;
				default:
					if (ret<=BritetorErrorCode.Success) {
						message="The Virtual CD ISO image was updated successfully.";
						icon=MessageBoxIcon.Information;
					}
					else {
						message=String.Format("The Virtual CD ISO image could not be updated (error {0}).",ret);
					}
					break;
			}
			MessageBox.Show(this,message,Text,MessageBoxButtons.OK,icon);
		}
		#endregion
	}
}
