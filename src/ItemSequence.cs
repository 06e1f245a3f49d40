/*
 * Wraps a native item sequence; its items are read by taking an Iterator from getIterator and
 * opening it.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A sequence of items, such as the names a collection manager returns.
/// </summary>
public class ItemSequence : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native sequence or only drops the handle.
  /// </summary>
  internal ItemSequence(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ItemSequence obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ItemSequence() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_ItemSequence(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A sequence of the one given item.
  /// </summary>
  public ItemSequence(Item aItem) : this(zorba_apiPINVOKE.new_ItemSequence(Item.getCPtr(aItem)), true) {
    // An exception pending from creating the native sequence is rethrown before the wrapper is
    // used.
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public Iterator getIterator() {
    // Each call makes a new Iterator that owns its native iterator, so the caller disposes it; the
    // sequence itself stays with this wrapper.
    Iterator ret = new Iterator(zorba_apiPINVOKE.ItemSequence_getIterator(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
