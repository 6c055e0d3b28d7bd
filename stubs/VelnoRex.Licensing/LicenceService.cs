// Licence service stand-in: the maker's licence server is not available here, so every request is refused.
namespace VelnoRex.Licensing
{
    public static class LicenceService
    {
        /// <summary>Whether the named command holds a valid licence: never, here.</summary>
        public static bool IsLicensed(string commandName)
        {
            return false;
        }
    }
}
