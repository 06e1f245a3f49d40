/*
 * Wraps the native dynamic context of a compiled query; the tests bind values through it after
 * compileQuery and before execute or iterator.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// The dynamic context of a compiled query: the values of its external variables and its context item.
/// </summary>
public class DynamicContext : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DynamicContext(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DynamicContext obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DynamicContext() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_DynamicContext(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// aQName is the variable name as a prefixed string, such as "p:x" in the tests; the native
  /// boolean result is returned unchanged.
  /// </summary>
  public bool setVariable(string aQName, Item aItem) {
    bool ret = zorba_apiPINVOKE.DynamicContext_setVariable(swigCPtr, aQName, Item.getCPtr(aItem));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The tests pass a parsed document here so that relative paths in the query, like p:r/p:x, start
  /// from it.
  /// </summary>
  public bool setContextItem(Item aItem) {
    bool ret = zorba_apiPINVOKE.DynamicContext_setContextItem(swigCPtr, Item.getCPtr(aItem));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
