// Stand-in for the CAD host's user-interface event blocks: the event records that overlay in
// McUIEvent.MCEvent (each starts with the event code), the blocks the host hands out when it
// raises an event (here made on request, as the user's mouse, menus and keys would), the cleanup
// of a block and its release. Not the host itself: see README.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>Header of every host UI event: the event code (the values of UIEventType).</summary>
public struct UIEvent
{
	public int type;
}

/// <summary>Solid pick data of a mouse event.</summary>
public struct UIPsHit
{
	public short type;
	public int pId;
	public int body_pId;
	public p_3d point;
	public double selDist;
	public double selDepth;
	public IntPtr eptr;
}

/// <summary>A mouse button going down or up on a point.</summary>
public unsafe struct UIMouseEvent
{
	public UIEvent hdr;
	public fixed double selPointT[2];
	public IntPtr selEntDbPtr;
	public byte selected_b4;
	public p_2d selPos;
	public short cursorX, cursorY;
	public char selOption;
	public p_3d ptWorld, ptView, ptProjWorld, ptProjView;
	public short key;
	public int state;
	public byte leftBtnDown, rightBtnDown, ctrlball, shftball;
	public short solidPickMask;
	public UIPsHit psHit;
}

/// <summary>The mouse moving.</summary>
public struct UIMouseMoveEvent
{
	public UIEvent hdr;
	public short cursorX, cursorY;
	public p_3d ptWorld, ptView;
	public int state;
}

/// <summary>A menu command.</summary>
public struct UIMenuEvent
{
	public UIEvent hdr;
	public uint commandID;
	public IntPtr wparam, lparam;
}

/// <summary>A popup menu command.</summary>
public struct UIPopupMenuEvent
{
	public UIEvent hdr;
	public uint commandID;
	public IntPtr wparam, lparam;
}

/// <summary>A toolbar command.</summary>
public struct UIToolBarEvent
{
	public UIEvent hdr;
	public uint commandID;
	public IntPtr wparam, lparam;
}

/// <summary>The other host events; the library reads only their code.</summary>
public struct UIContColorEvent { public UIEvent hdr; }
public struct UIPlaneEvent { public UIEvent hdr; }
public struct UIFileEvent { public UIEvent hdr; }
public struct UICustomEvent { public UIEvent hdr; }
public struct UITransParamsEvent { public UIEvent hdr; }
public struct UIPatDependEvent { public UIEvent hdr; }
public struct UILightAdjustEvent { public UIEvent hdr; }
public struct UIDimVariableEvent { public UIEvent hdr; }
public struct UITransVariableEvent { public UIEvent hdr; }
public struct UIXformVariableEvent { public UIEvent hdr; }
public struct UIClickObjectEvent { public UIEvent hdr; }
public struct UIExecCodeEvent { public UIEvent hdr; }
public struct UIMouseStreamEvent { public UIEvent hdr; }
public struct UIAncestryAttributeEvent { public UIEvent hdr; }

internal partial class Module1
{
	/// <summary>The event blocks the host has handed out and not yet had back.</summary>
	internal static HashSet<IntPtr> live_events = new HashSet<IntPtr>();

	/// <summary>How often an event block was cleaned up.</summary>
	internal static int cleaned_events;

	/// <summary>The size of an event block: the largest of the event records that overlay in it.</summary>
	private static unsafe int EventBlockSize
	{
		get { return Math.Max(sizeof(UIMouseEvent), Math.Max(sizeof(UIMouseMoveEvent), Math.Max(sizeof(UIMenuEvent), Math.Max(sizeof(UIPopupMenuEvent), sizeof(UIToolBarEvent))))); }
	}

	/// <summary>Makes a cleared event block with the given code, as the host does when it raises an event.</summary>
	internal static unsafe void* newUIEvent(int type)
	{
		void* ev = (void*)Marshal.AllocHGlobal(EventBlockSize);
		ClearEventBlock(ev, type);
		live_events.Add((IntPtr)ev);
		return ev;
	}

	/// <summary>Clears what the event carries, keeping its code.</summary>
	internal static unsafe void cleanupEvent(void* ev)
	{
		ClearEventBlock(ev, ((UIEvent*)ev)->type);
		cleaned_events++;
	}

	private static unsafe void ClearEventBlock(void* ev, int type)
	{
		byte* b = (byte*)ev;
		for (int i = 0; i < EventBlockSize; i++)
			b[i] = 0;
		((UIEvent*)ev)->type = type;
	}

	/// <summary>Takes an event block back and frees it.</summary>
	internal static unsafe void releaseEvent(void* ev)
	{
		if (live_events.Remove((IntPtr)ev))
			Marshal.FreeHGlobal((IntPtr)ev);
	}
}
