/*
 * Wraps a native exception object so its description, error code and source file position can be
 * read from C#. Deletion is guarded by swigCMemOwn and a lock, and XQueryException extends it,
 * clearing this flag in its own Dispose before this class's Dispose runs.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class ZorbaException : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected so a derived wrapper can clear it after deleting the native object itself.
  /// </summary>
  protected bool swigCMemOwn;

  internal ZorbaException(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ZorbaException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ZorbaException() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_ZorbaException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual string getDescription() {
    string ret = zorba_apiPINVOKE.ZorbaException_getDescription(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned Error wrapper defines no cleanup, so it frees nothing; it can be passed to the
  /// static getErrorCodeAsString.
  /// </summary>
  public virtual SWIGTYPE_p_zorba__Error getErrorCode() {
    SWIGTYPE_p_zorba__Error ret = new SWIGTYPE_p_zorba__Error(zorba_apiPINVOKE.ZorbaException_getErrorCode(swigCPtr), false);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint getFileLineNumber() {
    uint ret = zorba_apiPINVOKE.ZorbaException_getFileLineNumber(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string getFileName() {
    string ret = zorba_apiPINVOKE.ZorbaException_getFileName(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static: needs no exception instance, only the error handle, and a null argument is passed on
  /// as a zero handle.
  /// </summary>
  public static string getErrorCodeAsString(SWIGTYPE_p_zorba__Error aErrorCode) {
    string ret = zorba_apiPINVOKE.ZorbaException_getErrorCodeAsString(SWIGTYPE_p_zorba__Error.getCPtr(aErrorCode));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
