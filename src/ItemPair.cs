/*
 * Wraps a native pair of two items behind a handle and forwards every construction and property
 * access to native calls. The public constructors create the native pair and own it, so Dispose or
 * the finalizer deletes it once and then zeroes the handle. Each native call is followed by a
 * check for a pending native exception, which is rethrown in .NET.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class ItemPair : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native pair; wrappers built with false leave it alone.
  /// </summary>
  protected bool swigCMemOwn;

  internal ItemPair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ItemPair obj) {
    // A null wrapper maps to a zero handle rather than throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ItemPair() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before deleting, so a repeated Dispose never deletes twice.
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_ItemPair(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ItemPair() : this(zorba_apiPINVOKE.new_ItemPair__SWIG_0(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public ItemPair(Item t, Item u) : this(zorba_apiPINVOKE.new_ItemPair__SWIG_1(Item.getCPtr(t), Item.getCPtr(u)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public ItemPair(ItemPair p) : this(zorba_apiPINVOKE.new_ItemPair__SWIG_2(ItemPair.getCPtr(p)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public Item first {
    set {
      zorba_apiPINVOKE.ItemPair_first_set(swigCPtr, Item.getCPtr(value));
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = zorba_apiPINVOKE.ItemPair_first_get(swigCPtr);
      // The Item is built with ownership false, so disposing it never deletes the native item.
      Item ret = (cPtr == IntPtr.Zero) ? null : new Item(cPtr, false);
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public Item second {
    set {
      zorba_apiPINVOKE.ItemPair_second_set(swigCPtr, Item.getCPtr(value));
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = zorba_apiPINVOKE.ItemPair_second_get(swigCPtr);
      // Same non-owning wrapping as first, and a zero pointer yields null.
      Item ret = (cPtr == IntPtr.Zero) ? null : new Item(cPtr, false);
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
