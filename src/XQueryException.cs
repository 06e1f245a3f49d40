/*
 * Exposes the query-location details of a native exception through a wrapper that extends
 * ZorbaException. It keeps its own pointer to the derived native object while the base class holds
 * the upcast pointer, and its Dispose releases the derived object before calling the base Dispose.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class XQueryException : ZorbaException {
  private HandleRef swigCPtr;

  /// <summary>
  /// Both wrappers share one ownership flag, the inherited swigCMemOwn, which the base constructor
  /// sets.
  /// </summary>
  internal XQueryException(IntPtr cPtr, bool cMemoryOwn) : base(zorba_apiPINVOKE.XQueryException_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(XQueryException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~XQueryException() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing the inherited flag first means base.Dispose only zeroes its own handle and
          // does not delete the object a second time.
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_XQueryException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual uint getColumnBegin() {
    uint ret = zorba_apiPINVOKE.XQueryException_getColumnBegin(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint getLineBegin() {
    uint ret = zorba_apiPINVOKE.XQueryException_getLineBegin(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string getQueryURI() {
    string ret = zorba_apiPINVOKE.XQueryException_getQueryURI(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
