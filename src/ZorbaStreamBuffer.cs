/*
 * Wraps a native stream buffer built over a ZorbaIOStream. underflow, uflow, pbackfail and
 * showmanyc call the native object directly, while xsputn and both overflow overloads follow the
 * override pattern. Construction registers delegates for whichever of those a subclass overrides,
 * and the base versions pick the explicit native entry point when overridden. Stream sizes cross
 * the boundary as SWIGTYPE_p_std__streamsize wrappers around native pointers rather than as
 * numbers.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class ZorbaStreamBuffer : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal ZorbaStreamBuffer(IntPtr cPtr, bool cMemoryOwn) {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ZorbaStreamBuffer obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ZorbaStreamBuffer() {
      Dispose();
    }

    public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_ZorbaStreamBuffer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The stream wrapper's pointer goes to the native constructor, and a null stream passes a zero
  /// pointer; delegates are connected only after the exception check.
  /// </summary>
  public ZorbaStreamBuffer(ZorbaIOStream aStreamWrapper) : this(zorba_apiPINVOKE.new_ZorbaStreamBuffer(ZorbaIOStream.getCPtr(aStreamWrapper)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  /// <summary>
  /// Static: the native call takes no instance pointer, so it runs without constructing a buffer.
  /// </summary>
  public static int getEOF() {
    int ret = zorba_apiPINVOKE.ZorbaStreamBuffer_getEOF();
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int underflow() {
    int ret = zorba_apiPINVOKE.ZorbaStreamBuffer_underflow(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int uflow() {
    int ret = zorba_apiPINVOKE.ZorbaStreamBuffer_uflow(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int pbackfail(int ch) {
    int ret = zorba_apiPINVOKE.ZorbaStreamBuffer_pbackfail(swigCPtr, ch);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned size is wrapped with ownership true, so disposing it deletes the native value.
  /// </summary>
  public SWIGTYPE_p_std__streamsize showmanyc() {
    SWIGTYPE_p_std__streamsize ret = new SWIGTYPE_p_std__streamsize(zorba_apiPINVOKE.ZorbaStreamBuffer_showmanyc(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes len as its native pointer. swigMethodTypes0 asks whether a subclass overrides this
  /// exact signature; if so, the explicit entry point runs the native base version without
  /// re-entering the override. The result is wrapped as owned.
  /// </summary>
  public virtual SWIGTYPE_p_std__streamsize xsputn(string BYTE, SWIGTYPE_p_std__streamsize len) {
    SWIGTYPE_p_std__streamsize ret = new SWIGTYPE_p_std__streamsize((SwigDerivedClassHasMethod("xsputn", swigMethodTypes0) ? zorba_apiPINVOKE.ZorbaStreamBuffer_xsputnSwigExplicitZorbaStreamBuffer(swigCPtr, BYTE, SWIGTYPE_p_std__streamsize.getCPtr(len)) : zorba_apiPINVOKE.ZorbaStreamBuffer_xsputn(swigCPtr, BYTE, SWIGTYPE_p_std__streamsize.getCPtr(len))), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each overflow overload is checked with its own type list, {int} here and an empty list for the
  /// parameterless one, so overriding one does not route the other through a delegate.
  /// </summary>
  public virtual int overflow(int c) {
    int ret = (SwigDerivedClassHasMethod("overflow", swigMethodTypes1) ? zorba_apiPINVOKE.ZorbaStreamBuffer_overflowSwigExplicitZorbaStreamBuffer__SWIG_0(swigCPtr, c) : zorba_apiPINVOKE.ZorbaStreamBuffer_overflow__SWIG_0(swigCPtr, c));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual int overflow() {
    int ret = (SwigDerivedClassHasMethod("overflow", swigMethodTypes2) ? zorba_apiPINVOKE.ZorbaStreamBuffer_overflowSwigExplicitZorbaStreamBuffer__SWIG_1(swigCPtr) : zorba_apiPINVOKE.ZorbaStreamBuffer_overflow__SWIG_1(swigCPtr));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Native-side callback signatures, in which the streamsize argument and result travel as raw
  /// IntPtr values.
  /// </summary>
  public delegate IntPtr SwigDelegateZorbaStreamBuffer_0(string BYTE, IntPtr len);
  public delegate int SwigDelegateZorbaStreamBuffer_1(int c);
  public delegate int SwigDelegateZorbaStreamBuffer_2();

  /// <summary>
  /// Keep connected delegates reachable for this wrapper's lifetime; each stays null when its
  /// method is not overridden.
  /// </summary>
  private SwigDelegateZorbaStreamBuffer_0 swigDelegate0;
  private SwigDelegateZorbaStreamBuffer_1 swigDelegate1;
  private SwigDelegateZorbaStreamBuffer_2 swigDelegate2;

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("xsputn", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateZorbaStreamBuffer_0(SwigDirectorxsputn);
    if (SwigDerivedClassHasMethod("overflow", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateZorbaStreamBuffer_1(SwigDirectoroverflow__SWIG_0);
    if (SwigDerivedClassHasMethod("overflow", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateZorbaStreamBuffer_2(SwigDirectoroverflow__SWIG_1);
    zorba_apiPINVOKE.ZorbaStreamBuffer_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(ZorbaStreamBuffer));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Wraps the incoming native len without ownership, so this temporary wrapper never deletes
  /// memory it received, then returns the raw handle of the managed result.
  /// </summary>
  private IntPtr SwigDirectorxsputn(string BYTE, IntPtr len) {
    return SWIGTYPE_p_std__streamsize.getCPtr(xsputn(BYTE, new SWIGTYPE_p_std__streamsize(len, false))).Handle;
  }

  private int SwigDirectoroverflow__SWIG_0(int c) {
    return overflow(c);
  }

  private int SwigDirectoroverflow__SWIG_1() {
    return overflow();
  }

  /// <summary>
  /// Type lists for exact overload lookup: xsputn's two parameters, overflow(int), and the
  /// parameterless overflow.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] { typeof(string), typeof(SWIGTYPE_p_std__streamsize) };
  private static Type[] swigMethodTypes1 = new Type[] { typeof(int) };
  private static Type[] swigMethodTypes2 = new Type[] { };
}

}
