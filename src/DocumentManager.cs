/*
 * Wraps a native document manager, which Dispose or finalization frees only when this wrapper owns
 * it.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Stores documents under a URI, so that doc() in a later query of the same engine returns them.
/// </summary>
public class DocumentManager : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal DocumentManager(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DocumentManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DocumentManager() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Owned or not, the handle is zeroed, so later calls to Dispose do nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_DocumentManager(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The tests expect XPTY0004 when the item is atomic rather than a document, and API0004 when the
  /// URI is already taken; either way this call throws.
  /// </summary>
  public void put(string aURI, Item aDocument) {
    zorba_apiPINVOKE.DocumentManager_put(swigCPtr, aURI, Item.getCPtr(aDocument));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
