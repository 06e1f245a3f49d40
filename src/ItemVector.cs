/*
 * Wraps a native vector of items that is built up by Add and freed on Dispose or finalization when
 * this wrapper owns it.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A native vector of items.
/// </summary>
public class ItemVector : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ItemVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ItemVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ItemVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_ItemVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The public constructor owns the empty native vector it creates.
  /// </summary>
  public ItemVector() : this(zorba_apiPINVOKE.new_ItemVector(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Add(Item x) {
    // A null item passes a zero handle, since getCPtr maps null to one.
    zorba_apiPINVOKE.ItemVector_Add(swigCPtr, Item.getCPtr(x));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
