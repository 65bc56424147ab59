/*
 * Drives the crane scene with simulated mouse input and checks three things: how the hook follows
 * a drag, how the rope fits between height 6 and the hook, and how the weight is picked up,
 * carried left and dropped. Until and Mouse advance the shared EngineLoop, so each assertion reads
 * state after whole frames have run. Each Until waits for the next phase of the scene before the
 * checks on it.
 */
using System;
using UnityEngine;
using Xunit;

public class CraneTests
{
    static void Until(Func<bool> done)
    {
        // The 1200-frame cap makes a scene that never reaches the condition fail the assertion
        // below instead of hanging the run.
        for (int frame = 0; frame < 1200 && !done(); frame++) EngineLoop.Step();
        Assert.True(done());
    }

    static void Mouse(Action action)
    {
        // The input is queued first and then one frame runs, so the scene sees it in that frame's
        // update.
        action();
        EngineLoop.Step();
    }

    [Fact]
    public void TheHookFollowsTheDragDropsCarriesTheWeightLeftAndHandsControlBack()
    {
        using (Play play = new Play("Qizhongji"))
        {
            Transform hook = GameObject.Find("hook").transform, rope = GameObject.Find("shengzi").transform, weight = GameObject.Find("zhongwu").transform;
            play.Run(0.1f);
            Mouse(() => Input.MousePress(100));
            // The drag goes far right yet the hook stays at x 0. The drag back to 164 then sets x
            // 2, so the test pins both outcomes.
            Mouse(() => Input.MouseDrag(100 + 32 * 7));
            Assert.Equal(0f, hook.localPosition.x);
            Mouse(() => Input.MouseDrag(164));
            Assert.Equal(2f, hook.localPosition.x);

            Mouse(Input.MouseRelease);
            play.Run(0.5f);
            Assert.InRange(hook.localPosition.y, 2f, 3.9f);
            // The rope spans from height 6 down to the hook, so its centre is the midpoint and its
            // y scale is half the gap. With the hook at 3, the centre is 4.5 and the scale is
            // -1.5.
            Assert.Equal((6 + hook.localPosition.y) / 2, rope.localPosition.y, 3);
            Assert.Equal((hook.localPosition.y - 6) / 2, rope.localScale.y, 3);
            // The weight counts as taken once it is parented to the hook, and it then hangs 1.2
            // below it.
            Until(() => weight.parent == hook);
            Assert.Equal(-1.2f, weight.localPosition.y);
            Until(() => hook.localPosition.y > 3.2f);
            Until(() => weight.parent == null);
            Assert.True(hook.localPosition.x <= -4.5f);
            Assert.True(weight.position.y < -3.2f);
            Until(() => hook.localPosition.y > 3.2f);
            // The 0.2 seconds after the hook tops out let the scene hand control back before the
            // next press.
            play.Run(0.2f);

            // Control is back: with nothing taken the hook goes down to -2, up, and left.
            Mouse(() => Input.MousePress(100));
            Mouse(() => Input.MouseDrag(36));
            Assert.Equal(-2f, hook.localPosition.x);
            Mouse(Input.MouseRelease);
            float top = hook.localPosition.y;
            play.Run(0.5f);
            Assert.InRange(top - hook.localPosition.y, 1.4f, 1.6f);
            Until(() => hook.localPosition.y < 0);
            float lowest = 0;
            Until(() => { lowest = Math.Min(lowest, hook.localPosition.y); return hook.localPosition.y > 3.2f; });
            Assert.InRange(lowest, -2.11f, -1.95f);
            Until(() => hook.localPosition.x <= -4.5f);
            play.Run(0.5f);
            Assert.InRange(hook.localPosition.x, -4.7f, -4.5f);
            Assert.Null(weight.parent);
        }
    }
}
