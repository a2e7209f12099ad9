using System;
using System.Collections.Generic;
using System.Management;

namespace VirtualCDUpdater {
	/// <summary>
	/// A CDROM drive of this computer, as WMI lists it. Only the virtual CDs of the bridge devices
	/// can take an ISO image, so only they are valid to display.
	/// </summary>
	public class CDDetails
	{
		#region Instance Components
		private static Dictionary<string,CDDetails> availableCds=new Dictionary<string,CDDetails>();

		private string driveLetter;
		private string volumeName;
		private bool validToDisplay;
		#endregion
		#region Constructors

		/// <summary>
		/// The empty entry the drive list shows when no virtual CD is available.
		/// </summary>
		public CDDetails() : this(String.Empty,String.Empty,false)
		{
		}

		private CDDetails(string driveLetter,string volumeName,bool validToDisplay)
		{
			this.driveLetter=driveLetter;
			this.volumeName=volumeName;
			this.validToDisplay=validToDisplay;
		}
		#endregion
		#region Properties

		/// <summary>
		/// The CDROM drives found by the last UpdateCdList, keyed by drive letter.
		/// </summary>
		public static Dictionary<string,CDDetails> AvailableCds {
			get {
				return availableCds;
			}
		}

		public string DriveLetter {
			get {
				return driveLetter;
			}
		}

		public string VolumeName {
			get {
				return volumeName;
			}
		}

		public bool ValidToDisplay {
			get {
				return validToDisplay;
			}
		}
		#endregion
		#region Methods

		/// <summary>
		/// Rebuilds AvailableCds from the CDROM drives WMI reports.
		/// </summary>
		public static void UpdateCdList()
		{
			Dictionary<string,CDDetails> cds=new Dictionary<string,CDDetails>();
			using (ManagementObjectSearcher searcher=new ManagementObjectSearcher("root\\CIMV2","SELECT * FROM Win32_CDROMDrive")) {
				foreach (ManagementObject cd in searcher.Get()) {
					string drive=Convert.ToString(cd["Drive"]);
					if (drive.Length>0) {
						// A drive is a device's virtual CD when the device API can open it by its letter
						bool valid;
						using (BeldeFen.Das.DotNetApi.VirtualCd vcd=new BeldeFen.Das.DotNetApi.VirtualCd(drive)) {
							valid=vcd.IsAvailable;
						}
						cds[drive]=new CDDetails(drive,Convert.ToString(cd["VolumeName"]),valid);
					}
				}
			}
			availableCds=cds;
		}

		public override string ToString()
		{
			if (driveLetter.Length>0) {
				return String.Format("Virtual CD ({0})",driveLetter);
			}
			return "None";
		}
		#endregion
	}
}
