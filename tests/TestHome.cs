using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdvancedSchedulePro.Tests
{
    /// <summary>
    /// Gives each test a home of its own: the folders Mono maps ApplicationData and
    /// LocalApplicationData to, the stand-in log and the Windows variables all move below a new
    /// temporary folder. The Mono registry stays in the run's HOME, which test.sh makes temporary.
    /// </summary>
    public abstract class TestHome : IDisposable
    {
        protected readonly string Home;

        protected TestHome()
        {
            Home = Path.Combine(Path.GetTempPath(), "scheduler-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, ".local", "share"));
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(Home, ".config"));
            Environment.SetEnvironmentVariable("AppData", Path.Combine(Home, ".config"));
            Environment.SetEnvironmentVariable("SystemRoot", Path.Combine(Home, "Windows"));
            Environment.SetEnvironmentVariable("STUBS_LOG", Path.Combine(Home, "stubs.log"));
        }

        protected string AppDataDir
        {
            get { return CommonUtils.GetAppDataDir(); }
        }

        protected string StubsLog
        {
            get { return File.Exists(Path.Combine(Home, "stubs.log")) ? File.ReadAllText(Path.Combine(Home, "stubs.log")) : string.Empty; }
        }

        public virtual void Dispose()
        {
            UI.Waiting.ForEach(timer => timer.Dispose());
            UI.Waiting.Clear();
            foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
            {
                form.Dispose();
            }
            Exception failure = UI.AnswerFailure;
            UI.AnswerFailure = null;
            try
            {
                Directory.Delete(Home, true);
            }
            catch
            {
            }
            if (failure != null)
            {
                throw new Exception("A dialog's answer failed", failure);
            }
        }
    }
}
