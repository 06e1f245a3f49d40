/*
 * Opaque pointer holder: getCPtr returns the stored HandleRef, or a zero one for null, so callers
 * can pass either form to a native call without checks.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_zorba__StaticCollectionManager {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_zorba__StaticCollectionManager(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_zorba__StaticCollectionManager() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_zorba__StaticCollectionManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
