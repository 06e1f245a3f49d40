/*
 * Wraps native compiler hints; the public constructor makes a new native object that this wrapper
 * owns and frees on Dispose or finalization.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Hints for the compiler; the engine behind it takes none of them into account.
/// </summary>
public class CompilerHints : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CompilerHints(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CompilerHints obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CompilerHints() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A wrapper made with cMemoryOwn false only drops its handle and never deletes the native
      // object.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_CompilerHints(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The native object is created in the chained constructor call; an exception pending from that
  /// call is rethrown here before the object is used.
  /// </summary>
  public CompilerHints() : this(zorba_apiPINVOKE.new_CompilerHints(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
