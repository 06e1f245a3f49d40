/*
 * Wraps a native item factory in a managed class whose methods each build one typed value or node
 * on the native side and return it as an Item. Every create method follows the same path. It
 * passes the factory handle and its arguments to a single zorba_apiPINVOKE entry point, with Item
 * and vector arguments sent as their native handles. It wraps the returned pointer in a new Item
 * that owns it, then rethrows any exception the native call left pending. The only shared state is
 * the factory's native handle and its ownership flag, which Dispose or the finalizer clear once;
 * after that, create calls pass a zero handle to the native side.
 */
namespace org.bramerel.api {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Implements IDisposable so callers can release the native factory at a known point instead of
/// waiting for the finalizer; the native object lives outside the garbage collector's view.
/// </summary>
public class ItemFactory : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper so the wrapper stays reachable for the length of
  /// each native call that receives it; set to a zero handle once the native object is released or
  /// handed off.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for deleting the native factory; Dispose deletes only
  /// when it is set, so a wrapper built with false never frees the pointer it holds.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Every other constructor funnels through here; cMemoryOwn decides whether Dispose will later
  /// call the native delete for cPtr.
  /// </summary>
  internal ItemFactory(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass a factory to native code: a null factory becomes a HandleRef with
  /// IntPtr.Zero, so the native side receives a null pointer rather than the managed call throwing.
  /// </summary>
  internal static HandleRef getCPtr(ItemFactory obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }


  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization; it reuses the
  /// same release path so the native factory is freed at most once either way.
  /// </summary>
  ~ItemFactory() {
    Dispose();
  }

  /// <summary>
  /// Virtual so a subclass can release its own state first; calling it twice is harmless, since the
  /// first call zeroes the handle and the second skips straight to SuppressFinalize.
  /// </summary>
  public virtual void Dispose() {
    // Serializes an explicit Dispose against any concurrent Dispose on the same object, so the
    // ownership check and the delete cannot run twice for one pointer.
    lock(this) {
      // A zero handle means the native object was already released or was never attached, so there
      // is nothing to delete.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete call, so even if the delete throws, a later
          // Dispose will not try to delete the same pointer again.
          swigCMemOwn = false;
          zorba_apiPINVOKE.delete_ItemFactory(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned the object, so a non-owning
        // wrapper also stops pointing at native memory it does not control.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Called on every Dispose, including repeat calls, so the finalizer never runs after an
      // explicit release.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Builds a new owned native factory from an opaque pointer wrapper; a null aItemFactory reaches
  /// the native constructor as a zero handle through getCPtr.
  /// </summary>
  public ItemFactory(SWIGTYPE_p_zorba__ItemFactory aItemFactory) : this(zorba_apiPINVOKE.new_ItemFactory__SWIG_0(SWIGTYPE_p_zorba__ItemFactory.getCPtr(aItemFactory)), true) {
    // The native constructor reports errors by recording a pending exception rather than throwing
    // across the boundary; this check turns it into a managed exception before the caller receives
    // the object.
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the other public constructor but takes an existing managed factory, passing its
  /// current handle, which is zero if that factory has been disposed or is null.
  /// </summary>
  public ItemFactory(ItemFactory aItemFactory) : this(zorba_apiPINVOKE.new_ItemFactory__SWIG_1(ItemFactory.getCPtr(aItemFactory)), true) {
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Representative of every create method: the string is marshalled to the native entry point, the
  /// returned pointer is wrapped with ownership true, and only then is the pending-exception check
  /// made.
  /// </summary>
  public Item createAnyURI(string aURI) {
    // Passing true makes the returned Item responsible for its native object, so the caller need
    // not keep the factory alive to keep the Item valid on the managed side.
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createAnyURI(swigCPtr, aURI), true);
    // The check comes after the native call because that call is what can set the pending
    // exception; when it fires, the caller receives an exception and not the Item.
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The parent, node name, type name and typed value go to the native side as handles; any of them
  /// given as null arrives there as a zero handle, with no check made here.
  /// </summary>
  public Item createAttributeNode(Item aParent, Item aNodeName, Item aTypeName, Item aTypedValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createAttributeNode__SWIG_0(swigCPtr, Item.getCPtr(aParent), Item.getCPtr(aNodeName), Item.getCPtr(aTypeName), Item.getCPtr(aTypedValue)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload that takes the typed value as an ItemVector instead of a single Item; the two
  /// overloads reach different native entry points, _SWIG_0 and _SWIG_1.
  /// </summary>
  public Item createAttributeNode(Item aParent, Item aNodeName, Item aTypeName, ItemVector aTypedValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createAttributeNode__SWIG_1(swigCPtr, Item.getCPtr(aParent), Item.getCPtr(aNodeName), Item.getCPtr(aTypeName), ItemVector.getCPtr(aTypedValue)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// aLength is passed alongside aData unchanged; nothing here compares it with the string's
  /// length, and aIsBase64 is forwarded as given to the native call.
  /// </summary>
  public Item createBase64Binary(string aData, uint aLength, bool aIsBase64) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createBase64Binary__SWIG_0(swigCPtr, aData, aLength, aIsBase64), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads the binary data from a native stream handle; the stream wrapper is passed as its
  /// pointer, and a null wrapper becomes a zero handle.
  /// </summary>
  public Item createBase64Binary(SWIGTYPE_p_std__istream aStream) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createBase64Binary__SWIG_1(swigCPtr, SWIGTYPE_p_std__istream.getCPtr(aStream)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createBoolean(bool aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createBoolean(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The argument is a C# char, a 16-bit value, and it is handed to the native call without
  /// narrowing or range checks on this side.
  /// </summary>
  public Item createByte(char aByte) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createByte(swigCPtr, aByte), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createCommentNode(Item aParent, string aContent) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createCommentNode(swigCPtr, Item.getCPtr(aParent), aContent), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createDate(string aDate) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDate__SWIG_0(swigCPtr, aDate), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Year, month and day are shorts and are forwarded as separate values, for example 2000, 2, 30
  /// goes through unchanged; any calendar validation happens only in the native call and surfaces
  /// through the pending-exception check.
  /// </summary>
  public Item createDate(short aYear, short aMonth, short aDay) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDate__SWIG_1(swigCPtr, aYear, aMonth, aDay), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createDateTime(string aDateTimeValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDateTime__SWIG_0(swigCPtr, aDateTimeValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Fractional seconds travel as a double, for example 5.25, while the time zone is a whole number
  /// of hours in a short; there is no separate minutes offset parameter.
  /// </summary>
  public Item createDateTime(short aYear, short aMonth, short aDay, short aHour, short aMinute, double aSecond, short aTimeZone_hours) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDateTime__SWIG_1(swigCPtr, aYear, aMonth, aDay, aHour, aMinute, aSecond, aTimeZone_hours), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The decimal is given as text so digits beyond double precision reach the native side
  /// unchanged; parsing failures surface through the pending-exception check.
  /// </summary>
  public Item createDecimal(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDecimal(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a binary double, so a value such as 0.1 reaches the native side already carrying double
  /// rounding, unlike the string overload of createDecimal.
  /// </summary>
  public Item createDecimalFromDouble(double aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDecimalFromDouble(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Despite the name, the parameter is a uint, so only values from 0 to 4294967295 can be passed
  /// through this method.
  /// </summary>
  public Item createDecimalFromLong(uint aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDecimalFromLong(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createDouble(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDouble__SWIG_0(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createDouble(double aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDouble__SWIG_1(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createDuration(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDuration__SWIG_0(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createDuration(short aYear, short aMonths, short aDays, short aHours, short aMinutes, double aSeconds) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDuration__SWIG_1(swigCPtr, aYear, aMonths, aDays, aHours, aMinutes, aSeconds), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createDayTimeDuration(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDayTimeDuration(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createYearMonthDuration(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createYearMonthDuration(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Both URIs are passed as strings; unlike the other node methods, no parent Item is taken.
  /// </summary>
  public Item createDocumentNode(string aBaseUri, string aDocUri) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDocumentNode(swigCPtr, aBaseUri, aDocUri), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Namespace bindings are passed as a StringPairVector handle; the two bool flags are forwarded
  /// unchanged to the native call.
  /// </summary>
  public Item createElementNode(Item aParent, Item aNodeName, Item aTypeName, bool aHasTypedValue, bool aHasEmptyValue, StringPairVector aNsBindings) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createElementNode__SWIG_0(swigCPtr, Item.getCPtr(aParent), Item.getCPtr(aNodeName), Item.getCPtr(aTypeName), aHasTypedValue, aHasEmptyValue, StringPairVector.getCPtr(aNsBindings)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same as the previous overload without the namespace bindings argument, and it uses a distinct
  /// native entry point rather than passing an empty vector.
  /// </summary>
  public Item createElementNode(Item aParent, Item aNodeName, Item aTypeName, bool aHasTypedValue, bool aHasEmptyValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createElementNode__SWIG_1(swigCPtr, Item.getCPtr(aParent), Item.getCPtr(aNodeName), Item.getCPtr(aTypeName), aHasTypedValue, aHasEmptyValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createFloat(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createFloat__SWIG_0(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createFloat(float aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createFloat__SWIG_1(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGDay(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGDay__SWIG_0(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGDay(short aDay) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGDay__SWIG_1(swigCPtr, aDay), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGMonth(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGMonth__SWIG_0(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGMonth(short aMonth) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGMonth__SWIG_1(swigCPtr, aMonth), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGMonthDay(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGMonthDay__SWIG_0(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGMonthDay(short aMonth, short aDay) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGMonthDay__SWIG_1(swigCPtr, aMonth, aDay), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGYear(short aYear) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGYear__SWIG_0(swigCPtr, aYear), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGYear(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGYear__SWIG_1(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGYearMonth(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGYearMonth__SWIG_0(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createGYearMonth(short aYear, short aMonth) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createGYearMonth__SWIG_1(swigCPtr, aYear, aMonth), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// aSize is forwarded with the text exactly as given; this method does not derive it from
  /// aHexData.
  /// </summary>
  public Item createHexBinary(string aHexData, uint aSize) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createHexBinary(swigCPtr, aHexData, aSize), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createInt(int aInt) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createInt(swigCPtr, aInt), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createInteger(string aInteger) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createInteger__SWIG_0(swigCPtr, aInteger), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createInteger(long aInteger) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createInteger__SWIG_1(swigCPtr, aInteger), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createLong(long aLong) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createLong(swigCPtr, aLong), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createNCName(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createNCName(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// No sign check is done here: a value such as 5 is passed through as is, and any rejection comes
  /// back only as a pending exception.
  /// </summary>
  public Item createNegativeInteger(long aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createNegativeInteger(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The parameter is unsigned, so the managed type alone rules out negative input; 0 is allowed by
  /// the type.
  /// </summary>
  public Item createNonNegativeInteger(ulong aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createNonNegativeInteger(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a signed long with no managed range check; any rejection of positive values is left to
  /// the native call.
  /// </summary>
  public Item createNonPositiveInteger(long aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createNonPositiveInteger(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createPiNode(Item aParent, string aTarget, string aContent, string aBaseUri) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createPiNode(swigCPtr, Item.getCPtr(aParent), aTarget, aContent, aBaseUri), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unsigned like createNonNegativeInteger; the managed type permits 0, and any rejection of it is
  /// left to the native call.
  /// </summary>
  public Item createPositiveInteger(ulong aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createPositiveInteger(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three-argument form carries an explicit prefix; the two-argument and one-string forms
  /// below go to their own native entry points.
  /// </summary>
  public Item createQName(string aNamespace, string aPrefix, string aLocalname) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createQName__SWIG_0(swigCPtr, aNamespace, aPrefix, aLocalname), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createQName(string aNamespace, string aLocalname) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createQName__SWIG_1(swigCPtr, aNamespace, aLocalname), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A single string holding the whole name is passed to the native side, which does any splitting.
  /// </summary>
  public Item createQName(string aQNameString) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createQName__SWIG_2(swigCPtr, aQNameString), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createShort(short aShort) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createShort(swigCPtr, aShort), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createString(string aString) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createString(swigCPtr, aString), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createTextNode(Item aParent, string aContent) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createTextNode(swigCPtr, Item.getCPtr(aParent), aContent), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The four-argument form carries a time zone in whole hours; the three-argument form below omits
  /// it and reaches a different native entry point.
  /// </summary>
  public Item createTime(short aHour, short aMinute, double aSecond, short aTimeZone_hours) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createTime__SWIG_0(swigCPtr, aHour, aMinute, aSecond, aTimeZone_hours), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Omits the time zone rather than passing a default, so the native side decides how a time
  /// without one is represented.
  /// </summary>
  public Item createTime(short aHour, short aMinute, double aSecond) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createTime__SWIG_1(swigCPtr, aHour, aMinute, aSecond), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createTime(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createTime__SWIG_2(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createUnsignedByte(byte aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createUnsignedByte(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createUnsignedInt(uint aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createUnsignedInt(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createUnsignedLong(ulong aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createUnsignedLong(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Item createUnsignedShort(ushort aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createUnsignedShort(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Needs only the factory handle; there is no argument to marshal.
  /// </summary>
  public Item createJSONNull() {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createJSONNull(swigCPtr), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes an opaque wrapper over a native vector of Item pairs, passed as its raw handle.
  /// </summary>
  public Item createJSONObject(SWIGTYPE_p_std__vectorT_std__pairT_Item_Item_t_t aNames) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createJSONObject__SWIG_0(swigCPtr, SWIGTYPE_p_std__vectorT_std__pairT_Item_Item_t_t.getCPtr(aNames)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Builds the object from a StringPairVector, so this form reaches a different native entry point
  /// than the Item-pair overload.
  /// </summary>
  public Item createJSONObject(StringPairVector aNames) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createJSONObject__SWIG_1(swigCPtr, StringPairVector.getCPtr(aNames)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The array contents are passed as an ItemVector handle; a null vector reaches the native side
  /// as a zero handle.
  /// </summary>
  public Item createJSONArray(ItemVector aItems) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createJSONArray__SWIG_0(swigCPtr, ItemVector.getCPtr(aItems)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload taking a StringVector; the two array overloads differ only in the vector type and the
  /// native entry point.
  /// </summary>
  public Item createJSONArray(StringVector aItems) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createJSONArray__SWIG_1(swigCPtr, StringVector.getCPtr(aItems)), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same parameter layout as createDateTime, including the whole-hour time zone, but it reaches a
  /// separate native entry point.
  /// </summary>
  public Item createDateTimeStamp(short aYear, short aMonth, short aDay, short aHour, short aMinute, double aSecond, short aTimeZone_hours) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDateTimeStamp__SWIG_0(swigCPtr, aYear, aMonth, aDay, aHour, aMinute, aSecond, aTimeZone_hours), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// String form of createDateTimeStamp; parsing happens only in the native call, and failures come
  /// back through the pending-exception check.
  /// </summary>
  public Item createDateTimeStamp(string aValue) {
    Item ret = new Item(zorba_apiPINVOKE.ItemFactory_createDateTimeStamp__SWIG_1(swigCPtr, aValue), true);
    if (zorba_apiPINVOKE.SWIGPendingException.Pending) throw zorba_apiPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
