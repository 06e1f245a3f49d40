/*
 * Wraps a native store; getStore exposes another native pointer as an opaque, non-owning
 * SWIGTYPE_p_void.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The base of the stores that an engine keeps its documents and collections in.
/// </summary>
public class Store : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Store(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Store obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Store() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The handle is zeroed even when not owned, so this wrapper deletes the native store at most
      // once.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_Store(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual SWIGTYPE_p_void getStore() {
    global::System.IntPtr cPtr = zorba_apiPINVOKE.Store_getStore(swigCPtr);
    // A zero pointer becomes null rather than a wrapper with a zero handle; the wrapper never owns
    // the pointer, so dropping it frees nothing.
    SWIGTYPE_p_void ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
