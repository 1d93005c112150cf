/*
 * Runs Server.exe on a free loopback port with its own data folder, points Database at it, and
 * removes both on disposal. xUnit shares one instance across the "server" collection and runs its
 * tests one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Canon.Eos.CameraCockpit.Forms;
using Xunit;

/// <summary>
/// Starts the back-end server stand-in on a free loopback port with a fresh data folder, and
/// signs in as admin as the program's start does.
/// </summary>
public sealed class ServerFixture : IDisposable
{
    public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
    private readonly Process server;

    public ServerFixture()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        // Port 0 lets the system choose a free port; the listener is stopped so the server can
        // bind that port.
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Server.exe");
        server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" http://127.0.0.1:" + port + "/ \"" + DataFolder + "\"")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        });
        // Blocks until the server writes its first line, so tests wait for its startup output.
        server.StandardOutput.ReadLine();
        Database.gbRemoteServer = "http://127.0.0.1:" + port;
    }

    public void SignIn(string name, string department)
    {
        // The credentials are always admin; tests vary only the local name and department.
        Assert.Equal("1", Database.webLogin("admin", "admin"));
        Database.gbCurrentUserKeyCode = Database.gbLoginKeyCode;
        Database.gbCurrentUserName = name;
        Database.gbCurrentUserDepartment = department;
    }

    public void Dispose()
    {
        server.Kill();
        // Waiting for exit lets the process release the folder before it is deleted.
        server.WaitForExit();
        Directory.Delete(DataFolder, true);
    }
}

[CollectionDefinition("server")]
public class ServerCollection : ICollectionFixture<ServerFixture>
{
}
