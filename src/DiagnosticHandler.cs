namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Director class: a subclass that overrides error receives the errors of the calls it is given to,
/// instead of their throwing.
/// </summary>
public class DiagnosticHandler : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DiagnosticHandler(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DiagnosticHandler obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DiagnosticHandler() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_DiagnosticHandler(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public DiagnosticHandler() : this(zorba_apiPINVOKE.new_DiagnosticHandler(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  /// <summary>
  /// The base behaviour reports the error as if no handler had been given, so the call throws.
  /// </summary>
  public virtual void error(ZorbaException exception) {
    if (SwigDerivedClassHasMethod("error", swigMethodTypes0))
      zorba_apiPINVOKE.DiagnosticHandler_errorSwigExplicitDiagnosticHandler(swigCPtr, ZorbaException.getCPtr(exception));
    else
      zorba_apiPINVOKE.DiagnosticHandler_error(swigCPtr, ZorbaException.getCPtr(exception));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public delegate void SwigDelegateDiagnosticHandler_0(IntPtr exception, bool isQueryException);

  private SwigDelegateDiagnosticHandler_0 swigDelegate0;

  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("error", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateDiagnosticHandler_0(SwigDirectorerror);
    zorba_apiPINVOKE.DiagnosticHandler_director_connect(swigCPtr, swigDelegate0);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(DiagnosticHandler));
    return hasDerivedMethod;
  }

  /// <summary>
  /// The native side keeps the exception; a query error comes as an XQueryException. What error
  /// throws must not cross the native side: the call that reported the error throws it on return.
  /// </summary>
  private void SwigDirectorerror(IntPtr exception, bool isQueryException) {
    try {
      error(isQueryException ? new XQueryException(exception, false) : new ZorbaException(exception, false));
    } catch (Exception e) {
      zorba_apiPINVOKE.SWIGPendingException.Set(e);
    }
  }

  private static Type[] swigMethodTypes0 = new Type[] { typeof(ZorbaException) };
}

}
