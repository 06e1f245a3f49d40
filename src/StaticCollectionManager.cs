/*
 * Wraps a native collection manager in a managed object that holds a pointer to it and forwards
 * each call through zorba_apiPINVOKE. Each method passes its own handle and the handles of its
 * Item, ItemSequence or DiagnosticHandler arguments. After the call it checks
 * SWIGPendingException, so a native error is thrown as a managed exception once the call returns.
 * Queries that yield sequences or collections wrap the returned pointer in a new owning object,
 * which the caller should dispose. Dispose or the finalizer frees this manager's native object
 * only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace org.bramerel.api {
/** \brief Declaration of collections and indexes that are available at static 
 * compile time or runtime.
 */
public class StaticCollectionManager : IDisposable {
  /// <summary>
  /// Handle to the native object. HandleRef ties it to this wrapper, so the wrapper is not
  /// collected while a native call that uses it is still running. Dispose sets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object; wrappers built with false only borrow the
  /// pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal StaticCollectionManager(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Turns a null wrapper into a zero pointer, so passing null to any method here sends a null
  /// native pointer instead of throwing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(StaticCollectionManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~StaticCollectionManager() {
    Dispose();
  }

  /**
   * dispose memory allocated with unsafe code
   */
  public virtual void Dispose() {
    // The lock keeps an explicit Dispose and the finalizer from both deleting the native object.
    // The ownership flag is cleared before the delete and the handle is zeroed after it, so a
    // later Dispose finds a zero handle and does nothing more.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_StaticCollectionManager(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Builds a wrapper from another wrapper's native pointer; the new wrapper always owns whatever
  /// pointer the native constructor returns.
  /// </summary>
  public StaticCollectionManager(StaticCollectionManager aMgr)
      : this(zorba_apiPINVOKE.new_StaticCollectionManager__SWIG_0(StaticCollectionManager.getCPtr(aMgr)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public StaticCollectionManager(SWIGTYPE_p_zorba__StaticCollectionManager aMgr)
      : this(zorba_apiPINVOKE.new_StaticCollectionManager__SWIG_1(SWIGTYPE_p_zorba__StaticCollectionManager.getCPtr(aMgr)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public ItemSequence availableCollections() {
    // The returned sequence is owned by the caller. If a native exception is pending, the wrapper
    // has already been created, and it is left to its finalizer when the throw happens.
    ItemSequence ret = new ItemSequence(zorba_apiPINVOKE.StaticCollectionManager_availableCollections(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ItemSequence availableIndexes() {
    ItemSequence ret = new ItemSequence(zorba_apiPINVOKE.StaticCollectionManager_availableIndexes(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void createCollection(Item aName) {
    zorba_apiPINVOKE.StaticCollectionManager_createCollection__SWIG_0(swigCPtr, Item.getCPtr(aName));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overload that also passes initial contents; a null aContents becomes a zero pointer through
  /// getCPtr.
  /// </summary>
  public void createCollection(Item aName, ItemSequence aContents) {
    zorba_apiPINVOKE.StaticCollectionManager_createCollection__SWIG_1(swigCPtr, Item.getCPtr(aName), ItemSequence.getCPtr(aContents));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void createIndex(Item aQName) {
    zorba_apiPINVOKE.StaticCollectionManager_createIndex(swigCPtr, Item.getCPtr(aQName));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public ItemSequence declaredCollections() {
    ItemSequence ret = new ItemSequence(zorba_apiPINVOKE.StaticCollectionManager_declaredCollections(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ItemSequence declaredIndexes() {
    ItemSequence ret = new ItemSequence(zorba_apiPINVOKE.StaticCollectionManager_declaredIndexes(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void deleteCollection(Item aName) {
    zorba_apiPINVOKE.StaticCollectionManager_deleteCollection(swigCPtr, Item.getCPtr(aName));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void deleteIndex(Item aQName) {
    zorba_apiPINVOKE.StaticCollectionManager_deleteIndex(swigCPtr, Item.getCPtr(aQName));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public Collection getCollection(Item aName) {
    Collection ret = new Collection(zorba_apiPINVOKE.StaticCollectionManager_getCollection(swigCPtr, Item.getCPtr(aName)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isAvailableCollection(Item aName) {
    bool ret = zorba_apiPINVOKE.StaticCollectionManager_isAvailableCollection(swigCPtr, Item.getCPtr(aName));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isAvailableIndex(Item aQName) {
    bool ret = zorba_apiPINVOKE.StaticCollectionManager_isAvailableIndex(swigCPtr, Item.getCPtr(aQName));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isDeclaredCollection(Item aQName) {
    bool ret = zorba_apiPINVOKE.StaticCollectionManager_isDeclaredCollection(swigCPtr, Item.getCPtr(aQName));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isDeclaredIndex(Item aQName) {
    bool ret = zorba_apiPINVOKE.StaticCollectionManager_isDeclaredIndex(swigCPtr, Item.getCPtr(aQName));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only the handler's native pointer is passed on; no managed reference to aDiagnosticHandler is
  /// kept here.
  /// </summary>
  public void registerDiagnosticHandler(DiagnosticHandler aDiagnosticHandler) {
    zorba_apiPINVOKE.StaticCollectionManager_registerDiagnosticHandler(swigCPtr, DiagnosticHandler.getCPtr(aDiagnosticHandler));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
