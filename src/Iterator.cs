namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Iterates over a sequence of items: open it, call next until it returns false, then close it.
/// </summary>
public class Iterator : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal Iterator(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Iterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Iterator() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_Iterator(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public Iterator() : this(zorba_apiPINVOKE.new_Iterator(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void open() {
    zorba_apiPINVOKE.Iterator_open(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fills the caller's item with the next one in the sequence; false at its end.
  /// </summary>
  public bool next(Item aItem) {
    bool ret = zorba_apiPINVOKE.Iterator_next(swigCPtr, Item.getCPtr(aItem));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void close() {
    zorba_apiPINVOKE.Iterator_close(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
