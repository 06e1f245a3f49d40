/*
 * Wraps a native sequence-type object behind a managed handle and exposes its kind, quantifier,
 * names and flags, plus static factories that build new native types. Every call passes the stored
 * native pointer to zorba_apiPINVOKE, then checks SWIGPendingException and rethrows any error
 * recorded during the native call before returning its value. Objects made by the factories and
 * public constructors own their native pointer, and Dispose or the finalizer releases it once.
 * Callers should dispose instances they create; after Dispose the handle is zero and no native
 * delete happens again.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/**
The class that represents a sequence type.
*/
public class SequenceType : global::System.IDisposable {
  /// <summary>
  /// Native pointer for this object, wrapped in a HandleRef whose wrapper is this object, which
  /// keeps the wrapper reachable for the length of any native call that receives it. Dispose sets
  /// it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. Dispose clears it before deleting, so
  /// the native delete runs at most once per wrapper.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Used by the public constructors and factories with cMemoryOwn true; callers that pass false
  /// leave releasing the native object to someone else.
  /// </summary>
  internal SequenceType(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls; a null argument becomes a zero pointer
  /// rather than a NullReferenceException, so native code receives a null pointer instead.
  /// </summary>
  internal static HandleRef getCPtr(SequenceType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~SequenceType() {
    Dispose();
  }

  /// <summary>
  /// Locking on this keeps a concurrent Dispose and finalizer from both seeing a non-zero handle.
  /// For an owned wrapper, the first call clears the flag, deletes the native object and zeroes the
  /// handle. A second call finds the zero handle and only suppresses finalization again.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
	// A wrapper that does not own its pointer drops the handle without deleting the native object.
	if (swigCMemOwn) {
	  // The flag is cleared before the native delete so that a repeated Dispose cannot issue a
	  // second delete.
	  swigCMemOwn = false;
	  zorba_apiPINVOKE.delete_SequenceType(swigCPtr);
	}
	// Zeroing the handle makes later Dispose calls no-ops; instance getters called afterwards pass
	// a zero pointer to native code.
	swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs even when the handle was already zero, so an unowned or already-released wrapper is
      // also removed from finalization.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The new wrapper owns whatever pointer new_SequenceType__SWIG_0 returns, whatever the ownership
  /// flag of aSequenceType. A null argument reaches native code as a zero pointer through getCPtr.
  /// </summary>
  public SequenceType(SequenceType aSequenceType) : this(zorba_apiPINVOKE.new_SequenceType__SWIG_0(SequenceType.getCPtr(aSequenceType)), true) {
    // Native errors do not surface as return values; they are recorded as pending during the call
    // and thrown here, after the wrapper has been constructed.
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds an owned wrapper from a raw SWIGTYPE_p_zorba__SequenceType handle by passing its
  /// pointer to the second native constructor.
  /// </summary>
  public SequenceType(SWIGTYPE_p_zorba__SequenceType aZSequenceType) : this(zorba_apiPINVOKE.new_SequenceType__SWIG_1(SWIGTYPE_p_zorba__SequenceType.getCPtr(aZSequenceType)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native call returns an int that is cast to IdentTypes.Kind without range checking, so the
  /// enum must match the native numbering.
  /// </summary>
  public IdentTypes.Kind getKind() {
    IdentTypes.Kind ret = (IdentTypes.Kind)zorba_apiPINVOKE.SequenceType_getKind(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same int-to-enum cast as getKind, here into IdentTypes.Quantifier; the factories send the
  /// value back the other way with (int)q.
  /// </summary>
  public IdentTypes.Quantifier getQuantifier() {
    IdentTypes.Quantifier ret = (IdentTypes.Quantifier)zorba_apiPINVOKE.SequenceType_getQuantifier(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The string is marshaled from native code, and any pending native error takes precedence over
  /// the returned value.
  /// </summary>
  public string getTypeLocalName() {
    string ret = zorba_apiPINVOKE.SequenceType_getTypeLocalName(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getTypeUri() {
    string ret = zorba_apiPINVOKE.SequenceType_getTypeUri(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The node name getters are separate from the type name getters, so an element or attribute test
  /// can report both a node name and a content type name.
  /// </summary>
  public string getNodeLocalName() {
    string ret = zorba_apiPINVOKE.SequenceType_getNodeLocalName(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getNodeUri() {
    string ret = zorba_apiPINVOKE.SequenceType_getNodeUri(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getContentTypeLocalName() {
    string ret = zorba_apiPINVOKE.SequenceType_getContentTypeLocalName(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getContentTypeUri() {
    string ret = zorba_apiPINVOKE.SequenceType_getContentTypeUri(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native flag unchanged; the managed side does no checking of kind or names.
  /// </summary>
  public bool isWildcard() {
    bool ret = zorba_apiPINVOKE.SequenceType_isWildcard(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like isWildcard, this is a direct read of a native flag with the usual pending-exception
  /// check.
  /// </summary>
  public bool isSchemaTest() {
    bool ret = zorba_apiPINVOKE.SequenceType_isSchemaTest(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each factory wraps its native result with ownership true, so the caller becomes responsible
  /// for disposing the returned object.
  /// </summary>
  public static SequenceType createEmptyType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createEmptyType(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The quantifier is sent as its int value; the overload without q calls a separate native entry
  /// point and lets native code pick the quantifier.
  /// </summary>
  public static SequenceType createItemType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createItemType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createItemType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createItemType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// sctx is passed through getCPtr, so a null context reaches native code as a zero pointer. The
  /// uri and localName strings are marshaled as given, with no managed validation.
  /// </summary>
  public static SequenceType createAtomicOrUnionType(StaticContext sctx, string uri, string localName, IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createAtomicOrUnionType__SWIG_0(StaticContext.getCPtr(sctx), uri, localName, (int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the four-argument overload, but calls a separate native entry point that takes no
  /// quantifier.
  /// </summary>
  public static SequenceType createAtomicOrUnionType(StaticContext sctx, string uri, string localName) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createAtomicOrUnionType__SWIG_1(StaticContext.getCPtr(sctx), uri, localName), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createStructuredItemType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createStructuredItemType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createStructuredItemType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createStructuredItemType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createAnyNodeType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createAnyNodeType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createAnyNodeType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createAnyNodeType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only the pointer of contentType is passed; contentType keeps its own ownership flag and is
  /// still disposed separately by its owner.
  /// </summary>
  public static SequenceType createDocumentType(SequenceType contentType, IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createDocumentType__SWIG_0(SequenceType.getCPtr(contentType), (int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createDocumentType(SequenceType contentType) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createDocumentType__SWIG_1(SequenceType.getCPtr(contentType)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes both a node name and a content type name plus a nillable flag. The names are not checked
  /// on the managed side, so any rejection comes back as a pending exception thrown here.
  /// </summary>
  public static SequenceType createElementType(StaticContext sctx, string nodeUri, string nodeLocalName, string contentTypeUri, string contentTypeLocalName, bool nillable, IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createElementType__SWIG_0(StaticContext.getCPtr(sctx), nodeUri, nodeLocalName, contentTypeUri, contentTypeLocalName, nillable, (int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createElementType(StaticContext sctx, string nodeUri, string nodeLocalName, string contentTypeUri, string contentTypeLocalName, bool nillable) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createElementType__SWIG_1(StaticContext.getCPtr(sctx), nodeUri, nodeLocalName, contentTypeUri, contentTypeLocalName, nillable), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike createElementType, this takes only the node name and no content type or nillable flag.
  /// </summary>
  public static SequenceType createSchemaElementType(StaticContext sctx, string nodeUri, string nodeLocalName, IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createSchemaElementType__SWIG_0(StaticContext.getCPtr(sctx), nodeUri, nodeLocalName, (int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createSchemaElementType(StaticContext sctx, string nodeUri, string nodeLocalName) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createSchemaElementType__SWIG_1(StaticContext.getCPtr(sctx), nodeUri, nodeLocalName), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Mirrors createElementType without the nillable flag.
  /// </summary>
  public static SequenceType createAttributeType(StaticContext sctx, string nodeUri, string nodeLocalName, string contentTypeUri, string contentTypeLocalName, IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createAttributeType__SWIG_0(StaticContext.getCPtr(sctx), nodeUri, nodeLocalName, contentTypeUri, contentTypeLocalName, (int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createAttributeType(StaticContext sctx, string nodeUri, string nodeLocalName, string contentTypeUri, string contentTypeLocalName) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createAttributeType__SWIG_1(StaticContext.getCPtr(sctx), nodeUri, nodeLocalName, contentTypeUri, contentTypeLocalName), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Mirrors createSchemaElementType for attributes, with the same static-context and quantifier
  /// handling.
  /// </summary>
  public static SequenceType createSchemaAttributeType(StaticContext sctx, string nodeUri, string nodeLocalName, IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createSchemaAttributeType__SWIG_0(StaticContext.getCPtr(sctx), nodeUri, nodeLocalName, (int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createSchemaAttributeType(StaticContext sctx, string nodeUri, string nodeLocalName) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createSchemaAttributeType__SWIG_1(StaticContext.getCPtr(sctx), nodeUri, nodeLocalName), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Like the other kind-only factories, the overload pair differs only in whether a quantifier is
  /// sent to native code.
  /// </summary>
  public static SequenceType createPIType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createPIType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createPIType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createPIType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Builds an owned wrapper through the same construct-then-check sequence as every other factory.
  /// </summary>
  public static SequenceType createTextType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createTextType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createTextType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createTextType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Kind-only factory; it takes no names or context, only the optional quantifier.
  /// </summary>
  public static SequenceType createCommentType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createCommentType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createCommentType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createCommentType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Kind-only factory with the same overload pattern as createTextType.
  /// </summary>
  public static SequenceType createNamespaceType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createNamespaceType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createNamespaceType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createNamespaceType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The JSON factories follow the same pattern as the node factories, with an optional int-cast
  /// quantifier.
  /// </summary>
  public static SequenceType createJSONItemType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createJSONItemType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createJSONItemType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createJSONItemType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Builds an owned wrapper from the quantified native entry point; the caller must dispose it.
  /// </summary>
  public static SequenceType createJSONObjectType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createJSONObjectType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SequenceType createJSONObjectType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createJSONObjectType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Quantified variant; the overload after it leaves the quantifier to native code.
  /// </summary>
  public static SequenceType createJSONArrayType(IdentTypes.Quantifier q) {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createJSONArrayType__SWIG_0((int)q), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// As with every factory, a pending native error is thrown after the wrapper is built, and that
  /// unreturned wrapper is released only by its finalizer.
  /// </summary>
  public static SequenceType createJSONArrayType() {
    SequenceType ret = new SequenceType(zorba_apiPINVOKE.SequenceType_createJSONArrayType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
