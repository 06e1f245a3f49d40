/*
 * Holds an opaque native pointer in a HandleRef, which internal code reads through getCPtr to pass
 * to unmanaged calls.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_zorba__SequenceType {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__SequenceType(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_zorba__SequenceType() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__SequenceType obj) {
    // A null wrapper maps to a zero pointer, so no null check is needed.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
