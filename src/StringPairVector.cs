/*
 * Wraps a native vector of string pairs that can be filled with Add, counted and indexed; the
 * tests read namespace bindings this way, looping i from 0 to Count - 1 and reading each pair's
 * first.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native vector of string pairs.
/// </summary>
public class StringPairVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal StringPairVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringPairVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringPairVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_StringPairVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public StringPairVector() : this(zorba_apiPINVOKE.new_StringPairVector(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Add(StringPair x) {
    // The pair is passed by its native handle; a null pair passes a zero handle.
    zorba_apiPINVOKE.StringPairVector_Add(swigCPtr, StringPair.getCPtr(x));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Count asks the native side on every read, so it includes pairs added since the last read.
  /// </summary>
  public int Count {
    get {
      int ret = zorba_apiPINVOKE.StringPairVector_size(swigCPtr);
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// A copy of the pair at the index; the returned wrapper owns it.
  /// </summary>
  public StringPair this[int index] {
    get {
      // Each read makes a new owning wrapper, so reading the same index twice gives two separate
      // copies, each to be disposed.
      StringPair ret = new StringPair(zorba_apiPINVOKE.StringPairVector_getitem(swigCPtr, index), true);
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}

}
