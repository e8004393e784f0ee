/*
 * Checks the form's message handling. Most tests feed datagram strings straight into Receive from
 * a fixed loopback sender, while one sends a real UDP datagram. xUnit builds a fresh instance per
 * test, so each test gets its own form, bound to any free port through port 0.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Client;
using Xunit;

public class MainFormTests
{
    private const string Ada = "NewAthlete,1,Ada,Lovelace,F,36";
    private const string Status = "AthleteStatus,1,Running,2026-12-13T10:00,3000.5,2026-12-13T11:00,2026-12-13T10:05";
    private readonly MainForm _form = new MainForm(0);

    private void Receive(params string[] datagrams)
    {
        foreach (var datagram in datagrams)
            _form.Receive(datagram, new IPEndPoint(IPAddress.Loopback, 5000));
    }

    [Fact]
    public void RaceStartedDatagramOnItsPortIsRecordedAndShown()
    {
        var form = new MainForm(12001);
        form.Show();
        var server = new UdpClient("127.0.0.1", 12001);
        var bytes = Encoding.UTF8.GetBytes("RaceStarted,City 10K,10000");
        server.Send(bytes, bytes.Length);
        // Pumps the message loop so the receive loop started on load can run, waiting up to about
        // 5 seconds (500 × 10 ms).
        for (var i = 0; i < 500 && form.Race == null; i++, Thread.Sleep(10))
            Application.DoEvents();

        Assert.Equal(((IPEndPoint)server.Client.LocalEndPoint).Port, form.Race.Source.Port);
        Assert.Equal("City 10K, 10000 m", form.Text);
    }

    [Fact]
    public void NewAthleteIsAddedOncePerBib()
    {
        Receive(Ada, "NewAthlete,1,Alan,Turing,M,41");

        Assert.Equal("Lovelace", Assert.Single(_form.KnownAthletes).LastName);
    }

    [Fact]
    public void AthleteStatusIsCopiedOntoTheKnownAthleteOnly()
    {
        // Replacing ",1," makes the third datagram target bib 7, which no known athlete has.
        Receive(Ada, Status, Status.Replace(",1,", ",7,"));

        var athlete = Assert.Single(_form.KnownAthletes);
        Assert.Equal("Running", athlete.CurrentStatus);
        Assert.Equal(3000.5, athlete.DistanceCovered);
        Assert.Equal(11, athlete.FinishedTime.Hour);
    }

    [Fact]
    public void OlderStatusArrivingLaterChangesNothing()
    {
        // The second datagram has LastUpdatedTime 10:05, and the third carries 10:01 and 900 m, so
        // the third is older.
        Receive(Ada, Status, Status.Replace("3000.5", "900").Replace("10:05", "10:01"));

        Assert.Equal(3000.5, _form.KnownAthletes[0].DistanceCovered);
    }

    [Fact]
    public void DatagramOfAnotherKindIsDropped()
    {
        Receive("Hello,1", Ada);

        Assert.Single(_form.KnownAthletes);
    }
}
