using System.Linq;

namespace TaskbarDock.API
{
    /// <summary>
    /// Enumeration of various grades of candidacy that an extension can have for the current clicked application
    /// EVALUTION STRAGETY: Picks the extension tiwth the highest candiacy - And if multiple of the highest type are found...
    /// then it uses the first one in order from the top of the registry.
    /// </summary>
    public enum ExtensionApplicability
    {
        /// <summary>
        /// Values are ordered so a plain numeric comparison ranks candidates.
        /// </summary>
        NoMatch = 0,
        LooseMatch = 1,
        FairMatch = 2,
        ExactMatch = 3
    }
}
