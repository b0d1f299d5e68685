// Stand-in for the Kagic service client (KagicLib): each push is appended to the file named by KAGIC_PUSH_FILE.
using System;
using System.IO;

namespace KagicLib
{
    public class Kagic
    {
        private string _pushFile;

        public bool Initialized { get; private set; }

        public void Start(ref int error)
        {
            // The service can't start without a push file.
            _pushFile = Environment.GetEnvironmentVariable("KAGIC_PUSH_FILE");
            Initialized = !string.IsNullOrEmpty(_pushFile);
            error = Initialized ? 0 : -1;
        }

        public void PushData(string header, string value)
        {
            File.AppendAllText(_pushFile, header + "\t" + value + "\n");
        }
    }
}
