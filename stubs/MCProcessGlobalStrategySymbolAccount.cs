// Stand-in for MCProcessGlobalData: an account key's data is the text of <key>.AccountInfo or <key>.OrderGroup in the working folder.
using System.IO;

namespace MCProcessGlobalData
{
    public static class MCProcessGlobalStrategySymbolAccount
    {
        public static string LoadAccountInfoData(string key)
        {
            return Load(key + ".AccountInfo");
        }

        public static string LoadOrderGroupData(string key)
        {
            return Load(key + ".OrderGroup");
        }

        private static string Load(string path)
        {
            // A key with no file has no data.
            return File.Exists(path) ? File.ReadAllText(path).TrimEnd('\r', '\n') : "";
        }
    }
}
