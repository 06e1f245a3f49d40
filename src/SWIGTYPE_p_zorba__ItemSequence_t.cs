/*
 * Pointer-only wrapper that stores a native address as a HandleRef and offers no way to free it.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_zorba__ItemSequence_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__ItemSequence_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_zorba__ItemSequence_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Null input gives a zero HandleRef rather than throwing.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__ItemSequence_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
