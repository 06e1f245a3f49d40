/*
 * Wraps a native in-memory store behind a managed handle and forwards each operation through
 * zorba_apiPINVOKE. After every native call it checks SWIGPendingException and rethrows any
 * pending native error as a managed exception. The constructors and getInstance own the pointer
 * they wrap. opEquals and getStore wrap pointers without owning them, so disposing those wrappers
 * leaves the native object alone.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class InMemoryStore : Store {
  /// <summary>
  /// Pointer to the derived native object; the base class is given a separately upcast pointer, so
  /// the two values may differ.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the upcast pointer, while this class keeps the original for its own native
  /// calls.
  /// </summary>
  internal InMemoryStore(global::System.IntPtr cPtr, bool cMemoryOwn) : base(zorba_apiPINVOKE.InMemoryStore_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(InMemoryStore obj) {
    // A null wrapper becomes a zero handle, so the native side receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~InMemoryStore() {
    Dispose();
  }

   public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The shared ownership flag is cleared before the delete, so it no longer reports
          // ownership when base.Dispose runs below.
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_InMemoryStore(swigCPtr);
        }
        // A zeroed handle makes a repeat Dispose skip this block, though base.Dispose is still
        // called each time.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
  public InMemoryStore() : this(zorba_apiPINVOKE.new_InMemoryStore__SWIG_0(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
  public InMemoryStore(InMemoryStore aStore) : this(zorba_apiPINVOKE.new_InMemoryStore__SWIG_1(InMemoryStore.getCPtr(aStore)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
  public InMemoryStore(SWIGTYPE_p_void aStore) : this(zorba_apiPINVOKE.new_InMemoryStore__SWIG_2(SWIGTYPE_p_void.getCPtr(aStore)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
  public InMemoryStore opEquals(InMemoryStore aStore) {
    // Wrapped with ownership false, so disposing the returned object never deletes the native
    // store.
    InMemoryStore ret = new InMemoryStore(zorba_apiPINVOKE.InMemoryStore_opEquals(swigCPtr, InMemoryStore.getCPtr(aStore)), false);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public static InMemoryStore getInstance() {
    InMemoryStore ret = new InMemoryStore(zorba_apiPINVOKE.InMemoryStore_getInstance(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public static void shutdown(InMemoryStore arg0) {
    zorba_apiPINVOKE.InMemoryStore_shutdown(InMemoryStore.getCPtr(arg0));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
  public override SWIGTYPE_p_void getStore() {
    global::System.IntPtr cPtr = zorba_apiPINVOKE.InMemoryStore_getStore(swigCPtr);
    // A zero pointer yields null instead of a wrapper around nothing.
    SWIGTYPE_p_void ret = (cPtr == global::System.IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
