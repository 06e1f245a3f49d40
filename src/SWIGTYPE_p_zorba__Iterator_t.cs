/*
 * Keeps a native pointer in a HandleRef so other wrappers can hand it to native calls through
 * getCPtr; nothing here releases it, and the protected constructor leaves it zero.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_zorba__Iterator_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__Iterator_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_zorba__Iterator_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__Iterator_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
