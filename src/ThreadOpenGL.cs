/*
 * Runs drawing requests for a PcvPanel on a background thread, fed through a request slot that
 * holds one entry. A caller posts a request and its parameters under the instance mutex. The
 * worker loop takes it with getRequest, marks itself busy, passes it to the panel's draw method,
 * and clears busy with the result in endAction, which waitIdle returns. The static methods drive
 * the pair t1 and t2 set by init, post the same request to both and, for some requests, wait until
 * both finish. waitIdleAndHalt and releaseHalt park both workers and release them again.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using static Module1;

public class ThreadOpenGL : System.IDisposable
{
    /// <summary>
    /// Pending request, or NULL when the slot is empty; the methods here read and write it under
    /// mutex.
    /// </summary>
    public ThreadOpenGLMessage request;
    /// <summary>
    /// Set by the worker while it is parked on REQ_SYNCH_HALT, and polled by waitIdleAndHalt.
    /// </summary>
    public bool synchHalt;
    /// <summary>
    /// Set by the worker on REQ_SYNCH_CONTINUE, and polled by releaseHalt.
    /// </summary>
    public bool synchContinue;

    /// <summary>
    /// The pair driven by the static methods; set by init, which must run before any of them.
    /// </summary>
    private static ThreadOpenGL t1, t2;

    /// <summary>
    /// Parameters posted with the current request and passed to draw along with it.
    /// </summary>
    private ThreadOpenGLParams actionParams;

    private System.Windows.Forms.Form mainForm;
    private PcvPanel pcvPanel;
    /// <summary>
    /// Guards request, busy, actionResult and both halt flags. Wherever both workers' mutexes are
    /// taken, t1's is taken before t2's.
    /// </summary>
    private readonly System.Threading.Mutex mutex;
    /// <summary>
    /// True from the moment getRequest takes a request until endAction; during a halt it stays
    /// true.
    /// </summary>
    private bool busy;
    /// <summary>
    /// Result of the last finished request: 0 when the request is taken, then the draw result, or
    /// -1 when draw threw.
    /// </summary>
    private int actionResult;

    public PcvPanel UiPanel { get { return pcvPanel; } set { pcvPanel = value; } }
    public System.Windows.Forms.Form Parent { get { return mainForm; } set { mainForm = value; } }
    public int PointReduction { get; set; }
    public bool D3Dif { get; set; }

    /// <summary>
    /// Private, so instances come only from CreateNew, which also starts their worker.
    /// </summary>
    private ThreadOpenGL()
    {
        mutex = new System.Threading.Mutex();
    }

    /// <summary>
    /// Makes a render thread and starts its worker, which runs in the background until the
    /// process ends.
    /// </summary>
    public static ThreadOpenGL CreateNew()
    {
        var thread = new ThreadOpenGL();
        var worker = new System.Threading.Thread(thread.run);
        worker.Name = "OpenGL";
        worker.IsBackground = true;
        worker.Start();
        return thread;
    }

    //----------------------------------------------------------------
    private void run()
    {
        // Loops forever, and each pass handles one value taken by getRequest.
        while (true)
        {
            ThreadOpenGLMessage request1 = getRequest();
            switch (request1)
            {
                case ThreadOpenGLMessage.NULL:
                    // Nothing is pending, so the worker yields briefly and polls again.
                    Sleep(1);
                    break;
                case ThreadOpenGLMessage.REQ_SYNCH_HALT:
                    // The request stays pending and busy stays set until releaseHalt posts
                    // REQ_SYNCH_CONTINUE.
                    mutex.WaitOne();
                    // Because the slot still holds the halt request, every pass comes back here
                    // and sets the flag again, so the worker spins until the slot changes.
                    synchHalt = true;
                    mutex.ReleaseMutex();
                    Sleep(0);
                    break;
                case ThreadOpenGLMessage.REQ_SYNCH_CONTINUE:
                    // Raises the flag first, then clears busy, which ends the halt that began with
                    // REQ_SYNCH_HALT.
                    mutex.WaitOne();
                    synchContinue = true;
                    mutex.ReleaseMutex();
                    endAction(0);
                    break;
                default:
                    int result = -1;
                    try
                    {
                        // Every other request, including REQ_INIT_LAYER and REQ_REDRAW, goes to
                        // the panel with the stored parameters. The panel must be set through
                        // UiPanel first; otherwise the exception is caught below.
                        result = pcvPanel.draw(request1, actionParams);
                    }
                    catch (System.Exception x)
                    {
                        // The worker outlives a failed request; the caller sees -1 from waitIdle.
                        Gui.Console.WriteLine("OpenGL " + request1 + ": " + x.Message);
                    }
                    endAction(result);
                    break;
            }
        }
    }

    public static void init(ThreadOpenGL thread1, ThreadOpenGL thread2, AfterDraw[][] refDraw)
    {
        // Stores the pair and sets up both layers in turn. For each layer, REQ_INIT_LAYER waits
        // until both workers are done, while REQ_REDRAW returns once posted. refDraw needs at
        // least two entries.
        t1 = thread1; t2 = thread2;

        var params1 = new ThreadOpenGLParams();
        params1.extraDraw = refDraw[0];
        params1.showFill = false;
        params1.layerId = 0;
        ThreadOpenGL.fireRequests(ThreadOpenGLMessage.REQ_INIT_LAYER, params1);
        ThreadOpenGL.fireRequests(ThreadOpenGLMessage.REQ_REDRAW, params1);

        // Layer 1 gets its own params: the workers may still be redrawing layer 0 with params1.
        params1 = new ThreadOpenGLParams();
        params1.extraDraw = refDraw[1];
        params1.showFill = false;
        params1.layerId = 1;
        ThreadOpenGL.fireRequests(ThreadOpenGLMessage.REQ_INIT_LAYER, params1);
        ThreadOpenGL.fireRequests(ThreadOpenGLMessage.REQ_REDRAW, params1);
    }

    //----------------------------------------------------------------
    public static void fireRequests(ThreadOpenGLMessage request, ThreadOpenGLParams params1, ThreadOpenGLParams params2)
    {
        // Each worker gets its own parameters: t1 gets params1 and t2 gets params2.
        t1.waitIdle(); t2.waitIdle();
        t1.fireRequest(request, params1); t2.fireRequest(request, params2);
        // The five requests listed here also wait until both workers have finished; any other
        // request returns once posted and may still be running.
        switch (request)
        {
            case ThreadOpenGLMessage.REQ_CLASSIFICATION_COLORS:
            case ThreadOpenGLMessage.REQ_HEIGHT_SCALE:
            case ThreadOpenGLMessage.REQ_PCV_REDEFINE_FROM_PTC:
            case ThreadOpenGLMessage.REQ_REGENERATE:
            case ThreadOpenGLMessage.REQ_INIT_LAYER:
                t1.waitIdle(); t2.waitIdle(); break;
        }
    }

    //----------------------------------------------------------------
    public static void fireRequests(ThreadOpenGLMessage request, ThreadOpenGLParams @params)
    {
        // Same as the two-parameter form, but one parameter object is shared by both workers.
        t1.waitIdle(); t2.waitIdle();
        t1.fireRequest(request, @params); t2.fireRequest(request, @params);
        switch (request)
        {
            case ThreadOpenGLMessage.REQ_CLASSIFICATION_COLORS:
            case ThreadOpenGLMessage.REQ_HEIGHT_SCALE:
            case ThreadOpenGLMessage.REQ_PCV_REDEFINE_FROM_PTC:
            case ThreadOpenGLMessage.REQ_REGENERATE:
            case ThreadOpenGLMessage.REQ_INIT_LAYER:
                t1.waitIdle(); t2.waitIdle(); break;
        }
    }

    //----------------------------------------------------------------
    public static void fireRequests(ThreadOpenGLMessage request)
    {
        // Posts without parameters, so each worker keeps the actionParams of its previous request.
        // Both slots are written in the same locked step, and only when neither worker is busy or
        // has a request pending; otherwise the loop yields and checks again.
        var anyBusy = true;
        var anyPending = false;

        while (anyBusy || anyPending)
        {
            t1.mutex.WaitOne();
            t2.mutex.WaitOne();

            anyBusy = t1.busy || t2.busy;
            anyPending = t1.request != ThreadOpenGLMessage.NULL || t2.request != ThreadOpenGLMessage.NULL;
            if (!anyBusy && !anyPending)
            {
                t1.request = request;
                t2.request = request;
            }

            t1.mutex.ReleaseMutex();
            t2.mutex.ReleaseMutex();

            if (anyBusy || anyPending)
                Sleep(0);
        }

        // The same five requests wait for completion here as in the other overloads.
        switch (request)
        {
            case ThreadOpenGLMessage.REQ_CLASSIFICATION_COLORS:
            case ThreadOpenGLMessage.REQ_HEIGHT_SCALE:
            case ThreadOpenGLMessage.REQ_PCV_REDEFINE_FROM_PTC:
            case ThreadOpenGLMessage.REQ_REGENERATE:
            case ThreadOpenGLMessage.REQ_INIT_LAYER:
                t1.waitIdle(); t2.waitIdle();
                break;
        }
    }

    //----------------------------------------------------------------
    public static void waitIdleAll()
    {
        // Returns once both workers are idle with empty slots, checked together under both
        // mutexes.
        var anyBusy = true;
        var anyPending = false;

        while (anyBusy || anyPending)
        {
            t1.mutex.WaitOne();
            t2.mutex.WaitOne();

            anyBusy = t1.busy || t2.busy;
            anyPending = t1.request != ThreadOpenGLMessage.NULL || t2.request != ThreadOpenGLMessage.NULL;

            t1.mutex.ReleaseMutex();
            t2.mutex.ReleaseMutex();

            if (anyBusy || anyPending)
                Sleep(0);
        }
    }

    //----------------------------------------------------------------
    public static void waitIdleAndHalt()
    {
        // Clears the flags first, so a value left from an earlier halt cannot end the wait below
        // at once.
        t1.mutex.WaitOne();
        t2.mutex.WaitOne();
        t1.synchHalt = false;
        t2.synchHalt = false;
        t1.mutex.ReleaseMutex();
        t2.mutex.ReleaseMutex();

        // Posted once both workers are idle. The workers then stay busy with the request still in
        // the slot, so fireRequest, fireRequests, waitIdle and waitIdleAll block until
        // releaseHalt.
        fireRequests(ThreadOpenGLMessage.REQ_SYNCH_HALT);

        var halted1 = false;
        var halted2 = false;
        // Returns only when both workers have reached the halt case and set synchHalt.
        while (!halted1 || !halted2)
        {
            if (!halted1)
            {
                t1.mutex.WaitOne();
                halted1 = t1.synchHalt;
                t1.mutex.ReleaseMutex();
            }

            if (!halted2)
            {
                t2.mutex.WaitOne();
                halted2 = t2.synchHalt;
                t2.mutex.ReleaseMutex();
            }
        }
    }

    //----------------------------------------------------------------
    public static void releaseHalt()
    {
        // Writes the slot directly instead of going through fireRequest, whose idle wait would not
        // end while the workers are halted.
        t1.mutex.WaitOne();
        t2.mutex.WaitOne();
        t1.synchContinue = false;
        t2.synchContinue = false;
        t1.request = ThreadOpenGLMessage.REQ_SYNCH_CONTINUE;
        t2.request = ThreadOpenGLMessage.REQ_SYNCH_CONTINUE;
        t1.mutex.ReleaseMutex();
        t2.mutex.ReleaseMutex();

        var done1 = false;
        var done2 = false;
        // Waits until both workers have set synchContinue; each clears busy right after.
        while (!done1 || !done2)
        {
            if (!done1)
            {
                t1.mutex.WaitOne();
                done1 = t1.synchContinue;
                t1.mutex.ReleaseMutex();
            }

            if (!done2)
            {
                t2.mutex.WaitOne();
                done2 = t2.synchContinue;
                t2.mutex.ReleaseMutex();
            }
        }
    }

    //----------------------------------------------------------------
    public void fireRequest(ThreadOpenGLMessage request, ThreadOpenGLParams @params)
    {
        while (true)
        {
            // waitIdle alone is not enough, because another caller can post between it and taking
            // the mutex. The state is checked again under the lock, and the loop exits still
            // holding it.
            waitIdle();
            mutex.WaitOne();
            if (!busy && this.request == ThreadOpenGLMessage.NULL)
                break;
            mutex.ReleaseMutex();
        }

        // Request and parameters are written in the same locked step, so getRequest never takes
        // one without the other.
        this.request = request;
        this.actionParams = @params;
        mutex.ReleaseMutex();
    }

    //----------------------------------------------------------------
    public void fireRequest(ThreadOpenGLMessage request)
    {
        // Posts with null parameters.
        fireRequest(request, null);
    }

    //----------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.U1)]
    public bool tryFireRequest(ThreadOpenGLMessage request)
    {
        // Does not block: posts with null parameters only when the worker is idle and the slot is
        // empty, and returns whether it did.
        bool b = false;
        mutex.WaitOne();
        if (!busy && this.request == ThreadOpenGLMessage.NULL)
        {
            this.request = request;
            this.actionParams = null;
            b = true;
        }
        mutex.ReleaseMutex();

        System.GC.KeepAlive(this);
        return b;
    }

    //----------------------------------------------------------------
    public ThreadOpenGLMessage getRequest()
    {
        ThreadOpenGLMessage request1;

        mutex.WaitOne();
        // Takes the slot's value and empties it, except for REQ_SYNCH_HALT, which stays so the
        // worker keeps returning to the halt case.
        request1 = this.request;
        if (request1 != ThreadOpenGLMessage.REQ_SYNCH_HALT)
            this.request = ThreadOpenGLMessage.NULL;

        // A real request marks the worker busy and resets the result to 0 in the same locked step,
        // so waitIdle never sees an empty slot with busy still false.
        if (request1 != ThreadOpenGLMessage.NULL)
        {
            busy = true;
            this.actionResult = 0;
        }
        mutex.ReleaseMutex();

        System.GC.KeepAlive(this);
        return request1;
    }

    //----------------------------------------------------------------
    public int waitIdle()
    {
        // Polls until the worker is not busy and nothing is pending, then returns the result of
        // the last finished request, such as -1 if draw threw.
        var isBusy = true;
        var pending = false;
        int result = 0;

        while (isBusy || pending)
        {
            mutex.WaitOne();
            isBusy = busy;
            pending = this.request != ThreadOpenGLMessage.NULL;
            result = actionResult;
            mutex.ReleaseMutex();

            if (isBusy || pending)
                Sleep(0);
        }

        System.GC.KeepAlive(this);
        return result;
    }

    //----------------------------------------------------------------
    private void endAction(int result)
    {
        // Clears busy and stores the result together, so waitIdle reads the result that belongs to
        // the finished request.
        mutex.WaitOne();
        busy = false;
        this.actionResult = result;
        mutex.ReleaseMutex();

        System.GC.KeepAlive(this);
    }

    //----------------------------------------------------------------
    public void DoNothing()
    {
    }

    //----------------------------------------------------------------
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Only an explicit Dispose releases the mutex.
        if (disposing)
            mutex.Dispose();
    }

    //----------------------------------------------------------------
    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
        System.GC.KeepAlive(this);
    }
}

/// <summary>
/// The requests a render thread takes. NULL means none is pending; swapBuffers shows a pane's frame again.
/// </summary>
public enum ThreadOpenGLMessage
{
    /// <summary>
    /// Zero, the default value, means the slot is empty.
    /// </summary>
    NULL = 0,
    /// <summary>
    /// These first four, with REQ_INIT_LAYER, are the requests after which the static fireRequests
    /// overloads wait for completion.
    /// </summary>
    REQ_CLASSIFICATION_COLORS = 1,
    REQ_HEIGHT_SCALE = 2,
    REQ_PCV_REDEFINE_FROM_PTC = 3,
    REQ_REGENERATE = 4,
    /// <summary>
    /// The only request that getRequest leaves in the slot.
    /// </summary>
    REQ_SYNCH_HALT = 5,
    REQ_SYNCH_CONTINUE = 6,
    RequestRecompose = 7,
    clearRectDrawExtraBuffers = 8,
    drawPlayBack = 9,
    REQ_INIT_LAYER = 11,
    REQ_REDRAW = 13,
    swapBuffers = 14,
    drawExtra = 15
}

/// <summary>What a request draws: the extra drawings of a layer and the shape being digitized.</summary>
public class ThreadOpenGLParams
{
    public AfterDraw[] extraDraw;
    public AfterDraw ad;
    public System.Drawing.Bitmap playBackL;
    public System.Drawing.Bitmap playBackR;
    public bool showFill;
    /// <summary>
    /// init uses layers 0 and 1.
    /// </summary>
    public int layerId;
}
