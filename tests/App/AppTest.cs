using System;
using System.IO;
using System.Threading;
using AndroidHost;
using Elnono.PellaNia.Framework.Core;
using MemberPortal.Tests.Framework;
using Xunit;

namespace MemberPortal.Tests.App
{
    /// <summary>
    /// Base of the job tests: a fresh phone (its own data folder) running the app through the real Setup,
    /// against the server stand-in on 127.0.0.1.
    /// </summary>
    public abstract class AppTest
    {
        private static readonly Lazy<string> Server = new Lazy<string>(StartServer);

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("MEMBERPORTAL_SERVICE_URL", Server.Value);
            Android.App.Application.DataDir = Path.Combine(Path.GetTempPath(), "mp-app-" + Guid.NewGuid().ToString("N"));
            Hudaf.UseSingletons = false;
            Device = new Device();
            Screen = Device.Launch();
        }

        protected Device Device { get; }

        protected string Screen { get; private set; }

        /// <summary>
        /// Runs the commands, one a line, and keeps the screen after the last.
        /// </summary>
        protected string Do(params string[] commands)
        {
            foreach (var command in commands)
                Screen = Device.Run(command);
            return Screen;
        }

        /// <summary>
        /// Runs the commands, then looks again until the screen shows the text: on a busy machine the app's work on
        /// other threads can outlast the device's quiet period.
        /// </summary>
        protected string DoUntil(string text, params string[] commands)
        {
            Do(commands);
            SpinWait.SpinUntil(() => Screen.Contains(text) || Do("screen").Contains(text), 20000);
            return Screen;
        }

        protected string Restart()
        {
            return Screen = Device.Launch();
        }

        protected string LogIn(string user = "demo", string password = "demo")
        {
            return DoUntil("== StartView", "type login_username " + user, "type edit2 " + password, "tap button_done");
        }

        private static string StartServer()
        {
            var url = $"http://127.0.0.1:{FrameworkTests.FreePort()}";
            var entry = System.Reflection.Assembly.Load("MemberPortalServer").EntryPoint;
            new Thread(() => entry.Invoke(null, new object[] { new[] { "--urls", url } })) { IsBackground = true }.Start();
            Assert.True(SpinWait.SpinUntil(() =>
            {
                try
                {
                    using (var client = new System.Net.Sockets.TcpClient("127.0.0.1", new Uri(url).Port))
                        return true;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    return false;
                }
            }, 20000));
            return url;
        }
    }
}
