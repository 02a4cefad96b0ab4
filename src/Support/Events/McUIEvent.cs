/*
 * Wraps one host UI event and turns its native memory block into a managed UIEventData object. The
 * constructor reads the event type from the shared header of the MCEvent union, then copies only
 * the fields that belong to that type. Mouse, mouse-move and command events are copied; every
 * other type gets only Type set. The native pointer is kept so that CleanEvent and ReleaseEvent
 * can hand the same block back to the host. Dispose releases that block once and then clears the
 * pointer.
 */
using System;
using System.Runtime.InteropServices;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support.UI;
using Dorriria.Support.Types;
using Dorriria.Support.Events;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.IO.Types;
using Dorriria.IO;
using Dorriria.BasicGeometry;
using Dorriria.NETHook;
#pragma warning disable 1591

namespace Dorriria.Support.Events
{
    public partial class McUIEvent: IDisposable
    {
        #region Structures
        /// <summary>
        /// Every member sits at offset 0, so all of them read the same bytes. Only the member that
        /// matches eventData.type holds valid data, which is why the constructor reads the type
        /// before it picks a member.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public unsafe struct MCEvent
        {
            /// <summary>
            /// This is the common header: its type field is read first to choose which overlaid
            /// view to use.
            /// </summary>
            [FieldOffset(0)] public UIEvent eventData;
            [FieldOffset(0)] public UIMouseEvent mouseEvent;
            [FieldOffset(0)] public UIContColorEvent contColorEvent;
            [FieldOffset(0)] public UIPlaneEvent planeEvent;
            [FieldOffset(0)] public UIFileEvent fileEvent;
            [FieldOffset(0)] public UICustomEvent customEvent;
            [FieldOffset(0)] public UITransParamsEvent transParamsEvent;
            [FieldOffset(0)] public UIPatDependEvent patDependEvent;
            [FieldOffset(0)] public UILightAdjustEvent lightAdjustEvent;
            [FieldOffset(0)] public UIDimVariableEvent dimVariableEvent;
            [FieldOffset(0)] public UITransVariableEvent transVariableEvent;
            [FieldOffset(0)] public UIXformVariableEvent xformVariableEvent;
            [FieldOffset(0)] public UIClickObjectEvent clickObjectEvent;
            [FieldOffset(0)] public UIExecCodeEvent execCodeEvent;
            [FieldOffset(0)] public UIMouseMoveEvent mouseMoveEvent;
            [FieldOffset(0)] public UIMenuEvent menuEvent;
            [FieldOffset(0)] public UIMouseStreamEvent mouseStreamEvent;
            [FieldOffset(0)] public UIPopupMenuEvent popupMenuEvent;
            [FieldOffset(0)] public UIToolBarEvent toolBarEvent;
            [FieldOffset(0)] public UIAncestryAttributeEvent ancestryAttributeEvent;
        };
        #endregion

        #region Variables
        /// <summary>
        /// This is built once in the constructor and returned as is by EventData, so callers all
        /// share this one object.
        /// </summary>
        private UIEventData eventData;
        /// <summary>
        /// This is the host's block and is not owned by managed memory. It stays set until
        /// ReleaseEvent returns it, and it is null afterwards.
        /// </summary>
        private unsafe MCEvent* nativeEventData;
        #endregion

