using System;

namespace BeldeFen.Das.AppSupport
{
    partial class Isis
    {
        private void CheckForUpdates(object sender, EventArgs e)
        {
        }
    }
}
