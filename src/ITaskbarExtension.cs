using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

namespace TaskbarDock.API
{
    public interface ITaskbarExtension
    {
        /// <summary>
        /// The name of the extension (displayed in the extension manager dropdown)
        /// </summary>
        [XmlIgnore]
        string Name { get; }
        /// <summary>
        /// The type of the extension
        /// </summary>
        [XmlIgnore]
        ExtensionType Type { get; }
        /// <summary>
        /// A description of what the extension does
        /// </summary>
        [XmlIgnore]
        string[] Description { get; }
        /// <summary>
        /// An icon to display in the extension manager dropdown
        /// 
        /// Writers of Extensions - You can get this icon from a shortcut file!
        /// </summary>
        [XmlIgnore]
        Bitmap Icon { get; }
        /// <summary>
        /// A thumbnail image to display in the extension preview window
        /// </summary>
        [XmlIgnore]
        Bitmap Screenshot { get; }
        /// <summary>
        /// Indicates the default size of this extension
        /// </summary>
        [XmlIgnore]
        System.Drawing.Size DefaultSize { get; }
        /// <summary>
        /// Indicates whether or not the extension can be resized
        /// </summary>
        [XmlIgnore]
        bool Resizable { get; }
        /// <summary>
        /// Called before the Extension is run for the first time - You can initalize anything here...
        /// For example you could intialize a network connection...
        /// </summary>
        void Startup();
        /// <summary>
        /// Called Before the extension is shutdown for the first time - You can anything here that you need to clean up to ensure memory is not leaked and that...
        /// for example - the network connection set up in the Startup event data flow method to close... etc...
        /// </summary>
        void Shutdown();

        /// <summary>
        /// The highest returned grade wins, ties going to the first extension in registry order.
        /// </summary>
        ExtensionApplicability JudgeApplicability(string Title, ITaskbarLink PinnedLink, List<ITaskbarLink> BinnedLinks);

        /// <summary>
        /// Instatiates (if neccasary) the Extension
        /// </summary>
        /// <returns>an IFlyout instance of no window is neccasary</returns>
        IFlyout Instantiate(string Title, ITaskbarLink PinnedLink, List<ITaskbarLink> BinnedLinks);
    }
}
