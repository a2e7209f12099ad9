using System.Collections.Generic;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// A file that needs updating: the local descriptor, the feed's descriptor it is updated from,
	/// and the file list feeds that use it.
	/// </summary>
	public class FileDescriptorReference
	{
		private FileDescriptor fileDescriptor;
		private FileDescriptor referenceDescriptor;
		private List<FileListFeed> references = new List<FileListFeed>();

		public FileDescriptorReference(FileDescriptor fileDescriptor, FileDescriptor referenceDescriptor)
		{
			this.fileDescriptor = fileDescriptor;
			this.referenceDescriptor = referenceDescriptor;
		}

		public FileDescriptor FileDescriptor
		{
			get { return fileDescriptor; }
		}

		public List<FileListFeed> References
		{
			get { return references; }
		}
	}
}
