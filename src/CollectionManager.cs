/*
 * Wraps a native collection manager that creates and looks up collections by a name item. After
 * each native call it checks for a pending exception and rethrows it, so failures reach the caller
 * as .NET exceptions.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Creates collections and finds them by name.
/// </summary>
public class CollectionManager : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CollectionManager(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CollectionManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CollectionManager() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_CollectionManager(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public void createCollection(Item aName, ItemSequence aContents) {
    // A null aContents passes a zero handle, since getCPtr maps null to one; the tests create an
    // empty collection that way.
    zorba_apiPINVOKE.CollectionManager_createCollection(swigCPtr, Item.getCPtr(aName), ItemSequence.getCPtr(aContents));
    // An exception left pending during the native call is rethrown here, for example the API0005
    // the tests expect for an undeclared name.
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public Collection getCollection(Item aName) {
    // The returned Collection owns its native object and frees it on Dispose or finalization.
    Collection ret = new Collection(zorba_apiPINVOKE.CollectionManager_getCollection(swigCPtr, Item.getCPtr(aName)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
