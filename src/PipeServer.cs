using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using System.IO;

/// <summary>
/// Helper: Start a named pipe server with callbacks
/// </summary>
public sealed partial class PipeServer
{
    private MainForm pcControl;
    private CancellationTokenSource pcDone = new CancellationTokenSource();
    private int miInstance = 1;
    private string msPipeName = string.Empty;
    private NamedPipeServerStream pcNamedPipeServerStream;

    private EventHandler pcToggleHandler;
    private EventHandler pcRoundHandler;
    private EventHandler pcResetHandler;

    private ResponseProvider mcTimeProvider;
    private ResponseProvider mcStateProvider;

    public PipeServer (MainForm aoControl, int aoInstance)
    {
        pcControl = aoControl;
        miInstance = aoInstance;
        // The instance number makes the pipe name unique, so several windows can each run their
        // own server.
        msPipeName = string.Format("{0}{1}", Timer.Config.TbPipeNamePrefix, miInstance);
    }

    #region Toggle

    /// <summary>
    /// Lock-free add: the new combined delegate is retried until no other thread has changed the
    /// field in between.
    /// </summary>
    public void AddToggleListener (EventHandler aoValue)
    {
        EventHandler lo_oEvent = pcToggleHandler;
        EventHandler lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            EventHandler lo_oVal = (EventHandler)EventHandler.Combine(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<EventHandler>(ref pcToggleHandler, lo_oVal, lo_oTmp);

        } while (lo_oEvent != lo_oTmp);
    }

    public void RemoveToggleListener (EventHandler aoValue)
    {
        EventHandler lo_oEvent = pcToggleHandler;
        EventHandler lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            EventHandler lo_oVal = (EventHandler)EventHandler.Remove(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<EventHandler>(ref pcToggleHandler, lo_oVal, lo_oTmp);
        } while (lo_oEvent != lo_oTmp);
    }

    #endregion Toggle

    #region Round

    public void AddRoundListener (EventHandler aoValue)
    {
        EventHandler lo_oEvent = pcRoundHandler;
        EventHandler lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            EventHandler lo_oVal = (EventHandler)EventHandler.Combine(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<EventHandler>(ref pcRoundHandler, lo_oVal, lo_oTmp);
        } while (lo_oEvent != lo_oTmp);
    }

    public void RemoveRoundListener (EventHandler aoValue)
    {
        EventHandler lo_oEvent = pcRoundHandler;
        EventHandler lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            EventHandler lo_oVal = (EventHandler)EventHandler.Remove(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<EventHandler>(ref pcRoundHandler, lo_oVal, lo_oTmp);

        } while (lo_oEvent != lo_oTmp);
    }

    #endregion Round

    #region Reset

    public void AddResetListener (EventHandler aoValue)
    {
        EventHandler lo_oEvent = pcResetHandler;
        EventHandler lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            EventHandler lo_oVal = (EventHandler)EventHandler.Combine(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<EventHandler>(ref pcResetHandler, lo_oVal, lo_oTmp);

        } while (lo_oEvent != lo_oTmp);
    }

    public void RemoveResetListener (EventHandler aoValue)
    {
        EventHandler lo_oEvent = pcResetHandler;
        EventHandler lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            EventHandler lo_oVal = (EventHandler)EventHandler.Remove(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<EventHandler>(ref pcResetHandler, lo_oVal, lo_oTmp);
        } while (lo_oEvent != lo_oTmp);
    }

    #endregion Reset

    #region PassThrough

    public void AddTimeProvider (ResponseProvider aoValue)
    {
        ResponseProvider lo_oEvent = mcTimeProvider;
        ResponseProvider lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            ResponseProvider lo_oVal = (ResponseProvider)Delegate.Combine(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<ResponseProvider>(ref mcTimeProvider, lo_oVal, lo_oTmp);

        } while (lo_oEvent != lo_oTmp);
    }

    public void RemoveTimeProvider (ResponseProvider aoValue)
    {
        ResponseProvider lo_oEvent = mcTimeProvider;
        ResponseProvider lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            ResponseProvider lo_oVal = (ResponseProvider)Delegate.Remove(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<ResponseProvider>(ref mcTimeProvider, lo_oVal, lo_oTmp);

        } while (lo_oEvent != lo_oTmp);
    }

    public void AddStateProvider (ResponseProvider aoValue)
    {
        ResponseProvider lo_oEvent = mcStateProvider;
        ResponseProvider lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            ResponseProvider lo_oVal = (ResponseProvider)Delegate.Combine(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<ResponseProvider>(ref mcStateProvider, lo_oVal, lo_oTmp);

        } while (lo_oEvent != lo_oTmp);
    }

    public void RemoveStateProvider (ResponseProvider aoValue)
    {
        ResponseProvider lo_oEvent = mcStateProvider;
        ResponseProvider lo_oTmp;
        do
        {
            lo_oTmp = lo_oEvent;
            ResponseProvider lo_oVal = (ResponseProvider)Delegate.Remove(lo_oTmp, aoValue);
            lo_oEvent = Interlocked.CompareExchange<ResponseProvider>(ref mcStateProvider, lo_oVal, lo_oTmp);

        } while (lo_oEvent != lo_oTmp);
    }

    #endregion PassThrough

