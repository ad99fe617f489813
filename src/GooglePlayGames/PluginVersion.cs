/*
 * Exposes the plugin's version and minimum services version as compile-time constants.
 */
using System;

namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const int VersionInt = 2321;
        public const String VersionString = "0.9.11";
        public const long MinGmsCoreVersionCode = 6111000L;
    }
}
