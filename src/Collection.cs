/*
 * Wraps a native collection; contents returns a new Iterator over its nodes, which the caller
 * opens, steps with next and then closes.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A collection of nodes.
/// </summary>
public class Collection : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Collection(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Collection obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Collection() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The handle is zeroed after the first call, so a later call, such as the finalizer's, never
      // deletes the native collection a second time.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_Collection(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Iterator contents() {
    // The Iterator owns its native iterator, so disposing it frees that iterator and leaves the
    // collection alone.
    Iterator ret = new Iterator(zorba_apiPINVOKE.Collection_contents(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
