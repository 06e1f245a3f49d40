/*
 * Wraps a native pair of strings whose two fields are read and written through native getters and
 * setters, with the same owned-pointer and Dispose handling as StaticCollectionManager.
 */
using System;
using System.Runtime.InteropServices;

namespace org.bramerel.api {
public class StringPair : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false, the wrapper only borrows the pointer and Dispose leaves the native pair
  /// alone.
  /// </summary>
  internal StringPair(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StringPair obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StringPair() {
    Dispose();
  }

  /**
   * dispose memory allocated with unsafe code
   */
  public virtual void Dispose() {
    // Locked, with the flag cleared before the delete, so the native pair is deleted at most once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_StringPair(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Three constructors: empty, from two strings, and from another pair's native pointer; each new
  /// wrapper owns its result.
  /// </summary>
  public StringPair()
      : this(zorba_apiPINVOKE.new_StringPair__SWIG_0(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public StringPair(string t, string u)
      : this(zorba_apiPINVOKE.new_StringPair__SWIG_1(t, u), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public StringPair(StringPair p)
      : this(zorba_apiPINVOKE.new_StringPair__SWIG_2(StringPair.getCPtr(p)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// No value is cached: each get or set crosses into native code and then checks for a pending
  /// exception.
  /// </summary>
  public string first {
    set {
      zorba_apiPINVOKE.StringPair_first_set(swigCPtr, value);
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = zorba_apiPINVOKE.StringPair_first_get(swigCPtr);
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as first, on the second field.
  /// </summary>
  public string second {
    set {
      zorba_apiPINVOKE.StringPair_second_set(swigCPtr, value);
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = zorba_apiPINVOKE.StringPair_second_get(swigCPtr);
      if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
