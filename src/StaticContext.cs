/*
 * Wraps a native static context and forwards each getter and setter through zorba_apiPINVOKE,
 * checking SWIGPendingException after every call so native errors are rethrown in managed code.
 * Settings travel as strings, Item handles, StringVector handles or enum values cast to int, and
 * enum results are cast back from the returned int. Methods that produce objects, such as child
 * contexts, collection managers, sequence types and namespace bindings, wrap the returned pointer
 * in a new owning wrapper that the caller should dispose. The handle, ownership flag and Dispose
 * logic follow the same pattern as StaticCollectionManager: the native object is deleted only when
 * this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace org.bramerel.api {
/** 
 * StaticContext provides an interface to the static context configuration. 
 **/
public class StaticContext : IDisposable {
  /// <summary>
  /// Native pointer wrapped in HandleRef so this object stays reachable during each native call;
  /// Dispose sets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag read by Dispose; both public constructors and createChildContext set it to
  /// true.
  /// </summary>
  protected bool swigCMemOwn;

  internal StaticContext(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Maps null to a zero pointer so other wrappers can pass an absent StaticContext to native code.
  /// </summary>
  internal static HandleRef getCPtr(StaticContext obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer goes through Dispose, which suppresses further finalization once the native
  /// object is released.
  /// </summary>
  ~StaticContext() {
    Dispose();
  }

  /**
   * dispose memory allocated with unsafe code
   */
  public virtual void Dispose() {
    // Locked so the finalizer and an explicit Dispose cannot both reach the delete. The flag is
    // cleared before deleting, so a repeated Dispose finds a zero handle and only suppresses
    // finalization.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_StaticContext(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a context from another wrapper's native pointer. A null argument reaches the native
  /// constructor as a zero pointer, and the new wrapper always owns the result.
  /// </summary>
  public StaticContext(StaticContext aStaticContext)
      : this(zorba_apiPINVOKE.new_StaticContext__SWIG_0(StaticContext.getCPtr(aStaticContext)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as above, but starting from an opaque pointer wrapper rather than a StaticContext.
  /// </summary>
  public StaticContext(SWIGTYPE_p_zorba__StaticContext_t aStaticContext)
      : this(zorba_apiPINVOKE.new_StaticContext__SWIG_1(SWIGTYPE_p_zorba__StaticContext_t.getCPtr(aStaticContext)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void addColation(string aURI) {
    // Passes the URI string as is. No result is returned, so a failure appears only as a pending
    // exception thrown after the call.
    zorba_apiPINVOKE.StaticContext_addColation(swigCPtr, aURI);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native result as a bool; no managed check is made on the prefix or URI.
  /// </summary>
  public bool addNamespace(string aPrefix, string aURI) {
    bool ret = zorba_apiPINVOKE.StaticContext_addNamespace(swigCPtr, aPrefix, aURI);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Lookup by namespace URI, local name and arity, so the same name with a different arity is a
  /// separate query.
  /// </summary>
  public bool containsFunction(string aFnNameUri, string aFnNameLocal, int arity) {
    bool ret = zorba_apiPINVOKE.StaticContext_containsFunction(swigCPtr, aFnNameUri, aFnNameLocal, arity);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The child is a new owned wrapper; its Dispose deletes through its own pointer and does not
  /// touch this wrapper's handle.
  /// </summary>
  public StaticContext createChildContext() {
    StaticContext ret = new StaticContext(zorba_apiPINVOKE.StaticContext_createChildContext(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void declareOption(Item aQName, string aOptionVal) {
    zorba_apiPINVOKE.StaticContext_declareOption(swigCPtr, Item.getCPtr(aQName), aOptionVal);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Arity is passed with the name, so the target is chosen by name and arity together.
  /// </summary>
  public void disableFunction(Item aQName, int arity) {
    zorba_apiPINVOKE.StaticContext_disableFunction(swigCPtr, Item.getCPtr(aQName), arity);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getBaseURI() {
    // The string comes back converted by the interop layer; a pending native exception is thrown
    // before the value is returned.
    string ret = zorba_apiPINVOKE.StaticContext_getBaseURI(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ZorbaConstants.BoundarySpaceMode getBoundarySpacePolicy() {
    // The native int is cast straight to the enum with no range check, so an unknown value yields
    // an unnamed enum value rather than an error.
    ZorbaConstants.BoundarySpaceMode ret = (ZorbaConstants.BoundarySpaceMode)zorba_apiPINVOKE.StaticContext_getBoundarySpacePolicy(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ZorbaConstants.ConstructionMode getConstructionMode() {
    ZorbaConstants.ConstructionMode ret = (ZorbaConstants.ConstructionMode)zorba_apiPINVOKE.StaticContext_getConstructionMode(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ZorbaConstants.PreserveMode getCopyNamespacesModePreserve() {
    ZorbaConstants.PreserveMode ret = (ZorbaConstants.PreserveMode)zorba_apiPINVOKE.StaticContext_getCopyNamespacesModePreserve(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ZorbaConstants.InheritMode getCopyNamespacesModeInherit() {
    ZorbaConstants.InheritMode ret = (ZorbaConstants.InheritMode)zorba_apiPINVOKE.StaticContext_getCopyNamespacesModeInherit(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ZorbaConstants.OrderEmptyMode getDefaultOrderForEmptySequences() {
    ZorbaConstants.OrderEmptyMode ret = (ZorbaConstants.OrderEmptyMode)zorba_apiPINVOKE.StaticContext_getDefaultOrderForEmptySequences(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ZorbaConstants.OrderingMode getOrderingMode() {
    ZorbaConstants.OrderingMode ret = (ZorbaConstants.OrderingMode)zorba_apiPINVOKE.StaticContext_getOrderingMode(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ZorbaConstants.RevalidationMode getRevalidationMode() {
    ZorbaConstants.RevalidationMode ret = (ZorbaConstants.RevalidationMode)zorba_apiPINVOKE.StaticContext_getRevalidationMode(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ZorbaConstants.XPath1_0CompatibleMode getXPath1_0CompatibMode() {
    ZorbaConstants.XPath1_0CompatibleMode ret = (ZorbaConstants.XPath1_0CompatibleMode)zorba_apiPINVOKE.StaticContext_getXPath1_0CompatibMode(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getDefaultCollation() {
    string ret = zorba_apiPINVOKE.StaticContext_getDefaultCollation(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getDefaultElementAndTypeNamespace() {
    string ret = zorba_apiPINVOKE.StaticContext_getDefaultElementAndTypeNamespace(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getDefaultFunctionNamespace() {
    string ret = zorba_apiPINVOKE.StaticContext_getDefaultFunctionNamespace(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a new owned vector, so the caller should dispose it when done.
  /// </summary>
  public StringPairVector getNamespaceBindings() {
    StringPairVector ret = new StringPairVector(zorba_apiPINVOKE.StaticContext_getNamespaceBindings(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getNamespaceURIByPrefix(string aPrefix) {
    string ret = zorba_apiPINVOKE.StaticContext_getNamespaceURIByPrefix(swigCPtr, aPrefix);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The option value is not a return value: the native call receives the pointer held by
  /// aOptionValue, and the bool is the native result.
  /// </summary>
  public bool getOption(Item aQName, SWIGTYPE_p_std__string aOptionValue) {
    bool ret = zorba_apiPINVOKE.StaticContext_getOption(swigCPtr, Item.getCPtr(aQName), SWIGTYPE_p_std__string.getCPtr(aOptionValue));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes the prolog text with the hints' native pointer; a null hints becomes a zero pointer.
  /// </summary>
  public void loadProlog(string aProlog, CompilerHints hints) {
    zorba_apiPINVOKE.StaticContext_loadProlog(swigCPtr, aProlog, CompilerHints.getCPtr(hints));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each call wraps the returned pointer in a new owning StaticCollectionManager, so repeated
  /// calls give separate wrappers, each disposed on its own.
  /// </summary>
  public StaticCollectionManager getStaticCollectionManager() {
    StaticCollectionManager ret = new StaticCollectionManager(zorba_apiPINVOKE.StaticContext_getStaticCollectionManager(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a caller-supplied Iterator instead of returning one; only its native pointer is handed
  /// over.
  /// </summary>
  public void getExternalVariables(Iterator vars) {
    zorba_apiPINVOKE.StaticContext_getExternalVariables(swigCPtr, Iterator.getCPtr(vars));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each SequenceType result is a new owned wrapper, created before the pending-exception check.
  /// </summary>
  public SequenceType getCollectionType(string aCollectionUri) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.StaticContext_getCollectionType(swigCPtr, aCollectionUri), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SequenceType getDocumentType(string aDocUri) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.StaticContext_getDocumentType(swigCPtr, aDocUri), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Getter and setter pair: the setter passes the SequenceType's native pointer, and the getter
  /// returns a new owned wrapper.
  /// </summary>
  public SequenceType getContextItemStaticType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.StaticContext_getContextItemStaticType(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setContextItemStaticType(SequenceType aType) {
    zorba_apiPINVOKE.StaticContext_setContextItemStaticType(swigCPtr, SequenceType.getCPtr(aType));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Resets through the native handle only; no managed state changes.
  /// </summary>
  public void resetTraceStream() {
    zorba_apiPINVOKE.StaticContext_resetTraceStream(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool setBaseURI(string aBaseURI) {
    bool ret = zorba_apiPINVOKE.StaticContext_setBaseURI(swigCPtr, aBaseURI);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Enums go to native code as their int values; the bool is the native result of the set.
  /// </summary>
  public bool setBoundarySpacePolicy(ZorbaConstants.BoundarySpaceMode aMode) {
    bool ret = zorba_apiPINVOKE.StaticContext_setBoundarySpacePolicy(swigCPtr, (int)aMode);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool setConstructionMode(ZorbaConstants.ConstructionMode aMode) {
    bool ret = zorba_apiPINVOKE.StaticContext_setConstructionMode(swigCPtr, (int)aMode);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Preserve and inherit modes are set in one call, but they are read back through two separate
  /// getters.
  /// </summary>
  public bool setCopyNamespacesMode(ZorbaConstants.PreserveMode aPreserve, ZorbaConstants.InheritMode aInherit) {
    bool ret = zorba_apiPINVOKE.StaticContext_setCopyNamespacesMode(swigCPtr, (int)aPreserve, (int)aInherit);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool setDefaultOrderForEmptySequences(ZorbaConstants.OrderEmptyMode aMode) {
    bool ret = zorba_apiPINVOKE.StaticContext_setDefaultOrderForEmptySequences(swigCPtr, (int)aMode);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool setOrderingMode(ZorbaConstants.OrderingMode aMode) {
    bool ret = zorba_apiPINVOKE.StaticContext_setOrderingMode(swigCPtr, (int)aMode);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike most setters here, this one returns no result.
  /// </summary>
  public void setRevalidationMode(ZorbaConstants.RevalidationMode aMode) {
    zorba_apiPINVOKE.StaticContext_setRevalidationMode(swigCPtr, (int)aMode);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three path setters each pass a StringVector by native pointer; a null vector becomes a
  /// zero pointer.
  /// </summary>
  public void setURIPath(StringVector aURIPath) {
    zorba_apiPINVOKE.StaticContext_setURIPath(swigCPtr, StringVector.getCPtr(aURIPath));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setLIBPath(StringVector aLIBPath) {
    zorba_apiPINVOKE.StaticContext_setLIBPath(swigCPtr, StringVector.getCPtr(aLIBPath));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setModulePath(StringVector aModulePath) {
    zorba_apiPINVOKE.StaticContext_setModulePath(swigCPtr, StringVector.getCPtr(aModulePath));
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool setXPath1_0CompatibMode(ZorbaConstants.XPath1_0CompatibleMode aMode) {
    bool ret = zorba_apiPINVOKE.StaticContext_setXPath1_0CompatibMode(swigCPtr, (int)aMode);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sets the collation without a result flag, unlike the namespace setters below, which return the
  /// native bool.
  /// </summary>
  public void setDefaultCollation(string aURI) {
    zorba_apiPINVOKE.StaticContext_setDefaultCollation(swigCPtr, aURI);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool setDefaultElementAndTypeNamespace(string aURI) {
    bool ret = zorba_apiPINVOKE.StaticContext_setDefaultElementAndTypeNamespace(swigCPtr, aURI);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool setDefaultFunctionNamespace(string aURI) {
    bool ret = zorba_apiPINVOKE.StaticContext_setDefaultFunctionNamespace(swigCPtr, aURI);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls the native destroy through the handle. The managed handle and ownership flag are left as
  /// they were, so Dispose still follows its own path afterwards.
  /// </summary>
  public void destroy() {
    zorba_apiPINVOKE.StaticContext_destroy(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
