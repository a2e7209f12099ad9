/*
 * Checks the plug-in host with a minimal plug-in. Starting the application strips switches from
 * the argument list and honours a minimise switch. The host form adopts the plug-in as a child and
 * mirrors its title. A workflow built from the host's launchers contains the running plug-in.
 * TestPlugin records its form's window state the first time it becomes visible inside one, then
 * queues that form's Close, so Application.Run inside StartApplication returns without user input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BeldeFen.Das.AppSupport;
using BeldeFen.Das.PluginSupport;
using Xunit;

namespace BeldeFen.Das.Tests.Host
{
    /// <summary>
    /// Smallest plug-in program: records what the host gives it once it is shown, then closes
    /// the host so Application.Run returns.
    /// </summary>
    public class TestPlugin : PluginSupport.PluginSupport, IDasPlugin
    {
        /// <summary>
        /// Returned by Title; ChangeTitle replaces it and raises OnTitleChanged so the host can
        /// pick up the new text.
        /// </summary>
        public string title = "Test Plugin";
        /// <summary>
        /// Stays at the enum default, Normal, unless the plug-in was shown inside a form.
        /// </summary>
        public FormWindowState shownState;
        public int updateChecks = 0;

        public TestPlugin()
        {
            // VisibleChanged fires on hiding as well as showing; checking Visible and a parent
            // form limits the work to the first show inside the host. BeginInvoke posts Close to
            // the message queue, so the form closes after the current show step finishes rather
            // than from inside it.
            VisibleChanged += delegate
            {
                if (Visible && FindForm() != null)
                {
                    shownState = FindForm().WindowState;
                    BeginInvoke(new MethodInvoker(FindForm().Close));
                }
            };
        }

        public Image Image { get { return null; } }
        public override string TabName { get { return "Test"; } }
        public override string Title { get { return title; } }
        /// <summary>
        /// FindLaunchers keys its dictionary by this name, which is why the workflow test reads
        /// launchers["HostTestPlugin"].
        /// </summary>
        public string ExecutableName { get { return "HostTestPlugin"; } }
        public string ToolTip { get { return "Test plug-in"; } }
        public float Order { get { return 1.0f; } }
        public void EnableUpdateSupport(bool enabled) { }

        public void ChangeTitle(string newTitle)
        {
            title = newTitle;
            OnTitleChanged();
        }
    }

    public class HostTests
    {
        [Fact]
        public void StartApplicationTakesOutSwitchesAndMinimises()
        {
            // Only the file name survives the call, so unknown switches and switches in either
            // case are removed from the list in place.
            List<string> arguments = new List<string> { "/MINIMISE", "image.pfi", "/unknown", "/nosplash" };
            TestPlugin plugin = new TestPlugin();

            ProgramStarter.StartApplication(arguments, plugin);

            Assert.Equal(new List<string> { "image.pfi" }, arguments);
            // shownState was set by the plug-in's VisibleChanged handler before the handler closed
            // the form.
            Assert.Equal(FormWindowState.Minimized, plugin.shownState);
        }

        [Fact]
        public void HostShowsPluginAndFollowsItsTitle()
        {
            TestPlugin plugin = new TestPlugin();
            // Constructing the host is enough to parent the plug-in and copy its title; the form
            // need not be shown.
            using (Isis host = new Isis(new List<string>(), false, plugin))
            {
                Assert.Same(host, plugin.Parent);
                Assert.Equal("Test Plugin", host.Text);

                // The title change reaches the host at once, as the next assertion checks with no
                // message pumping between.
                plugin.ChangeTitle("Test Plugin *");
                Assert.Equal("Test Plugin *", host.Text);
            }
        }

        [Fact]
        public void WorkflowPlacesTheRunningPluginsLauncher()
        {
            TestPlugin plugin = new TestPlugin();
            using (Isis host = new Isis(new List<string>(), false, plugin))
            {
                List<IDasPlugin> created = new List<IDasPlugin>();
                // FindLaunchers fills created with any plug-ins it has to instantiate; the test
                // owns them and disposes them below.
                Dictionary<string, PluginLauncher> launchers = host.FindLaunchers(created);
                using (Workflow workflow = new Workflow(launchers, plugin))
                {
                    Assert.Same(plugin, launchers["HostTestPlugin"].Plugin);
                    // Workflow adds a launcher for each step that has no program.
                    Assert.True(launchers.ContainsKey("Installer"));
                }
                // These are disposed after the workflow but while the host still exists.
                foreach (IDasPlugin other in created)
                    ((IDisposable)other).Dispose();
            }
        }
    }
}
