using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer;
using Xunit;

public class PipeServerTests
{
    /// <summary>
    /// The program with remote control on: its AppController starts the pipe server on the main
    /// window, and two clients, one after the other, toggle the stopwatch and ask its state and
    /// the label a round taken now would get.
    /// </summary>
    [Fact]
    public async Task TwoClientsInTurnToggleTheStopwatchAndGetItsStateAndTime()
    {
        using (new ConfigScope())
        {
            Config.CkUseIpcPipes = true;
            Config.NbPipeClientsAmount = 1;
            Config.TbPipeNamePrefix = "test" + Guid.NewGuid().ToString("N").Substring(0, 8) + "_";
            Config.RadUseMicroTimer = Config.RadUseSecondsTimer = false;
            Config.RadUseTimer = Config.CkUseTimerSub = true;
            Config.TbRoundTime2String = "$\"round {RunCount}\"";
            string pipe = Config.TbPipeNamePrefix + "1";
            Task<string[]> talk = null;

            UiThread.Run(() =>
            {
                MainForm form = new MainForm();
                form.Shown += (s, e) =>
                {
                    talk = Task.Run(() => Talk(pipe).Concat(Talk(pipe)).ToArray());
                    Task.WhenAny(talk, Task.Delay(20000)).ContinueWith(t => form.BeginInvoke(new MethodInvoker(form.Close)));
                };
                // Runs the window's message loop until the form closes.
                new AppController(form);
            });

            Assert.True(talk != null && talk.IsCompleted, "the clients got no answer");
            Assert.Equal(new[] { "Running", "round 1", "Paused", "round 1" }, await talk);
        }
    }

    /// <summary>
    /// Stop while a client is connected and Start at once, then Stop again: the first listener
    /// ends when its client leaves, so after the second Stop no listener takes a client.
    /// </summary>
    [Fact]
    public void AServerRestartedAtOnceStopsForGood()
    {
        using (new ConfigScope())
        {
            Config.TbPipeNamePrefix = "test" + Guid.NewGuid().ToString("N").Substring(0, 8) + "_";
            string pipe = Config.TbPipeNamePrefix + "1";
            PipeServer server = new PipeServer(null, 1);
            server.Start();
            using (NamedPipeClientStream first = new NamedPipeClientStream(".", pipe, PipeDirection.InOut))
            {
                first.Connect(10000);
                server.Stop();
                server.Start();
                Thread.Sleep(300);
            }
            Thread.Sleep(300);
            server.Stop();
            Thread.Sleep(300);

            Assert.False(server.IsRunning());
            using (NamedPipeClientStream late = new NamedPipeClientStream(".", pipe, PipeDirection.InOut))
            {
                Assert.Throws<TimeoutException>(() => late.Connect(500));
            }
        }
    }

    /// <summary>
    /// One client: toggle, then state and time, each answered with a line.
    /// </summary>
    private static string[] Talk(string pipe)
    {
        using (NamedPipeClientStream client = new NamedPipeClientStream(".", pipe, PipeDirection.InOut))
        {
            client.Connect(10000);
            StreamReader reader = new StreamReader(client);
            StreamWriter writer = new StreamWriter(client) { AutoFlush = true };
            writer.WriteLine("toggle");
            writer.WriteLine("state");
            string state = reader.ReadLine();
            writer.WriteLine(" TIME ");
            return new[] { state, reader.ReadLine() };
        }
    }
}
