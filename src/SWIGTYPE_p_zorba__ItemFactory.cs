/*
 * Wraps a raw native pointer for interop without owning it; the HandleRef names this wrapper as
 * its owner object, which keeps the wrapper reachable during a native call.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_zorba__ItemFactory {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__ItemFactory(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_zorba__ItemFactory() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__ItemFactory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
