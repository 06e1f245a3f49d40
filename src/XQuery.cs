/*
 * Wraps a native query object behind an IDisposable handle. Every public method forwards swigCPtr
 * to a zorba_apiPINVOKE call, then rethrows any exception the native side left pending before
 * returning. Methods returning other wrappers build them with true as the second argument, the
 * same flag this class's constructors use to take ownership. The native object is deleted at most
 * once, by Dispose or the finalizer, and only when swigCMemOwn is set.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class XQuery : IDisposable {
  /// <summary>
  /// Native pointer with this wrapper as owner object; after Dispose it is a zero handle, and later
  /// method calls pass that zero handle to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; cleared before deleting so a second
  /// Dispose cannot delete twice.
  /// </summary>
  protected bool swigCMemOwn;

  internal XQuery(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(XQuery obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~XQuery() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serialises concurrent Dispose calls, and the zero-handle check turns repeat calls
    // into no-ops.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_XQuery(swigCPtr);
        }
        // The handle is zeroed even when not owned, so a borrowed pointer is dropped without being
        // deleted.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The native object is created in the constructor initializer before the pending-exception
  /// check, so the wrapper already owns the returned pointer if that check throws.
  /// </summary>
  public XQuery() : this(zorba_apiPINVOKE.new_XQuery__SWIG_0(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes aXQuery's handle, or a zero handle when aXQuery is null, and owns the new native object
  /// that comes back.
  /// </summary>
  public XQuery(XQuery aXQuery) : this(zorba_apiPINVOKE.new_XQuery__SWIG_1(XQuery.getCPtr(aXQuery)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public XQuery(SWIGTYPE_p_zorba__XQuery_t aQuery) : this(zorba_apiPINVOKE.new_XQuery__SWIG_2(SWIGTYPE_p_zorba__XQuery_t.getCPtr(aQuery)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public string execute() {
    string ret = zorba_apiPINVOKE.XQuery_execute__SWIG_0(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string printPlanAsXML() {
    string ret = zorba_apiPINVOKE.XQuery_printPlanAsXML(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string printPlanAsDOT() {
    string ret = zorba_apiPINVOKE.XQuery_printPlanAsDOT(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void compile(string aQuery) {
    zorba_apiPINVOKE.XQuery_compile__SWIG_0(swigCPtr, aQuery);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void compile(string aQuery, StaticContext aStaticContext) {
    zorba_apiPINVOKE.XQuery_compile__SWIG_1(swigCPtr, aQuery, StaticContext.getCPtr(aStaticContext));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls native destroy but leaves swigCPtr and swigCMemOwn as they are, so Dispose still follows
  /// its normal path afterwards.
  /// </summary>
  public void destroy() {
    zorba_apiPINVOKE.XQuery_destroy(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public Iterator iterator() {
    Iterator ret = new Iterator(zorba_apiPINVOKE.XQuery_iterator(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DynamicContext getDynamicContext() {
    DynamicContext ret = new DynamicContext(zorba_apiPINVOKE.XQuery_getDynamicContext(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StaticContext getStaticContext() {
    StaticContext ret = new StaticContext(zorba_apiPINVOKE.XQuery_getStaticContext(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public StaticCollectionManager getStaticCollectionManager() {
    StaticCollectionManager ret = new StaticCollectionManager(zorba_apiPINVOKE.XQuery_getStaticCollectionManager(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The caller's Iterator handle is passed to the native call; nothing comes back in C# apart from
  /// a possible pending exception.
  /// </summary>
  public void getExternalVariables(Iterator vars) {
    zorba_apiPINVOKE.XQuery_getExternalVariables(swigCPtr, Iterator.getCPtr(vars));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the string-returning overloads, this one hands a ZorbaIOStream handle to the native
  /// call and returns nothing.
  /// </summary>
  public void execute(ZorbaIOStream stream) {
    zorba_apiPINVOKE.XQuery_execute__SWIG_1(swigCPtr, ZorbaIOStream.getCPtr(stream));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void execute(ZorbaIOStream stream, SerializationOptions serOptions) {
    zorba_apiPINVOKE.XQuery_execute__SWIG_2(swigCPtr, ZorbaIOStream.getCPtr(stream), SerializationOptions.getCPtr(serOptions));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public string execute(SerializationOptions serOptions) {
    string ret = zorba_apiPINVOKE.XQuery_execute__SWIG_3(swigCPtr, SerializationOptions.getCPtr(serOptions));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
