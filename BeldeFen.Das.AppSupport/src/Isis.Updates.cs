using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BeldeFen.Das.PluginSupport;
using BeldeFen.Das.Updater;
using UpdaterSettings = BeldeFen.Das.Updater.Properties.Settings;

namespace BeldeFen.Das.AppSupport
{
    partial class Isis
    {
        private const string UpdateCaption = "Check for Updates";

        /// <summary>
        /// Raised by the plug-in's UpdateCheckRequest: reads the update feeds named by the
        /// ApplicationUpdateFeed setting, and offers the application file (ApplicationUpdateGuid)
        /// when its version is newer than the running program's.
        /// </summary>
        private void CheckForUpdates(object sender, EventArgs e)
        {
            MasterFeed masterFeed;
            Cursor = Cursors.WaitCursor;
            try
            {
                masterFeed = new MasterFeed(UpdaterSettings.Default.ApplicationUpdateFeed);
                // The feed constructors keep errors to themselves; a feed that could not be read
                // has an empty channel, which the master feed's own check refuses.
                masterFeed.ParseFeed();
            }
            catch (ApplicationException ex)
            {
                MessageBox.Show(this, ex.Message, UpdateCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            string guid = UpdaterSettings.Default.ApplicationUpdateGuid;
            Assembly application = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            Version currentVersion = application.GetName().Version;
            List<FileListFeed> fileLists = masterFeed.DevicesUsingFile(guid);
            FileDescriptor newerFile = NewerApplicationFile(fileLists, guid, currentVersion);
            if (newerFile == null)
            {
                MessageBox.Show(this, string.Format("No newer version of {0} than {1} is available.", AboutBox.Product(application), currentVersion),
                    UpdateCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show(this, string.Format("{0}{1} is available (this is version {2}).\n{3}\n\nDownload it now?",
                    newerFile.Title, newerFile.DisplayVersion(true, false), currentVersion, newerFile.Comments),
                    UpdateCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            InstallUpdateProgress progress = new InstallUpdateProgress(newerFile);
            progress.ShowDialog(this);
            // Only a download the user installed or saved is recorded.
            if (progress.InstallingUpdate || progress.SavedUpdate)
                WriteUpdateHistory(newerFile, guid, fileLists);
            // Install has started the installer, which needs this program closed.
            if (progress.InstallingUpdate)
                Application.Exit();
        }

        /// <summary>
        /// The newest descriptor of the file among the file lists, or null when none is newer than
        /// currentVersion (or none has a readable version).
        /// </summary>
        private static FileDescriptor NewerApplicationFile(List<FileListFeed> fileLists, string guid, Version currentVersion)
        {
            FileDescriptor newerFile = null;
            Version newest = currentVersion;
            foreach (FileListFeed fileList in fileLists)
            {
                FileDescriptor file = fileList.Files[guid];
                Version version;
                if (Version.TryParse(file.Version, out version) && version > newest)
                {
                    newest = version;
                    newerFile = file;
                }
            }
            return newerFile;
        }

        /// <summary>
        /// Records the update in the update history feed and the file's own history feed, both
        /// kept in the Updates folder of the common application data.
        /// </summary>
        private static void WriteUpdateHistory(FileDescriptor file, string guid, List<FileListFeed> fileLists)
        {
            string historyFolder = Path.Combine(AboutBox.CommonApplicationData, "Updates");
            Directory.CreateDirectory(historyFolder);

            FileDescriptorReference reference = new FileDescriptorReference(file, file);
            reference.References.AddRange(fileLists);
            UpdateHistoryFeed updateHistory = new UpdateHistoryFeed(Path.Combine(historyFolder, "UpdateHistory.xml"));
            updateHistory.Add(reference, guid);
            updateHistory.Save();

            FileHistoryFeed fileHistory = new FileHistoryFeed(Path.Combine(historyFolder, guid + "History.xml"));
            fileHistory.Add(file.AbsoluteFilePath, file.ReferenceDate, file.Version, file.Comments, file.Description);
        }
    }
}
