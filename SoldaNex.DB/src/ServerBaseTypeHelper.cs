/*
 * Maps each ServerBaseType to a folder path relative to the server base, written with backslash
 * separators.
 */
namespace SoldaNex.DB
{
    public sealed class ServerBaseTypeHelper
    {
        public static string GetServerBaseTypeDirName (ServerBaseType type)
        {
            switch (type)
            {
                case ServerBaseType.BaseDir:
                    return "";

                case ServerBaseType.ImageDir:
                    return "images";

                case ServerBaseType.CoreDir:
                    return "core";

                case ServerBaseType.HomeDir:
                    return "home";

                case ServerBaseType.UploadDir:
                    return "home\\upload";

                case ServerBaseType.PluginDir:
                    return "plugins";

                case ServerBaseType.ThemeDir:
                    return "themes";

                case ServerBaseType.MediaDir:
                    return "images";

                case ServerBaseType.AsDir:
                    return "plugins\\assis";

                case ServerBaseType.AsServiceDir:
                    return "plugins\\assis\\service";

                case ServerBaseType.AsTmpDir:
                    return "home\\tmp";

                case ServerBaseType.AsLogDir:
                    return "home\\logs";

                // DataBackDir has no case, so it lands here and gets the same empty string as
                // BaseDir.
                default:
                    return "";
            }
        }
    }
}
