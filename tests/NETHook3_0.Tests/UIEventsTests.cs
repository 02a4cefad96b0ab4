/*
 * Tests McUIEvent, which wraps an event block the host allocates: the wrapper copies the block
 * into a UIEventData value, CleanEvent hands the block to the host's cleanup, and Dispose releases
 * it. The mouse test fills fields of each kind in the block and checks that each arrives in the
 * copy. The menu test checks the command fields and that the world point stays at its default.
 */
using System;
using Dorriria.IO.Types;
using Dorriria.Math;
using Dorriria.Support.Events;
using Xunit;

/// <summary>McUIEvent wrapping the host's event blocks.</summary>
[Collection("Host")]
public class UIEventsTests
{
    [Fact]
    public unsafe void MouseEventIsCopiedCleanedAndReleased()
    {
        // newUIEvent allocates a block of the given type, and the test writes its fields through
        // the pointer before wrapping it.
        McUIEvent.MCEvent* block = (McUIEvent.MCEvent*)Module1.newUIEvent((int)UIEventType.PointDown);
        block->mouseEvent.ptWorld.p[0] = 4;
        block->mouseEvent.ptWorld.p[2] = -1;
        block->mouseEvent.cursorX = 120;
        block->mouseEvent.cursorY = 80;
        block->mouseEvent.selPointT[1] = 0.5;
        block->mouseEvent.selEntDbPtr = (IntPtr)77;
        block->mouseEvent.leftBtnDown = 1;
        block->mouseEvent.key = 16;
        block->mouseEvent.psHit.pId = 9;

        McUIEvent ev = new McUIEvent(block);
        // EventData is read once here; the checks after the cleanup show it is a copy that does
        // not follow the block.
        UIEventData data = ev.EventData;
        Assert.Equal(UIEventType.PointDown, data.Type);
        Assert.Equal(new Point3D(4, 0, -1), data.PointWorld);
        Assert.Equal(120, data.CursorPosition.x);
        Assert.Equal(80, data.CursorPosition.y);
        Assert.Equal(0.5, data.SelectPointT[1]);
        Assert.Equal((IntPtr)77, data.SelectedEntDbPointer);
        // Only the left-button flag was set, so the right one reads false.
        Assert.True(data.LeftButtonDown && !data.RightButtonDown);
        Assert.Equal(16, data.Key);
        Assert.Equal(9, data.psHitData.pId);

        // The host's cleanup empties the block but not the copied data.
        int cleaned = Module1.cleaned_events;
        // The host counts each cleanup, so the count rises by one and the block's fields are
        // zeroed.
        ev.CleanEvent();
        Assert.Equal(cleaned + 1, Module1.cleaned_events);
        Assert.Equal(0, block->mouseEvent.cursorX);
        Assert.Equal(120, data.CursorPosition.x);

        ev.Dispose();
        // After Dispose the block is no longer among the host's live events.
        Assert.DoesNotContain((IntPtr)block, Module1.live_events);
    }

    [Fact]
    public unsafe void MenuEventGivesItsCommand()
    {
        McUIEvent.MCEvent* block = (McUIEvent.MCEvent*)Module1.newUIEvent((int)UIEventType.Menu);
        block->menuEvent.commandID = 32771;
        block->menuEvent.wparam = (IntPtr)3;
        // The using block disposes the wrapper and releases its block even if an assertion fails.
        using (McUIEvent ev = new McUIEvent(block))
        {
            Assert.Equal(UIEventType.Menu, ev.EventData.Type);
            Assert.Equal(32771u, ev.EventData.CommandID);
            Assert.Equal((IntPtr)3, ev.EventData.wparam);
            // Nothing set a world point, so the copy holds the default Point3D.
            Assert.Equal(new Point3D(), ev.EventData.PointWorld);
        }
    }
}
