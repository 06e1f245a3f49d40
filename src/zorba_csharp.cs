/*
 * Exposes native type descriptors and opaque native pointers to .NET through P/Invoke calls on
 * zorba_apiPINVOKE. The three opaque classes only carry a native address and never free it, while
 * TypeIdentifier may own its native object and deletes it on Dispose or finalization. Every
 * TypeIdentifier call passes the stored HandleRef to a native entry point, then checks
 * SWIGPendingException and rethrows any error the native side recorded before returning the
 * result. Each factory and accessor that yields a TypeIdentifier wraps the returned pointer in a
 * new owning wrapper, so the caller is responsible for disposing it.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Opaque holder for a native pointer; there is no Dispose or finalizer, so the native memory it
/// points to is never released from here.
/// </summary>
public class SWIGTYPE_p_unsigned_char {
  private HandleRef swigCPtr;

  /// <summary>
  /// The second argument is ignored; passing this into HandleRef keeps the wrapper reachable while
  /// a P/Invoke call uses the handle.
  /// </summary>
  internal SWIGTYPE_p_unsigned_char(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Leaves a zero handle, so a subclass instance built this way is passed to native code as a null
  /// pointer.
  /// </summary>
  protected SWIGTYPE_p_unsigned_char() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, letting callers pass null where the native side takes a
  /// pointer.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_unsigned_char obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
/// <summary>
/// Same non-owning pattern as the class above, used by the TypeIdentifier constructor that adopts a
/// native descriptor pointer.
/// </summary>
public class SWIGTYPE_p_zorba__TypeIdentifier_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__TypeIdentifier_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_zorba__TypeIdentifier_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__TypeIdentifier_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
/// <summary>
/// Same non-owning pattern; no method in this file produces or consumes it.
/// </summary>
public class SWIGTYPE_p_zorba__XmlDataManager {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__XmlDataManager(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_zorba__XmlDataManager() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__XmlDataManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
/// <summary>
///============================================================================
///
/// A wrapper class for the internal ItemTypes of zorba::StaticContext.
///============================================================================
/// </summary>
public class TypeIdentifier : IDisposable {
  /// <summary>
  /// Native address of the wrapped descriptor; it becomes a zero handle once disposed.
  /// </summary>
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(TypeIdentifier obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, since Dispose suppresses finalization; the native
  /// object is deleted only when this wrapper owns it.
  /// </summary>
  ~TypeIdentifier() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance serialises a user Dispose with another Dispose on the same object.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // The flag is cleared before the native delete, so a repeated call cannot delete the
          // same pointer twice.
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_TypeIdentifier(swigCPtr);
        }
        // Resetting the handle makes any later Dispose skip all native work; methods called after
        // this pass a zero handle to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called even when the handle was already zero, so the finalizer will not run after any
      // explicit Dispose.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// True when this wrapper must delete the native object; wrappers built with false leave deletion
  /// to whoever owns the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Used by the factories with cMemoryOwn true, which hands ownership of the freshly created
  /// native object to the new wrapper.
  /// </summary>
  internal TypeIdentifier(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Copies the argument on the native side and owns the copy; a null argument reaches native code
  /// as a zero pointer.
  /// </summary>
  public TypeIdentifier(TypeIdentifier aTypeIdentifier) : this(zorba_apiPINVOKE.new_TypeIdentifier__SWIG_0(TypeIdentifier.getCPtr(aTypeIdentifier)), true) {
    // The native call reports failures by setting a pending exception instead of throwing across
    // the boundary, so the check must follow the call.
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds an owning wrapper from the opaque descriptor pointer; the opaque argument keeps no
  /// ownership, so disposing this wrapper frees only the native object created by the constructor
  /// call.
  /// </summary>
  public TypeIdentifier(SWIGTYPE_p_zorba__TypeIdentifier_t aZTypeIdentifier) : this(zorba_apiPINVOKE.new_TypeIdentifier__SWIG_1(SWIGTYPE_p_zorba__TypeIdentifier_t.getCPtr(aZTypeIdentifier)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each call returns a separate owning wrapper, so repeated calls produce separate objects that
  /// each need disposing.
  /// </summary>
  public TypeIdentifier getContentType() {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_getContentType(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public IdentTypes.Kind getKind() {
    // The native integer is cast without a range check, so a value outside the enum still yields a
    // Kind holding that number.
    IdentTypes.Kind ret = (IdentTypes.Kind)zorba_apiPINVOKE.TypeIdentifier_getKind(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getLocalName() {
    string ret = zorba_apiPINVOKE.TypeIdentifier_getLocalName(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public IdentTypes.Quantifier getQuantifier() {
    // Same unchecked cast as getKind, here into IdentTypes.Quantifier.
    IdentTypes.Quantifier ret = (IdentTypes.Quantifier)zorba_apiPINVOKE.TypeIdentifier_getQuantifier(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads the native reference count directly; it is a plain int snapshot that later wrapper
  /// creation or disposal can change.
  /// </summary>
  public int getRefCount() {
    int ret = zorba_apiPINVOKE.TypeIdentifier_getRefCount(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getUri() {
    string ret = zorba_apiPINVOKE.TypeIdentifier_getUri(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isLocalNameWildcard() {
    bool ret = zorba_apiPINVOKE.TypeIdentifier_isLocalNameWildcard(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isUriWildcard() {
    bool ret = zorba_apiPINVOKE.TypeIdentifier_isUriWildcard(swigCPtr);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The quantifier is passed as its integer value; the overload below omits it and leaves the
  /// choice to the native default.
  /// </summary>
  public static TypeIdentifier createAnyNodeType(IdentTypes.Quantifier quantifier) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createAnyNodeType__SWIG_0((int)quantifier), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TypeIdentifier createAnyNodeType() {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createAnyNodeType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null contentType is sent as a zero pointer; contentType is not consumed, so the caller still
  /// disposes its own wrapper.
  /// </summary>
  public static TypeIdentifier createAttributeType(string uri, bool uriWildcard, string localNameName, bool localNameWildcard, TypeIdentifier contentType, IdentTypes.Quantifier quantifier) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createAttributeType__SWIG_0(uri, uriWildcard, localNameName, localNameWildcard, TypeIdentifier.getCPtr(contentType), (int)quantifier), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the six-argument form but without a quantifier, so the native side picks it.
  /// </summary>
  public static TypeIdentifier createAttributeType(string uri, bool uriWildcard, string localNameName, bool localNameWildcard, TypeIdentifier contentType) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createAttributeType__SWIG_1(uri, uriWildcard, localNameName, localNameWildcard, TypeIdentifier.getCPtr(contentType)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TypeIdentifier createCommentType(IdentTypes.Quantifier quantifier) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createCommentType__SWIG_0((int)quantifier), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TypeIdentifier createCommentType() {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createCommentType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the other node factories, this one has no quantifier overload.
  /// </summary>
  public static TypeIdentifier createDocumentType() {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createDocumentType(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The wildcard flags travel beside uri and localName; both strings are passed through to native
  /// code whatever the flags say.
  /// </summary>
  public static TypeIdentifier createElementType(string uri, bool uriWildcard, string localName, bool localNameWildcard, TypeIdentifier contentType, IdentTypes.Quantifier quantifier) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createElementType__SWIG_0(uri, uriWildcard, localName, localNameWildcard, TypeIdentifier.getCPtr(contentType), (int)quantifier), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TypeIdentifier createElementType(string uri, bool uriWildcard, string localName, bool localNameWildcard, TypeIdentifier contentType) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createElementType__SWIG_1(uri, uriWildcard, localName, localNameWildcard, TypeIdentifier.getCPtr(contentType)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates a descriptor for the empty sequence; it takes no quantifier argument.
  /// </summary>
  public static TypeIdentifier createEmptyType() {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createEmptyType(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TypeIdentifier createItemType(IdentTypes.Quantifier quantifier) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createItemType__SWIG_0((int)quantifier), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TypeIdentifier createItemType() {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createItemType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Builds a descriptor from a namespace uri and local name; no wildcard flags exist for this
  /// form.
  /// </summary>
  public static TypeIdentifier createNamedType(string uri, string localName, IdentTypes.Quantifier quantifier) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createNamedType__SWIG_0(uri, localName, (int)quantifier), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TypeIdentifier createNamedType(string uri, string localName) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createNamedType__SWIG_1(uri, localName), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The PI, text and comment factories share one shape: an explicit quantifier overload and a
  /// parameterless one that uses the native default.
  /// </summary>
  public static TypeIdentifier createPIType(IdentTypes.Quantifier quantifier) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createPIType__SWIG_0((int)quantifier), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TypeIdentifier createPIType() {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createPIType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static TypeIdentifier createTextType(IdentTypes.Quantifier quantifier) {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createTextType__SWIG_0((int)quantifier), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// As with every factory here, the result is owned, so failing to dispose it leaves deletion to
  /// the finalizer.
  /// </summary>
  public static TypeIdentifier createTextType() {
    TypeIdentifier ret = new TypeIdentifier(zorba_apiPINVOKE.TypeIdentifier_createTextType__SWIG_1(), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
