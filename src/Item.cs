/*
 * Wraps a native item so that managed code can read values, names and node structure and can
 * serialize it. Each method passes the held handle to a zorba_apiPINVOKE function. After that call
 * it checks SWIGPendingException and throws any pending native error. Results that are themselves
 * native objects are wrapped with ownership true, so the caller must dispose them. Dispose and the
 * finalizer delete the native item at most once.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class Item : IDisposable {
  /// <summary>
  /// Set to a zero handle after disposal; methods called after that pass a null pointer to the
  /// native side.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected so derived wrappers can read and clear the same ownership flag.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// cMemoryOwn decides whether Dispose deletes the native item; false wraps a borrowed pointer.
  /// </summary>
  internal Item(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns the raw handle for passing to native calls; null becomes a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(Item obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Item() {
    Dispose();
  }

  /// <summary>
  /// The lock serializes a Dispose call with the finalizer or with other threads. The zero-handle
  /// check makes later calls no-ops.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a second pass cannot delete again.
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_Item(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so after an explicit Dispose the finalizer is
      // never queued.
      GC.SuppressFinalize(this);
    }
  }
  public Item() : this(zorba_apiPINVOKE.new_Item__SWIG_0(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
  /// <summary>
  /// Passes the other item's handle to a native copy constructor; a null aItem sends a null
  /// pointer. The new wrapper owns the result.
  /// </summary>
  public Item(Item aItem) : this(zorba_apiPINVOKE.new_Item__SWIG_1(Item.getCPtr(aItem)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
  public Item(SWIGTYPE_p_zorba__Item aZItem) : this(zorba_apiPINVOKE.new_Item__SWIG_2(SWIGTYPE_p_zorba__Item.getCPtr(aZItem)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
  /// <summary>
  /// Wraps the native empty item with ownership, so the caller is responsible for disposing it.
  /// </summary>
  public static Item createEmptyItem() {
    Item ret = new Item(zorba_apiPINVOKE.Item_createEmptyItem(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public string getStringValue() {
    // Strings come back already marshalled into managed strings and need no disposal.
    string ret = zorba_apiPINVOKE.Item_getStringValue(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public string serialize() {
    string ret = zorba_apiPINVOKE.Item_serialize__SWIG_0(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  /// <summary>
  /// A null serOptions is passed as a zero handle, not as the default options used by the overload
  /// without arguments.
  /// </summary>
  public string serialize(SerializationOptions serOptions) {
    string ret = zorba_apiPINVOKE.Item_serialize__SWIG_1(swigCPtr, SerializationOptions.getCPtr(serOptions));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public Iterator getAtomizationValue() {
    // Each returned Iterator owns its native iterator and deletes it when disposed. The same holds
    // for getAttributes and getChildren.
    Iterator ret = new Iterator(zorba_apiPINVOKE.Item_getAtomizationValue(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public Iterator getAttributes() {
    Iterator ret = new Iterator(zorba_apiPINVOKE.Item_getAttributes(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public bool getBooleanValue() {
    bool ret = zorba_apiPINVOKE.Item_getBooleanValue(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public Iterator getChildren() {
    Iterator ret = new Iterator(zorba_apiPINVOKE.Item_getChildren(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public Item getEBV() {
    // Returns a new owned Item rather than a bool; read its value with getBooleanValue.
    Item ret = new Item(zorba_apiPINVOKE.Item_getEBV(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public int getIntValue() {
    int ret = zorba_apiPINVOKE.Item_getIntValue(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public double getDoubleValue() {
    double ret = zorba_apiPINVOKE.Item_getDoubleValue(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public long getLongValue() {
    long ret = zorba_apiPINVOKE.Item_getLongValue(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public string getLocalName() {
    string ret = zorba_apiPINVOKE.Item_getLocalName(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public string getNamespace() {
    string ret = zorba_apiPINVOKE.Item_getNamespace(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public StringPairVector getNamespaceBindings() {
    // The vector is owned by the returned wrapper and is freed when that wrapper is disposed.
    StringPairVector ret = new StringPairVector(zorba_apiPINVOKE.Item_getNamespaceBindings(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public bool getNodeName(Item aNodeName) {
    // Passes aNodeName's handle to the native call and returns only the native bool result.
    bool ret = zorba_apiPINVOKE.Item_getNodeName(swigCPtr, Item.getCPtr(aNodeName));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public Item getParent() {
    // No zero-pointer check is made here, so the result is always an Item wrapper, whatever
    // pointer comes back.
    Item ret = new Item(zorba_apiPINVOKE.Item_getParent(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public string getPrefix() {
    string ret = zorba_apiPINVOKE.Item_getPrefix(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public Item getType() {
    Item ret = new Item(zorba_apiPINVOKE.Item_getType(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public uint getUnsignedIntValue() {
    uint ret = zorba_apiPINVOKE.Item_getUnsignedIntValue(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  /// <summary>
  /// Returns the native node-kind code as a plain int, with no enum mapping.
  /// </summary>
  public int getNodeKind() {
    int ret = zorba_apiPINVOKE.Item_getNodeKind(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public bool isAtomic() {
    bool ret = zorba_apiPINVOKE.Item_isAtomic(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public bool isNaN() {
    bool ret = zorba_apiPINVOKE.Item_isNaN(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public bool isNode() {
    bool ret = zorba_apiPINVOKE.Item_isNode(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public bool isNull() {
    bool ret = zorba_apiPINVOKE.Item_isNull(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public bool isPosOrNegInf() {
    bool ret = zorba_apiPINVOKE.Item_isPosOrNegInf(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
  public void close() {
    // Acts on the native item only; the wrapper still holds its handle and must still be disposed.
    zorba_apiPINVOKE.Item_close(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
  public void serializeToStream(ZorbaIOStream aStream) {
    // Writes to the native stream behind aStream; a null aStream is passed as a zero handle.
    zorba_apiPINVOKE.Item_serializeToStream__SWIG_0(swigCPtr, ZorbaIOStream.getCPtr(aStream));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
  public void serializeToStream(ZorbaIOStream aStream, SerializationOptions serOptions) {
    // Same call as the overload above, but it also passes the handle of serOptions.
    zorba_apiPINVOKE.Item_serializeToStream__SWIG_1(swigCPtr, ZorbaIOStream.getCPtr(aStream), SerializationOptions.getCPtr(serOptions));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