        /// <summary>
        /// Wraps the native event block the host raised and copies its data into EventData.
        /// </summary>
        /// <param name="nativeEvent">The host's event block.</param>
        public unsafe McUIEvent(MCEvent* nativeEvent)
        {
            nativeEventData = nativeEvent;
            eventData = new UIEventData();
            // The native integer is cast straight to the enum. A value with no matching name still
            // passes through and just skips every case below.
            eventData.Type = (UIEventType)nativeEvent->eventData.type;
            // Types with no case here keep the default values of a fresh UIEventData, apart from
            // Type.
            switch (eventData.Type)
            {
                // Both point events use the same mouse layout, so they share one copy block.
                case UIEventType.PointDown:
                case UIEventType.PointUp:
                    UIMouseEvent* mouse = &nativeEvent->mouseEvent;
                    eventData.SelectPointT[0] = mouse->selPointT[0];
                    eventData.SelectPointT[1] = mouse->selPointT[1];
                    eventData.SelectedEntDbPointer = mouse->selEntDbPtr;
                    // Native flag bytes become booleans: any nonzero value is true.
                    eventData.Selected_b4 = mouse->selected_b4 != 0;
                    eventData.SelectedPointPosition = new Point2D(&mouse->selPos);
                    eventData.CursorPosition = new sPoint(mouse->cursorX, mouse->cursorY);
                    eventData.SelectionOption = mouse->selOption;
                    eventData.PointWorld = new Point3D(&mouse->ptWorld);
                    eventData.PointView = new Point3D(&mouse->ptView);
                    eventData.PointProjectedWorld = new Point3D(&mouse->ptProjWorld);
                    eventData.PointProjectedView = new Point3D(&mouse->ptProjView);
                    eventData.Key = mouse->key;
                    eventData.State = mouse->state;
                    eventData.LeftButtonDown = mouse->leftBtnDown != 0;
                    eventData.RightButtonDown = mouse->rightBtnDown != 0;
                    eventData.CtrlKeyDown = mouse->ctrlball != 0;
                    eventData.ShiftKeyDown = mouse->shftball != 0;
                    eventData.SolidPickMask = mouse->solidPickMask;
                    // The native hit record is copied field by field into a managed psHitData, so
                    // the result does not point back into the native block.
                    eventData.psHitData = new psHitData(mouse->psHit.type, mouse->psHit.pId, mouse->psHit.body_pId, new Point3D(&mouse->psHit.point), mouse->psHit.selDist, mouse->psHit.selDepth, mouse->psHit.eptr);
                    break;

                // A move event carries only cursor, world and view points and state. Selection,
                // key and button fields stay at their defaults.
                case UIEventType.MouseMove:
                    UIMouseMoveEvent* move = &nativeEvent->mouseMoveEvent;
                    eventData.CursorPosition = new sPoint(move->cursorX, move->cursorY);
                    eventData.PointWorld = new Point3D(&move->ptWorld);
                    eventData.PointView = new Point3D(&move->ptView);
                    eventData.State = move->state;
                    break;

                // The three command events have the same command ID, wparam and lparam fields, so
                // they all go through SetCommand.
                case UIEventType.Menu:
                    SetCommand(nativeEvent->menuEvent.commandID, nativeEvent->menuEvent.wparam, nativeEvent->menuEvent.lparam);
                    break;

                case UIEventType.PopupMenu:
                    SetCommand(nativeEvent->popupMenuEvent.commandID, nativeEvent->popupMenuEvent.wparam, nativeEvent->popupMenuEvent.lparam);
                    break;

                case UIEventType.ToolBar:
                    SetCommand(nativeEvent->toolBarEvent.commandID, nativeEvent->toolBarEvent.wparam, nativeEvent->toolBarEvent.lparam);
                    break;
            }
        }

        /// <summary>
        /// The event's data, copied from the native event block.
        /// </summary>
        public UIEventData EventData
        {
            get { return eventData; }
        }

        /// <summary>
        /// Stores the command ID and the two message parameters on EventData, as passed in.
        /// </summary>
        private void SetCommand(uint commandID, IntPtr wparam, IntPtr lparam)
        {
            eventData.CommandID = commandID;
            eventData.wparam = wparam;
            eventData.lparam = lparam;
        }
        /// <summary>
        /// This passes the block to the host's cleanup call but leaves the pointer set. The event
        /// can therefore still be released by Dispose later.
        /// </summary>
        public unsafe void CleanEvent()
        {
            Module1.cleanupEvent(nativeEventData);
        }

        /// <summary>
        /// The native block is returned only when disposing is true. A false argument does nothing
        /// here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
            {
                ReleaseEvent();
            }
        }
    
        /// <summary>
        /// This releases the native block and then tells the garbage collector to skip finalization
        /// for this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Hands the native event block back to the host, which frees it; a second call does nothing.
        /// </summary>
        private unsafe void ReleaseEvent()
        {
            if (nativeEventData != null)
            {
                Module1.releaseEvent(nativeEventData);
                nativeEventData = null;
            }
        }
    }
}

#pragma warning restore 1591
