/*
 * Runs the center returned by KTradeSignalCenterGetter through KWSProcess and WriteLog, then
 * checks the push file the stub Kagic client appends to and the dated log file. The constructor
 * runs before each test, deleting the push file and pointing KAGIC_PUSH_FILE at it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using KTradeSignal;
using Xunit;

// One class: the center's Kagic client is static, so these tests must not run in parallel.
public class CenterTests
{
    const string PushFile = "pushes_test.txt";
    /// <summary>
    /// Fields are split by the unit separator, and S1 and ACC1 form the account key S1_ACC1.
    /// </summary>
    const string Header = "#KWS\u001fS1\u001fACC1";
    static readonly string LogFile = string.Format("C:\\\\fenviviaAuthLog_{0}", DateTime.Now.ToString("yyyyMMdd"));
    readonly KTradeSignalCenter_Cpp _center = new KTradeSignalCenterGetter().GetInstance();

    public CenterTests()
    {
        File.Delete(PushFile);
        Environment.SetEnvironmentVariable("KAGIC_PUSH_FILE", PushFile);
    }

    [Fact]
    public void KwsMessageIsPushedWithAccountData()
    {
        // These match the stub's <key>.AccountInfo and <key>.OrderGroup names; trailing newlines
        // are trimmed before the data is appended.
        File.WriteAllText("S1_ACC1.AccountInfo", "Cash=100\n");
        File.WriteAllText("S1_ACC1.OrderGroup", "G1\n");

        Assert.Equal(0, _center.KWSProcess(Header, "Light=Green"));
        Assert.Equal(Header + "\tLight=Green&AccountInfo=Cash=100&OrderGroup=G1\n", File.ReadAllText(PushFile));
    }

    [Fact]
    public void KwsHeaderWithTooFewFieldsIsLoggedAndNotPushed()
    {
        // Snapshot first, so only text this call appends is checked.
        string before = File.Exists(LogFile) ? File.ReadAllText(LogFile) : "";

        Assert.Equal(0, _center.KWSProcess("#KWS\u001fS1", "Light=Red"));
        Assert.False(File.Exists(PushFile));
        Assert.Contains("Kagic操作失敗", File.ReadAllText(LogFile).Substring(before.Length));
    }

    [Fact]
    public void ServiceThatCannotStartDropsTheMessage()
    {
        _center.KWSProcess("#KWS", "");
        // With the variable unset, the stub's Start reports error -1.
        Environment.SetEnvironmentVariable("KAGIC_PUSH_FILE", null);

        Assert.Equal(0, _center.KWSProcess(Header, "Light=Green"));
        Assert.False(File.Exists(PushFile));
    }

    [Fact]
    public void OtherHeadersReturnMinusOne()
    {
        Assert.Equal(-1, _center.KWSProcess("#KWX\u001fS1\u001fACC1", "Light=Green"));
        Assert.Equal(-1, _center.KWSProcess("#K", "Light=Green"));
    }

    [Fact]
    public void OnlyTheSharedCenterWritesTheLog()
    {
        string marker = Guid.NewGuid().ToString();
        new KTradeSignalCenter_Cpp().WriteLog("other " + marker);
        _center.WriteLog("shared " + marker);

        string log = File.ReadAllText(LogFile);
        // Each log line must be 17 digits, a colon, then the message.
        Assert.Matches(new Regex(@"^\d{17}:shared " + marker + "$", RegexOptions.Multiline), log);
        Assert.DoesNotContain("other " + marker, log);
    }
}
