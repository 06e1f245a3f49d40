/*
 * Wraps a native engine object behind an interop handle and exposes it to C#. Each method passes
 * that handle, plus the handles of any wrapper arguments, to a matching zorba_apiPINVOKE entry
 * point. It then throws whatever exception the native call left pending before returning. Methods
 * that produce contexts, queries, managers or factories wrap the returned pointer in a new wrapper
 * that owns it, so disposing that wrapper deletes the native object. The compileQuery overloads
 * differ only in which native entry point they reach, chosen by their argument types.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class Zorba : IDisposable {
    /// <summary>
    /// Native pointer held in a HandleRef so this wrapper stays reachable while a native call uses
    /// it; Dispose resets it to zero.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True when Dispose must delete the native object; it is cleared before the delete so the
    /// delete happens at most once.
    /// </summary>
    protected bool swigCMemOwn;

    /// <summary>
    /// Used by the factory methods and getInstance; cMemoryOwn decides whether Dispose will delete
    /// the native object.
    /// </summary>
    internal Zorba(IntPtr cPtr, bool cMemoryOwn) {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// A null wrapper yields a zero handle, so native calls receive a null pointer rather than this
    /// method throwing.
    /// </summary>
    internal static HandleRef getCPtr(Zorba obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Reached only for wrappers never disposed explicitly, because Dispose suppresses
    /// finalization.
    /// </summary>
    ~Zorba() {
      Dispose();
    }

    /// <summary>
    /// The zero-handle check makes repeat calls harmless: the first call deletes the native object
    /// only when owned, then zeroes the handle, so a second Dispose or the finalizer finds nothing
    /// to free. The lock keeps two threads from both passing the check.
    /// </summary>
    public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_Zorba(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a native instance and owns it; the pending-exception check runs after the chained
  /// constructor has already stored the pointer.
  /// </summary>
  public Zorba() : this(zorba_apiPINVOKE.new_Zorba__SWIG_0(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new native instance from aZorba's pointer and owns it; a null aZorba passes a zero
  /// pointer.
  /// </summary>
  public Zorba(Zorba aZorba) : this(zorba_apiPINVOKE.new_Zorba__SWIG_1(Zorba.getCPtr(aZorba)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public static Zorba getInstance(Store arg0) {
    // The result is wrapped with ownership off: the native instance is shared, so disposing the
    // returned Zorba never deletes it.
    Zorba ret = new Zorba(zorba_apiPINVOKE.Zorba_getInstance(Store.getCPtr(arg0)), false);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Ownership is true here and in the other factory methods, so disposing the returned wrapper
  /// deletes its native object.
  /// </summary>
  public StaticContext createStaticContext() {
    StaticContext ret = new StaticContext(zorba_apiPINVOKE.Zorba_createStaticContext(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public XmlDataManager getXmlDataManager() {
    XmlDataManager ret = new XmlDataManager(zorba_apiPINVOKE.Zorba_getXmlDataManager(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public XQuery createQuery() {
    XQuery ret = new XQuery(zorba_apiPINVOKE.Zorba_createQuery(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// String overloads compile source text; those taking StaticContext, CompilerHints or
  /// DiagnosticHandler also pass those wrappers' pointers, and a null argument passes a zero
  /// pointer.
  /// </summary>
  public XQuery compileQuery(string aStr) {
    XQuery ret = new XQuery(zorba_apiPINVOKE.Zorba_compileQuery__SWIG_0(swigCPtr, aStr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public XQuery compileQuery(string aStr, StaticContext aStaticContext) {
    XQuery ret = new XQuery(zorba_apiPINVOKE.Zorba_compileQuery__SWIG_1(swigCPtr, aStr, StaticContext.getCPtr(aStaticContext)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ItemFactory getItemFactory() {
    ItemFactory ret = new ItemFactory(zorba_apiPINVOKE.Zorba_getItemFactory(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public XQuery compileQuery(string aStr, DiagnosticHandler aDiagnosticHandler) {
    XQuery ret = new XQuery(zorba_apiPINVOKE.Zorba_compileQuery__SWIG_2(swigCPtr, aStr, DiagnosticHandler.getCPtr(aDiagnosticHandler)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public XQuery compileQuery(string aStr, StaticContext aStaticContext, DiagnosticHandler aDiagnosticHandler) {
    XQuery ret = new XQuery(zorba_apiPINVOKE.Zorba_compileQuery__SWIG_3(swigCPtr, aStr, StaticContext.getCPtr(aStaticContext), DiagnosticHandler.getCPtr(aDiagnosticHandler)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public XQuery compileQuery(string aStr, CompilerHints aCompilerHints, DiagnosticHandler aDiagnosticHandler) {
    XQuery ret = new XQuery(zorba_apiPINVOKE.Zorba_compileQuery__SWIG_4(swigCPtr, aStr, CompilerHints.getCPtr(aCompilerHints), DiagnosticHandler.getCPtr(aDiagnosticHandler)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Leaves swigCPtr and ownership unchanged, so a later Dispose still deletes the native object
  /// when this wrapper owns it.
  /// </summary>
  public void shutdown() {
    zorba_apiPINVOKE.Zorba_shutdown(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The version getters return the native values unchanged, after the same pending-exception
  /// check.
  /// </summary>
  public string getVersion() {
    string ret = zorba_apiPINVOKE.Zorba_getVersion(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int getMajorVersion() {
    int ret = zorba_apiPINVOKE.Zorba_getMajorVersion(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int getMinorVersion() {
    int ret = zorba_apiPINVOKE.Zorba_getMinorVersion(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int getPatchVersion() {
    int ret = zorba_apiPINVOKE.Zorba_getPatchVersion(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isXQueryXSupported() {
    bool ret = zorba_apiPINVOKE.Zorba_isXQueryXSupported(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads the query source from a stream wrapper instead of a string; a null stream passes a zero
  /// pointer.
  /// </summary>
  public XQuery compileQuery(ZorbaIOStream stream) {
    XQuery ret = new XQuery(zorba_apiPINVOKE.Zorba_compileQuery__SWIG_5(swigCPtr, ZorbaIOStream.getCPtr(stream)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public XQuery compileQuery(ZorbaIOStream stream, StaticContext aStaticContext) {
    XQuery ret = new XQuery(zorba_apiPINVOKE.Zorba_compileQuery__SWIG_6(swigCPtr, ZorbaIOStream.getCPtr(stream), StaticContext.getCPtr(aStaticContext)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
