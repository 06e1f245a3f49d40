/*
 * Carries an opaque native pointer inside a HandleRef for passing to native calls; it defines no
 * Dispose or finalizer, so it never frees that pointer.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_zorba__Error {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__Error(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_zorba__Error() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__Error obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
