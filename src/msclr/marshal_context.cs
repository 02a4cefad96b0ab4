using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msclr
{
    namespace interop
    {
        /// <summary>
        ///  Base class of the conversion context nodes.
        /// </summary>
        internal class context_node_base
        {
            public context_node_base()
            {
            }
            public static bool _Needs_Context = true;
        }

        /// <summary>
        ///  Holds the lifetime of converted objects. Every object in the clean-up list
        ///  that can be disposed is disposed together with the context.
        /// </summary>
        internal class marshal_context : IDisposable
        {
            /// <summary>
            /// Objects are released in insertion order when the context is disposed.
            /// </summary>
            internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

            /// <summary>
            ///  Creates a new instance of the marshal_context.
            /// </summary>
            public marshal_context()
            {
            }

            private void _clean_up()
            {
                // Entries that do not implement IDisposable are skipped without error.
                foreach (object obj in _clean_up_list)
                {
                    IDisposable disposeable = obj as IDisposable;
                    if (disposeable != null)
                    {
                        disposeable.Dispose();
                    }
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Cleanup happens only on explicit Dispose; this class has no finalizer, so if
                    // Dispose is never called the entries are never cleaned up.
                    _clean_up();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        ///  Owns a native character buffer and releases it when disposed or finalized.
        /// </summary>
        internal class NativeBufferHandle : context_node_base, IDisposable
        {
            private unsafe sbyte* _ptr;

            private void OnDispose()
            {
                ReleaseBuffer();
            }

            private unsafe void ReleaseBuffer()
            {
                // The native array delete must match how the buffer was allocated.
                Module1.delete_array(_ptr);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Both branches end in ReleaseBuffer, so a handle disposed explicitly and one
                    // collected by the finalizer free the buffer the same way.
                    OnDispose();
                }
                else
                {
                    ReleaseBuffer();
                }
            }

            ~NativeBufferHandle()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        ///  Copies a managed string into unmanaged Unicode memory and frees it when disposed or finalized.
        /// </summary>
        internal class UnicodeStringHandle : context_node_base, IDisposable
        {
            private IntPtr _ip;

            public unsafe UnicodeStringHandle(char** _to_object, string _from_object)
            {
                // The pointer written to the caller is valid only until this handle is disposed or
                // finalized.
                _ip = Marshal.StringToHGlobalUni(_from_object);
                *_to_object = (char*)_ip.ToPointer();
            }

            private void OnDispose()
            {
                ReleaseString();
            }

            private void ReleaseString()
            {
                // A zero handle is skipped, so a failed allocation or a string already released is
                // not freed again.
                if (_ip != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_ip);
                    _ip = IntPtr.Zero;
                }
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    OnDispose();
                }
                else
                {
                    ReleaseString();
                }
            }

            ~UnicodeStringHandle()
            {
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
