/*
 * Wraps a native constants object with the same owned-handle Dispose pattern as the other
 * wrappers, and nests enums that name mode choices.
 */
namespace org.bramerel.api {

using System;
using System.Runtime.InteropServices;

public class ZorbaConstants : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    internal ZorbaConstants(IntPtr cPtr, bool cMemoryOwn) {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ZorbaConstants obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ZorbaConstants() {
      Dispose();
    }

    public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_ZorbaConstants(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates and owns a native constants object, which Dispose deletes.
  /// </summary>
  public ZorbaConstants() : this(zorba_apiPINVOKE.new_ZorbaConstants(), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Enum values follow declaration order: the first member is 0 and the second 1, so reordering
  /// members changes their integer values.
  /// </summary>
  public enum BoundarySpaceMode {
    PRESERVE_SPACE,
    STRIP_SPACE
  };

  public enum ConstructionMode {
    PRESERVE_CONSTRUCTION,
    STRIP_CONSTRUCTION
  };

  public enum InheritMode {
    INHERIT,
    NO_INHERIT
  };

  public enum OrderEmptyMode {
    EMPTY_GREATEST,
    EMPTY_LEAST
  };

  public enum OrderingMode {
    ORDERED,
    UNORDERED
  };

  public enum PreserveMode {
    PRESERVE,
    NO_PRESERVE
  };

  /// <summary>
  /// The only three-member enum here: VALIDATE_SKIP is 0, VALIDATE_LAX 1 and VALIDATE_STRICT 2.
  /// </summary>
  public enum RevalidationMode {
    VALIDATE_SKIP,
    VALIDATE_LAX,
    VALIDATE_STRICT
  };

  public enum XPath1_0CompatibleMode {
    XPATH2_0,
    XPATH1_0
  };

}

}