    /// <summary>
    /// Determines whether the pipe server is running.
    /// </summary>
    public bool IsRunning()
    {
        // True from the moment Listen creates the stream until its cleanup finishes, not only
        // while a client is connected.
        return pcNamedPipeServerStream != null;
    }

    /// <summary>
    /// Start the listener on a background task
    /// </summary>
    public void Start()
    {
        // Start does not check IsRunning, so calling it twice starts two listeners on the same
        // name. A cancelled token is replaced, so a listener that Stop has ended stays ended when
        // Start follows at once.
        if (pcDone.IsCancellationRequested)
        {
            pcDone = new CancellationTokenSource();
        }
        CancellationToken loDone = pcDone.Token;
        Task.Factory.StartNew(() => Listen(loDone));
    }

    /// <summary>
    /// Stop the named pipe server
    /// </summary>
    public void Stop()
    {
        // The token alone cannot end a blocking WaitForConnection; the dummy client below unblocks
        // it so the loop can see the cancellation.
        pcDone.Cancel();
        // Connect to ourselves to wake up the server thread
        if (pcNamedPipeServerStream != null)
        {
            try
            {
                using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(msPipeName))
                {
                    // Failures are ignored, because the server may already be gone.
                    pipeClient.Connect(100);
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Alias for Stop
    /// </summary>
    public void Shutdown()
    {
        Stop();
    }

    /// <summary>
    /// Listener thread processing pipe connections
    /// </summary>
    private void Listen(CancellationToken aoDone)
    {
        NamedPipeServerStream pipeServer = null;
        try
        {
            // The maximum instance count lets new servers with this name be created while this
            // one runs. Commands are read as text lines, so byte mode serves (Mono has no message
            // mode).
            pipeServer = pcNamedPipeServerStream = new NamedPipeServerStream(msPipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte);
            using (pipeServer)
            using (StreamReader sr = new StreamReader(pipeServer))
            {
                // Save the writer so requests can send their replies
                PipeContext loContext = new PipeContext();
                loContext.server = this;
                loContext.writer = new StreamWriter(pipeServer);
                using (loContext.writer)
                {
                    while (!aoDone.IsCancellationRequested)
                    {
                        try
                        {
                            if (!pipeServer.IsConnected)
                            {
                                // Blocks the background thread until a client connects; Stop wakes
                                // it with a throw-away connection.
                                pipeServer.WaitForConnection();
                            }
                        }
                        catch (System.IO.IOException)
                        {
                            // A broken connection is reset so the next iteration can wait for a
                            // new client.
                            pipeServer.Disconnect();
                            continue;
                        }

                        if (aoDone.IsCancellationRequested)
                            break;

                        try
                        {
                            PipeRequest loRequest = new PipeRequest();
                            loRequest.context = loContext;
                            // Returns null when the client closes; the pipe is then disconnected, so
                            // the next pass waits for the next client. Empty lines are skipped.
                            loRequest.line = sr.ReadLine();

                            if (loRequest.line == null)
                            {
                                pipeServer.Disconnect();
                                continue;
                            }

                            if (loRequest.line.Length == 0)
                            {
                                continue;
                            }

                            // Invoke blocks until the command has run on the UI thread, so
                            // requests are handled one at a time in arrival order.
                            pcControl.Invoke(new MethodInvoker(loRequest.Process));
                        }
                        catch (System.IO.IOException)
                        {
                            pipeServer.Disconnect();
                        }
                        catch (Exception) { }
                    }
                }
            }
        }
        catch
        {
        }
        finally
        {
            // Cleared here, after a failure too, so IsRunning reports false only after the pipe is
            // really closed; a newer listener's stream is left to that listener.
            if (pipeServer != null)
            {
                if (pipeServer.IsConnected)
                {
                    pipeServer.Disconnect();
                }

                pipeServer.Close();
                pipeServer.Dispose();
                Interlocked.CompareExchange(ref pcNamedPipeServerStream, null, pipeServer);
            }
        }
    }

    /// <summary>
    /// Shared state of one listener: the writer and the owning server
    /// </summary>
    private sealed class PipeContext
    {
        public StreamWriter writer;
        public PipeServer server;
    }

    /// <summary>
    /// One received line together with the listener state
    /// </summary>
    private sealed partial class PipeRequest
    {
        public string line;
        public PipeContext context;

        /// <summary>
        /// Runs one command: toggle, round and reset raise the listeners AppController maps to
        /// start/pause, round and reset; time and state send the handlers' answer back as a line.
        /// Other lines do nothing.
        /// </summary>
        public void Process()
        {
            PipeServer loServer = context.server;
            switch (line.Trim().ToLowerInvariant())
            {
                case "toggle":
                    loServer.pcToggleHandler?.Invoke(loServer, EventArgs.Empty);
                    break;
                case "round":
                    loServer.pcRoundHandler?.Invoke(loServer, EventArgs.Empty);
                    break;
                case "reset":
                    loServer.pcResetHandler?.Invoke(loServer, EventArgs.Empty);
                    break;
                case "time":
                    Answer(loServer.mcTimeProvider);
                    break;
                case "state":
                    Answer(loServer.mcStateProvider);
                    break;
            }
        }

        private void Answer(ResponseProvider aoProvider)
        {
            if (aoProvider == null)
                return;

            context.writer.WriteLine(aoProvider());
            context.writer.Flush();
        }
    }

    public delegate string ResponseProvider();

}
