using System;
using System.Runtime.InteropServices;
using Dorriria.Database.Internal.Types;
using Dorriria.Database.Internal;
using Dorriria.Database.Interop;
using Dorriria.Database;
using Dorriria.Database.Types;
using Dorriria.Support.UI;
using Dorriria.Support.Types;
using Dorriria.Support.Events;
using Dorriria.Support;
using Dorriria.Math;
using Dorriria.Math.Graphics;
using Dorriria.Math.Utility;
using Dorriria.GeometryUtility;
using Dorriria.GeometryUtility.IO;
using Dorriria.IO.Types;
using Dorriria.IO;
using Dorriria.IO.Internal;
using Dorriria.BasicGeometry;
using Dorriria.BasicGeometry.Gcode;
using Dorriria.MachineGroupUI;
using Dorriria.NETHook;
#pragma warning disable 1591

namespace Dorriria.Support.Events
{
    public partial class McUIEvent: IDisposable
    {
        #region Structures
        /// <summary>
        /// Every member sits at offset zero, so this struct is a union: all views share one block
        /// of memory and only the view matching the event actually raised holds meaningful data.
        /// Writing through one view overwrites the bytes seen by every other view.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public unsafe struct MCEvent
        {
            [FieldOffset(0)] public UIEventData eventData;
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
        private UIEventData eventData;
        /// <summary>
        /// Pointer to the native event block; it is handed to the native cleanup call as is, so it
        /// must stay valid until CleanEvent runs.
        /// </summary>
        private unsafe MCEvent* nativeEventData;
        #endregion
        /// <summary>
        /// Asks the native side to clean up the event block behind the stored pointer.
        /// </summary>
        public unsafe void CleanEvent()
        {
            Interop.cleanupEvent(nativeEventData);
        }

        /// <summary>
        /// Releases the event only on an explicit Dispose; a call with false does nothing here.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if(disposing)
            {
                ReleaseEvent();
            }
        }
    
        /// <summary>
        /// Standard dispose pattern: release through the virtual overload, then skip finalization
        /// for this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

#pragma warning restore 1591
