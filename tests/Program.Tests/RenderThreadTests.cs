using System.Threading.Tasks;
using Xunit;

namespace Program.Tests
{
    public class RenderThreadTests
    {
        [Fact]
        public void WorkersAnswerRequestsAndHoldUntilReleased()
        {
            var t1 = ThreadOpenGL.CreateNew();
            var t2 = ThreadOpenGL.CreateNew();
            t1.UiPanel = new PcvPanel();
            t2.UiPanel = new PcvPanel();
            var refDraw = new AfterDraw[][] { new AfterDraw[10], new AfterDraw[10] };

            // Each step waits on both workers; a worker that does not answer hangs the step.
            var run = Task.Run(() =>
            {
                ThreadOpenGL.init(t1, t2, refDraw);
                ThreadOpenGL.waitIdleAll();
                ThreadOpenGL.waitIdleAndHalt();
                Assert.False(t1.tryFireRequest(ThreadOpenGLMessage.REQ_REDRAW));
                ThreadOpenGL.releaseHalt();
                Assert.True(t1.synchContinue && t2.synchContinue);
                ThreadOpenGL.waitIdleAll();
                Assert.True(t1.tryFireRequest(ThreadOpenGLMessage.REQ_REDRAW));
                return t1.waitIdle();
            });
            // A blocking wait: the panels installed WinForms' context, which has no message loop
            // here to resume an await on.
#pragma warning disable xUnit1031
            Assert.True(run.Wait(10000), "a render thread did not answer");
            Assert.Equal(0, run.Result);
#pragma warning restore xUnit1031
        }
    }
}
