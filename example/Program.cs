using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TaskbarDock.API.FlyoutServices;

namespace TaskbarDock.API.Example
{
    /// <summary>
    /// What the example extension keeps between runs.
    /// </summary>
    public class LinkListSettings
    {
        public int Runs;
        public string LastTitle = "";
    }

    /// <summary>
    /// A taskbar link as the dock hands it to an extension.
    /// </summary>
    class TaskbarLink : ITaskbarLink
    {
        private string _Target;
        public TaskbarLink(string Target) { _Target = Target; }

        public string LinkPath { get { return _Target + ".lnk"; } }
        public string LinkTarget { get { return _Target; } }
        public string LinkArguments { get { return ""; } }
        public string LinkAppModelID { get { return ""; } }
    }

    /// <summary>
    /// The flyout: the clicked title and the targets of its links, in a list.
    /// </summary>
    class LinkListFlyout : FlyoutForm
    {
        public LinkListFlyout(string Title, ITaskbarLink PinnedLink, List<ITaskbarLink> BinnedLinks)
        {
            ListBox list = new ListBox();
            list.Dock = DockStyle.Fill;
            list.Items.Add(Title);
            if (PinnedLink != null) list.Items.Add(PinnedLink.LinkTarget);
            foreach (ITaskbarLink link in BinnedLinks)
                list.Items.Add(link.LinkTarget);
            Controls.Add(list);
        }
    }

    /// <summary>
    /// An extension that lists the links of the program it is opened for.
    /// </summary>
    public class LinkListExtension : ITaskbarExtension
    {
        public const string SettingsGuid = "7c2e9a41-5b3d-4f08-9e16-d84a0b6f2c53";
        private LinkListSettings _Settings;

        public LinkListSettings Settings { get { return _Settings; } }
        public string Name { get { return "Link List"; } }
        public ExtensionType Type { get { return ExtensionType.Tasklet; } }
        public string[] Description { get { return new string[] { "Lists the clicked program's title and links." }; } }
        public Bitmap Icon { get { return null; } }
        public Bitmap Screenshot { get { return null; } }
        public Size DefaultSize { get { return new Size(240, 160); } }
        public bool Resizable { get { return true; } }

        public void Startup()
        {
            _Settings = Data.LoadSettings<LinkListSettings>(SettingsGuid);
        }

        public void Shutdown()
        {
            _Settings.Runs++;
            Data.SaveSettings(SettingsGuid, _Settings);
        }

        /// <summary>
        /// An exact match when the pinned link's target is the program named by the title.
        /// </summary>
        public ExtensionApplicability JudgeApplicability(string Title, ITaskbarLink PinnedLink, List<ITaskbarLink> BinnedLinks)
        {
            if (PinnedLink != null && string.Equals(Path.GetFileNameWithoutExtension(PinnedLink.LinkTarget), Title, StringComparison.OrdinalIgnoreCase))
                return ExtensionApplicability.ExactMatch;
            return ExtensionApplicability.NoMatch;
        }

        public IFlyout Instantiate(string Title, ITaskbarLink PinnedLink, List<ITaskbarLink> BinnedLinks)
        {
            _Settings.LastTitle = Title;
            return new LinkListFlyout(Title, PinnedLink, BinnedLinks);
        }
    }

    /// <summary>
    /// Plays the dock's part: loads the extension, opens its flyout for a title and links from the
    /// command line, then closes it.
    /// Usage: Example [title] [pinned target] [binned targets...]
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string Title = args.Length > 0 ? args[0] : "Notes";
            ITaskbarLink PinnedLink = new TaskbarLink(args.Length > 1 ? args[1] : "/usr/bin/notes");
            List<ITaskbarLink> BinnedLinks = new List<ITaskbarLink>();
            for (int i = 2; i < args.Length; i++)
                BinnedLinks.Add(new TaskbarLink(args[i]));

            // The dock makes the settings folder that Data writes into.
            string FlyoutData = Environment.ExpandEnvironmentVariables(@"%APPDATA%\Microsoft\Internet Explorer\Quick Launch\User Pinned\FlyoutData");
            Directory.CreateDirectory(FlyoutData);

            TaskbarData.EdgeChanged += delegate { Console.WriteLine("EdgeChanged: " + TaskbarData.Edge + " (" + TaskbarData.Orientation + ")"); };
            TaskbarData.Edge = DockStyle.Left;

            LinkListExtension Extension = new LinkListExtension();
            Extension.Startup();
            Console.WriteLine("Startup: " + Extension.Name + " loaded its settings, runs so far " + Extension.Settings.Runs + ", last title '" + Extension.Settings.LastTitle + "'");
            Console.WriteLine("JudgeApplicability('" + Title + "', " + PinnedLink.LinkTarget + "): " + Extension.JudgeApplicability(Title, PinnedLink, BinnedLinks));

            IFlyout Flyout = Extension.Instantiate(Title, PinnedLink, BinnedLinks);
            Console.WriteLine("Instantiate: " + Flyout.GetType().Name);

            Flyout.Bounds = new Rectangle(new Point(48, 100), Extension.DefaultSize);
            Console.WriteLine("Bounds: " + Flyout.Bounds);
            Flyout.Visible = true;
            Console.WriteLine("Visible: " + Flyout.Visible);
            Flyout.BringToForeground();
            Console.WriteLine("BringToForeground: done");

            Flyout.SizeChangeRequest += delegate(IFlyout Sender, Size NewSize) { Console.WriteLine("SizeChangeRequest: " + NewSize); };
            ((IFlyoutBorderInteractivity)Flyout).ContainerResizeRequest(new Size(260, 200));
            Console.WriteLine("RequestedSize: " + Flyout.RequestedSize);

            // Let the window show for a moment.
            DateTime Until = DateTime.Now.AddSeconds(1.5);
            while (DateTime.Now < Until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            Console.WriteLine("CloseAllFlyouts: broadcast");
            Wrappers.CloseAllFlyouts();
            Flyout.Close();
            Console.WriteLine("Close: done");

            Extension.Shutdown();
            Console.WriteLine("Shutdown: settings saved to " + Path.Combine(FlyoutData, LinkListExtension.SettingsGuid + ".xml"));
            return 0;
        }
    }
}
