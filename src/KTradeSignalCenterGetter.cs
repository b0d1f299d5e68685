using System;

namespace KTradeSignal
{
    public class KTradeSignalCenterGetter
    {
        static readonly Object _instanceLocker = new Object();

        /// <summary>
        /// Lazily creates the shared center on first call. The check is locked, so two first
        /// calls racing share one center.
        /// </summary>
        public KTradeSignalCenter_Cpp GetInstance()
        {
            lock (_instanceLocker)
            {
                if (KTradeSignalCenter_Cpp.StaticCenter == null)
                {
                    KTradeSignalCenter_Cpp.StaticCenter = new KTradeSignalCenter_Cpp();
                }

                return KTradeSignalCenter_Cpp.StaticCenter;
            }
        }
    }
}
