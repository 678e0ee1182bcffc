using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelsaTia.Tests
{
    // Starts the stand-in cache server of stubs/ on a free loopback port, as the README does.
    public sealed class StandIn : IDisposable
    {
        private readonly Process m_Process;
        public readonly int m_nPort;

        public StandIn()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            m_nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string strExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CacheServerStub.exe");
            m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + strExe + "\" " + m_nPort) { UseShellExecute = false, RedirectStandardOutput = true });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", m_nPort)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new TimeoutException("stand-in did not start");
        }

        public string Get(string a_strPath, string a_strHost = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + m_nPort + a_strPath);
            if (a_strHost != null) request.Host = a_strHost;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        public void Dispose()
        {
            if (!m_Process.HasExited) m_Process.Kill();
            m_Process.WaitForExit();
        }
    }

    public static class UI
    {
        // Runs the message loop until the condition holds or the time is up.
        public static bool Pump(Func<bool> a_fnDone, int a_nSeconds = 15)
        {
            DateTime dtEnd = DateTime.Now.AddSeconds(a_nSeconds);
            while (!a_fnDone())
            {
                if (DateTime.Now > dtEnd) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static T Field<T>(object a_obj, string a_strName)
        {
            return (T)a_obj.GetType().GetField(a_strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(a_obj);
        }

        public static object Call(object a_obj, string a_strName, params object[] a_arArgs)
        {
            return a_obj.GetType().GetMethod(a_strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(a_obj, a_arArgs);
        }
    }
}
