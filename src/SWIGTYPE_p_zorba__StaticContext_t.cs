/*
 * Holds a native pointer as a HandleRef whose owner object is this instance, which keeps the
 * instance alive across a native call; no cleanup is defined.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_zorba__StaticContext_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__StaticContext_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_zorba__StaticContext_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__StaticContext_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
