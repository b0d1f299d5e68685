using System;
using System.IO;
using KagicLib;
using MCProcessGlobalData;

namespace KTradeSignal
{
    public class KTradeSignalCenter_Cpp
    {
        public static KTradeSignalCenter_Cpp StaticCenter = null;
        private static Kagic _kagic = null;

        static readonly Object _logLocker = new Object();
        static readonly Object _pushDataLocker = new Object();

        public KTradeSignalCenter_Cpp()
        {
        }

        /// <summary>
        /// Returns 0 for any header starting with "#KWS", including when the push fails or the
        /// service cannot start. Returns -1 otherwise, a header shorter than four characters too.
        /// </summary>
        public int KWSProcess(string header, string value)
        {
            int error = 0;

            #region 紅綠燈 KWS

            if (header.StartsWith("#KWS", StringComparison.Ordinal))
            {
                // One lock covers creating, starting and pushing through the shared Kagic
                // instance, so pushes never overlap.
                lock (_pushDataLocker)
                {
                    try
                    {
                        if (_kagic == null)
                            _kagic = new Kagic();

                        if (!_kagic.Initialized)
                        {
                            _kagic.Start(ref error);
                            // The service failed to start, so the message is dropped but still
                            // reported as handled.
                            if (error < 0)
                                return 0;
                        }

                        char divFlag = (char)31;
                        // Fields are split on the unit separator (char 31). Field 1 and field 2
                        // are joined with "_" as the account key, so the header needs at least
                        // three fields.
                        string[] headerArray = header.Split(divFlag);

                        value += "&AccountInfo=" + MCProcessGlobalStrategySymbolAccount.LoadAccountInfoData(headerArray[1] + "_" + headerArray[2]);
                        value += "&OrderGroup=" + MCProcessGlobalStrategySymbolAccount.LoadOrderGroupData(headerArray[1] + "_" + headerArray[2]);

                        _kagic.PushData(header, value);
                    }
                    catch (Exception ex)
                    {
                        WriteLog(string.Format("Kagic操作失敗.. 原因:{0}|{1}", ex.Message, ex.StackTrace));

                        // release
                        _kagic = null;
                    }
                }

                return 0;
            }
            #endregion 紅綠燈 KWS

            return -1;
        }

        public void WriteLog(string data)
        {
            // Only the shared instance writes the log; calls on any other instance are ignored.
            if (this != StaticCenter)
                return;
            lock (_logLocker)
            {
                // The file name carries the day, so each date gets its own appended file.
                // using closes the file even when the write fails.
                using (StreamWriter sw = new StreamWriter(string.Format("C:\\\\fenviviaAuthLog_{0}", DateTime.Now.ToString("yyyyMMdd")), true))
                {
                    sw.Write(DateTime.Now.ToString("yyyyMMddHHmmssfff") + ":" + data + "\n");
                }
            }
        }
    }
}
