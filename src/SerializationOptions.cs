/*
 * Wraps a native serialization-options object behind a handle and forwards each option setter to a
 * native call. The public constructor creates the native object and takes ownership of it. Every
 * setter passes the handle plus the enum value cast to int, then checks for a pending exception
 * and throws it in managed code. Dispose, called directly or from the finalizer, frees the native
 * object only when it is owned, and clears the handle so later disposal does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace org.bramerel.api {

public class SerializationOptions : IDisposable {
  /// <summary>
  /// Handle to the native object; HandleRef keeps this wrapper reachable during native calls. Zero
  /// means the object is disposed or absent.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; wrappers built with false leave
  /// deletion to another owner.
  /// </summary>
  protected bool swigCMemOwn;

  internal SerializationOptions(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so callers can pass a missing options object to native code
  /// without checking for null.
  /// </summary>
  internal static HandleRef getCPtr(SerializationOptions obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~SerializationOptions() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock means that when Dispose is called concurrently, the native object is freed at most
    // once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete call, so a repeated Dispose cannot delete the object again.
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_SerializationOptions(swigCPtr);
        }
        // Reset even when the object is not owned, so later calls see a zero handle and skip this
        // branch.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Member order matters because the setters cast to int: NFC is 0 and NONE is 5. Reordering the
  /// members changes the value sent to native code.
  /// </summary>
  public enum NormalizationForm {
    ZORBA_API_NORMALIZATION_FORM_NFC,
    ZORBA_API_NORMALIZATION_FORM_NFD,
    ZORBA_API_NORMALIZATION_FORM_NFKC,
    ZORBA_API_NORMALIZATION_FORM_NFKD,
    ZORBA_API_NORMALIZATION_FORM_FULLY_normalized,
    ZORBA_API_NORMALIZATION_FORM_NONE
  }

  public enum Indent {
    ZORBA_API_INDENT_YES,
    ZORBA_API_INDENT_NO
  }

  public enum OmitXMLDeclaration {
    ZORBA_API_OMIT_XML_DECLARATION_YES,
    ZORBA_API_OMIT_XML_DECLARATION_NO
  }

  public enum EscapeUriAttributes {
    ZORBA_API_ESCAPE_URI_ATTRIBUTES_YES,
    ZORBA_API_ESCAPE_URI_ATTRIBUTES_NO
  }

  public enum IncludeContentType {
    ZORBA_API_INCLUDE_CONTENT_TYPE_YES,
    ZORBA_API_INCLUDE_CONTENT_TYPE_NO
  }

  public enum ByteOrderMark {
    ZORBA_API_BYTE_ORDER_MARK_YES,
    ZORBA_API_BYTE_ORDER_MARK_NO
  }

  /// <summary>
  /// This option has three values: YES is 0, NO is 1 and OMIT is 2.
  /// </summary>
  public enum Standalone {
    ZORBA_API_STANDALONE_YES,
    ZORBA_API_STANDALONE_NO,
    ZORBA_API_STANDALONE_OMIT
  }

  public enum UndeclarePrefixes {
    ZORBA_API_UNDECLARE_PREFIXES_YES,
    ZORBA_API_UNDECLARE_PREFIXES_NO
  }

  public enum SerializationMethod {
    ZORBA_API_SERIALIZATION_METHOD_XML,
    ZORBA_API_SERIALIZATION_METHOD_HTML,
    ZORBA_API_SERIALIZATION_METHOD_XHTML,
    ZORBA_API_SERIALIZATION_METHOD_TEXT,
    ZORBA_API_SERIALIZATION_METHOD_BINARY
  }

  public void setSerializationMethod(SerializationMethod aSerializationMethod) {
    // Only the enum's ordinal is passed; for example, TEXT becomes 3.
    zorba_apiPINVOKE.SerializationOptions_setSerializationMethod(swigCPtr, (int)aSerializationMethod);
    // Native errors are recorded as pending rather than thrown across the boundary; this line
    // rethrows them here.
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setByteOrderMark(ByteOrderMark aByteOrderMark) {
    zorba_apiPINVOKE.SerializationOptions_setByteOrderMark(swigCPtr, (int)aByteOrderMark);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setEscapeUriAttributes(EscapeUriAttributes aEscapeUriAttributes) {
    zorba_apiPINVOKE.SerializationOptions_setEscapeUriAttributes(swigCPtr, (int)aEscapeUriAttributes);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setIncludeContentType(IncludeContentType aIncludeContentType) {
    zorba_apiPINVOKE.SerializationOptions_setIncludeContentType(swigCPtr, (int)aIncludeContentType);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setIndent(Indent aIndent) {
    zorba_apiPINVOKE.SerializationOptions_setIndent(swigCPtr, (int)aIndent);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setNormalizationForm(NormalizationForm aNormalizationForm) {
    zorba_apiPINVOKE.SerializationOptions_setNormalizationForm(swigCPtr, (int)aNormalizationForm);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setOmitXMLDeclaration(OmitXMLDeclaration aOmitXMLDeclaration) {
    zorba_apiPINVOKE.SerializationOptions_setOmitXMLDeclaration(swigCPtr, (int)aOmitXMLDeclaration);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setStandalone(Standalone aStandalone) {
    zorba_apiPINVOKE.SerializationOptions_setStandalone(swigCPtr, (int)aStandalone);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setUndeclarePrefixes(UndeclarePrefixes aUndeclarePrefixes) {
    zorba_apiPINVOKE.SerializationOptions_setUndeclarePrefixes(swigCPtr, (int)aUndeclarePrefixes);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Generic name/value setter. Both strings are passed as given, with no checking on this side.
  /// </summary>
  public void setSerializerOption(string parameter, string value) {
    zorba_apiPINVOKE.SerializationOptions_setSerializerOption(swigCPtr, parameter, value);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The new native object is owned (true), so Dispose or the finalizer deletes it. A pending
  /// exception from creation is thrown after the chained constructor has stored the pointer.
  /// </summary>
  public SerializationOptions() : this(zorba_apiPINVOKE.new_SerializationOptions(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
