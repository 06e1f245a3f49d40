/*
 * Wraps a native pointer without owning it, so it has no Dispose and nothing here frees the data
 * behind it; getCPtr maps a null wrapper to a zero handle.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__vectorT_std__pairT_Item_Item_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_std__pairT_Item_Item_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_std__pairT_Item_Item_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_std__pairT_Item_Item_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
