/*
 * Wraps a native configuration object in a managed class whose accessors forward to the
 * LineGameAdvertisePINVOKE layer, passing the held handle. Public constructors create a native
 * object that the wrapper owns and deletes on Dispose or finalization, while the internal
 * constructor can wrap a pointer without taking ownership. Each setter returns such a non-owning
 * wrapper so calls can be chained. Most native calls are followed by a check of
 * SWIGPendingException, so an error recorded on the native side is rethrown as a managed exception
 * before the result is used.
 */
namespace LineGameAdvertise {
using System;
using System.Runtime.InteropServices;

public class LineGameAdvertiseConfiguration : IDisposable {
  /// <summary>
  /// Handle to the native object; HandleRef keeps this wrapper reachable for the length of a native
  /// call, so the finalizer cannot free the object mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for deleting the native object; Dispose clears it before
  /// deleting.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer; with cMemoryOwn false, Dispose only forgets the handle and leaves
  /// the native object alive.
  /// </summary>
  internal LineGameAdvertiseConfiguration(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// The native side creates the object from appId and this wrapper owns it; a pending native
  /// exception is rethrown here, so a half-built instance is never handed out.
  /// </summary>
  public LineGameAdvertiseConfiguration(string appId) : this(LineGameAdvertisePINVOKE.new_LineGameAdvertiseConfiguration__SWIG_0(appId), true) {
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds a new native object from rhs's handle and owns it; a null rhs is passed as a zero
  /// handle via getCPtr.
  /// </summary>
  public LineGameAdvertiseConfiguration(LineGameAdvertiseConfiguration rhs) : this(LineGameAdvertisePINVOKE.new_LineGameAdvertiseConfiguration__SWIG_1(LineGameAdvertiseConfiguration.getCPtr(rhs)), true) {
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Null maps to a zero handle, so native calls receive a null pointer instead of failing with a
  /// managed NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(LineGameAdvertiseConfiguration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reuses Dispose so an owning wrapper that was never disposed still frees its native object.
  /// </summary>
  ~LineGameAdvertiseConfiguration() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means already disposed, so repeated Dispose calls do nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete so no later call can delete the same native object twice.
          swigCMemOwn = false;
          LineGameAdvertisePINVOKE.delete_LineGameAdvertiseConfiguration(swigCPtr);
        }
        // Zeroed for non-owning wrappers too, so this wrapper cannot be used to reach the native
        // object after Dispose.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // The native object is released or was never owned at this point, so the finalizer has
      // nothing left to do.
      GC.SuppressFinalize(this);
    }
  }

  public string getApplicationIdentifier() {
    string ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_getApplicationIdentifier(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns a non-owning wrapper around the pointer the native setter returns; disposing it never
  /// deletes anything, so the owning instance must stay alive while the result is used.
  /// </summary>
  public LineGameAdvertiseConfiguration setApplicationIdentifier(string appId) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_setApplicationIdentifier(swigCPtr, appId), false);
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getGamePhase() {
    string ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_getGamePhase(swigCPtr);
    return ret;
  }

  public LineGameAdvertiseConfiguration setGamePhase(string gamePhase) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_setGamePhase(swigCPtr, gamePhase), false);
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getUserId() {
    string ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_getUserId(swigCPtr);
    return ret;
  }

  public LineGameAdvertiseConfiguration setUserId(string userId) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_setUserId(swigCPtr, userId), false);
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getCountryCode() {
    string ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_getCountryCode(swigCPtr);
    return ret;
  }

  public LineGameAdvertiseConfiguration setCountryCode(string contryCode) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_setCountryCode(swigCPtr, contryCode), false);
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getServiceName() {
    string ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_getServiceName(swigCPtr);
    return ret;
  }

  public LineGameAdvertiseConfiguration setServiceName(string serviceName) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_setServiceName(swigCPtr, serviceName), false);
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getServiceVersion() {
    string ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_getServiceVersion(swigCPtr);
    return ret;
  }

  public LineGameAdvertiseConfiguration setServiceVersion(string serviceVersion) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_setServiceVersion(swigCPtr, serviceVersion), false);
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getSiteKey() {
    string ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_getSiteKey(swigCPtr);
    return ret;
  }

  public LineGameAdvertiseConfiguration setSiteKey(string siteKey) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_setSiteKey(swigCPtr, siteKey), false);
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public string getInventoryKey() {
    string ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_getInventoryKey(swigCPtr);
    return ret;
  }

  public LineGameAdvertiseConfiguration setInventoryKey(string inventoryKey) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_setInventoryKey(swigCPtr, inventoryKey), false);
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool getDebugMode() {
    bool ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_getDebugMode(swigCPtr);
    return ret;
  }

  public LineGameAdvertiseConfiguration setDebugMode(bool isDebug) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_setDebugMode(swigCPtr, isDebug), false);
    return ret;
  }

  /// <summary>
  /// Like the setters, the result does not own its pointer; a null rhs reaches the native call as a
  /// zero handle.
  /// </summary>
  public LineGameAdvertiseConfiguration CopyData(LineGameAdvertiseConfiguration rhs) {
    LineGameAdvertiseConfiguration ret = new LineGameAdvertiseConfiguration(LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_CopyData(swigCPtr, LineGameAdvertiseConfiguration.getCPtr(rhs)), false);
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// An overload taking this type, not an override of object.Equals; the comparison is made by the
  /// native call, not by comparing handles.
  /// </summary>
  public bool Equals(LineGameAdvertiseConfiguration rhs) {
    bool ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_Equals(swigCPtr, LineGameAdvertiseConfiguration.getCPtr(rhs));
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns whatever the native not-equal operation decides, so it need not be recomputed from
  /// Equals on the managed side.
  /// </summary>
  public bool OpNotEqual(LineGameAdvertiseConfiguration rhs) {
    bool ret = LineGameAdvertisePINVOKE.LineGameAdvertiseConfiguration_OpNotEqual(swigCPtr, LineGameAdvertiseConfiguration.getCPtr(rhs));
    if (LineGameAdvertisePINVOKE.SWIGPendingException.Pending) throw LineGameAdvertisePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
