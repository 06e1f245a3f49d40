/*
 * Wraps a native data manager and hands out wrappers for its document and collection managers and
 * for parsed XML. Each method passes swigCPtr to a native call, rethrows any pending native
 * exception, and wraps pointer results with true as the second argument, the flag this class's
 * constructors use to take ownership. Disposal follows the same once-only, owner-only pattern as
 * XQuery.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class XmlDataManager : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Only an owning wrapper deletes the native manager; both public constructors set it to true.
  /// </summary>
  protected bool swigCMemOwn;

  internal XmlDataManager(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(XmlDataManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~XmlDataManager() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle, left by an earlier Dispose, skips all release work.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_XmlDataManager(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Builds a new native manager from aMgr's pointer; a null aMgr is passed on as a zero handle.
  /// </summary>
  public XmlDataManager(XmlDataManager aMgr) : this(zorba_apiPINVOKE.new_XmlDataManager__SWIG_0(XmlDataManager.getCPtr(aMgr)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public XmlDataManager(SWIGTYPE_p_zorba__XmlDataManager_t aMgr) : this(zorba_apiPINVOKE.new_XmlDataManager__SWIG_1(SWIGTYPE_p_zorba__XmlDataManager_t.getCPtr(aMgr)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public DocumentManager getDocumentManager() {
    DocumentManager ret = new DocumentManager(zorba_apiPINVOKE.XmlDataManager_getDocumentManager(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public CollectionManager getCollectionManager() {
    CollectionManager ret = new CollectionManager(zorba_apiPINVOKE.XmlDataManager_getCollectionManager(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same shape as getCollectionManager but from a separate native accessor; both return
  /// CollectionManager wrappers.
  /// </summary>
  public CollectionManager getW3CCollectionManager() {
    CollectionManager ret = new CollectionManager(zorba_apiPINVOKE.XmlDataManager_getW3CCollectionManager(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Parsing here yields an Iterator wrapper, while parseXMLtoItem yields a single Item from either
  /// a string or a ZorbaIOStream.
  /// </summary>
  public Iterator parseXML(string aDoc) {
    Iterator ret = new Iterator(zorba_apiPINVOKE.XmlDataManager_parseXML(swigCPtr, aDoc), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item parseXMLtoItem(string aDoc) {
    Item ret = new Item(zorba_apiPINVOKE.XmlDataManager_parseXMLtoItem__SWIG_0(swigCPtr, aDoc), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item parseXMLtoItem(ZorbaIOStream aStream) {
    Item ret = new Item(zorba_apiPINVOKE.XmlDataManager_parseXMLtoItem__SWIG_1(swigCPtr, ZorbaIOStream.getCPtr(aStream)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
