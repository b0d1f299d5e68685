// Does the C++ host's part: hands each header/value pair to the shared center and prints its return code.
using System;
using KTradeSignal;

KTradeSignalCenter_Cpp center = new KTradeSignalCenterGetter().GetInstance();
for (int i = 0; i + 1 < args.Length; i += 2)
{
    Console.WriteLine(center.KWSProcess(args[i], args[i + 1]));
}
