namespace KTradeSignal
{
    public class KTradeSignalCenterGetter
    {
        /// <summary>
        /// Lazily creates the shared center on first call. The null check is not locked, so two
        /// first calls racing can each create one and the last assignment wins.
        /// </summary>
        public KTradeSignalCenter_Cpp GetInstance()
        {
            if (KTradeSignalCenter_Cpp.StaticCenter == null)
            {
                KTradeSignalCenter_Cpp.StaticCenter = new KTradeSignalCenter_Cpp();
            }

            return KTradeSignalCenter_Cpp.StaticCenter;
        }
    }
}
