/*
 * Wraps a native stream object whose fillStreamCallback and write can be overridden by a C#
 * subclass. After construction, SwigDirectorConnect uses reflection to find which of those two
 * methods the runtime type overrides. It registers a delegate for each with the native object, so
 * native calls reach the managed override. setStream, getStream and getLen pass data straight to
 * and from the native object.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class ZorbaIOStream : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal ZorbaIOStream(IntPtr cPtr, bool cMemoryOwn) {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ZorbaIOStream obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ZorbaIOStream() {
      Dispose();
    }

    public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_ZorbaIOStream(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Connecting runs last because it needs the native pointer already stored and the
  /// pending-exception check already passed.
  /// </summary>
  public ZorbaIOStream() : this(zorba_apiPINVOKE.new_ZorbaIOStream(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  /// <summary>
  /// When a subclass overrides this method, this base body runs only through a base call. It then
  /// uses the explicit entry point, which runs the native base implementation directly instead of
  /// routing back into the override and recursing.
  /// </summary>
  public virtual void fillStreamCallback() {
    if (SwigDerivedClassHasMethod("fillStreamCallback", swigMethodTypes0))
      zorba_apiPINVOKE.ZorbaIOStream_fillStreamCallbackSwigExplicitZorbaIOStream(swigCPtr);
    else
      zorba_apiPINVOKE.ZorbaIOStream_fillStreamCallback(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setStream(string BYTE, uint aLen) {
    zorba_apiPINVOKE.ZorbaIOStream_setStream__SWIG_0(swigCPtr, BYTE, aLen);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the two-argument form, with aBufferLength passed through as an extra native argument.
  /// </summary>
  public void setStream(string aStream, uint aLen, int aBufferLength) {
    zorba_apiPINVOKE.ZorbaIOStream_setStream__SWIG_1(swigCPtr, aStream, aLen, aBufferLength);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getStream() {
    string ret = zorba_apiPINVOKE.ZorbaIOStream_getStream(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int getLen() {
    int ret = zorba_apiPINVOKE.ZorbaIOStream_getLen(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Follows the same override pattern as fillStreamCallback, choosing the explicit entry point
  /// when a subclass declares write(string, uint).
  /// </summary>
  public virtual void write(string BYTE, uint aLen) {
    if (SwigDerivedClassHasMethod("write", swigMethodTypes1))
      zorba_apiPINVOKE.ZorbaIOStream_writeSwigExplicitZorbaIOStream(swigCPtr, BYTE, aLen);
    else
      zorba_apiPINVOKE.ZorbaIOStream_write(swigCPtr, BYTE, aLen);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public delegate void SwigDelegateZorbaIOStream_0();
  public delegate void SwigDelegateZorbaIOStream_1(string BYTE, uint aLen);

  /// <summary>
  /// Keep the delegates handed to native code reachable for as long as this wrapper lives; each
  /// stays null when its method is not overridden.
  /// </summary>
  private SwigDelegateZorbaIOStream_0 swigDelegate0;
  private SwigDelegateZorbaIOStream_1 swigDelegate1;

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("fillStreamCallback", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateZorbaIOStream_0(SwigDirectorfillStreamCallback);
    if (SwigDerivedClassHasMethod("write", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateZorbaIOStream_1(SwigDirectorwrite);
    zorba_apiPINVOKE.ZorbaIOStream_director_connect(swigCPtr, swigDelegate0, swigDelegate1);
  }

  /// <summary>
  /// Looks up the method on the runtime type with exact parameter types and tests where it is
  /// declared. For a plain ZorbaIOStream the declaring type is ZorbaIOStream itself, which is not
  /// its own subclass, so the result is false; for a subclass overriding write it is that subclass,
  /// so true.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(ZorbaIOStream));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Called from native code; the virtual call lands in the subclass override.
  /// </summary>
  private void SwigDirectorfillStreamCallback() {
    fillStreamCallback();
  }

  private void SwigDirectorwrite(string BYTE, uint aLen) {
    write(BYTE, aLen);
  }

  /// <summary>
  /// Parameter type lists that select the exact overload: none for fillStreamCallback, string and
  /// uint for write.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(string), typeof(uint) };
}

}
