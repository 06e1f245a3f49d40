/*
 * Keeps an opaque native pointer in a HandleRef owned by this wrapper, so the wrapper stays
 * reachable while the pointer is in use.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_zorba__XmlDataManager_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__XmlDataManager_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Subclasses built this way hold a zero pointer with no owner.
  /// </summary>
  protected SWIGTYPE_p_zorba__XmlDataManager_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__XmlDataManager_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
