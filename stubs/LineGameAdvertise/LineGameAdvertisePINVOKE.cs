// Stands in for the ad SDK's native bridge (the generated P/Invoke class). Compiled into the game
// assembly beside LineGameAdvertiseConfiguration. A configuration is a managed table of values
// behind a handle; the SDK side is inert: there is no ad service to reach.
namespace LineGameAdvertise {
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

class LineGameAdvertisePINVOKE {
  public class SWIGPendingException {
    /// <summary>
    /// In SWIG's generated class, Pending reports whether native code has set an exception for the
    /// managed wrapper to rethrow, and Retrieve hands that exception over. This stub never has one,
    /// so Pending is always false and Retrieve gives null.
    /// </summary>
    public static bool Pending { get { return false; } }
    public static Exception Retrieve() { return null; }
  }

  static readonly Dictionary<IntPtr, Dictionary<string, object>> _configs = new Dictionary<IntPtr, Dictionary<string, object>>();
  static long _next;

  static IntPtr New(Dictionary<string, object> values) {
    lock (_configs) {
      // Handles are sequential numbers starting at 1, not addresses of native objects. A handle is
      // therefore never IntPtr.Zero, and one that has been deleted is never issued again.
      IntPtr ptr = new IntPtr(++_next);
      _configs[ptr] = values;
      return ptr;
    }
  }
  static Dictionary<string, object> Of(HandleRef ptr) {
    lock (_configs) {
      return _configs[ptr.Handle];
    }
  }
  static IntPtr Set(HandleRef ptr, string key, object value) {
    Of(ptr)[key] = value;
    return ptr.Handle;
  }
  static string Get(HandleRef ptr, string key) {
    object value;
    return Of(ptr).TryGetValue(key, out value) ? (string)value : string.Empty;
  }

  public static IntPtr new_LineGameAdvertiseConfiguration__SWIG_0(string appId) {
    return New(new Dictionary<string, object> { { "appId", appId } });
  }
  public static IntPtr new_LineGameAdvertiseConfiguration__SWIG_1(HandleRef rhs) {
    return New(new Dictionary<string, object>(Of(rhs)));
  }
  public static void delete_LineGameAdvertiseConfiguration(HandleRef ptr) {
    lock (_configs) {
      _configs.Remove(ptr.Handle);
    }
  }
  public static IntPtr LineGameAdvertiseConfiguration_CopyData(HandleRef ptr, HandleRef rhs) {
    Dictionary<string, object> values = Of(ptr);
    values.Clear();
    foreach (KeyValuePair<string, object> pair in Of(rhs)) values[pair.Key] = pair.Value;
    return ptr.Handle;
  }
  public static bool LineGameAdvertiseConfiguration_Equals(HandleRef ptr, HandleRef rhs) {
    Dictionary<string, object> a = Of(ptr), b = Of(rhs);
    if (a.Count != b.Count) return false;
    foreach (KeyValuePair<string, object> pair in a) {
      object value;
      if (!b.TryGetValue(pair.Key, out value) || !Equals(value, pair.Value)) return false;
    }
    return true;
  }
  public static bool LineGameAdvertiseConfiguration_OpNotEqual(HandleRef ptr, HandleRef rhs) {
    return !LineGameAdvertiseConfiguration_Equals(ptr, rhs);
  }

  public static string LineGameAdvertiseConfiguration_getApplicationIdentifier(HandleRef ptr) { return Get(ptr, "appId"); }
  public static IntPtr LineGameAdvertiseConfiguration_setApplicationIdentifier(HandleRef ptr, string value) { return Set(ptr, "appId", value); }
  public static string LineGameAdvertiseConfiguration_getGamePhase(HandleRef ptr) { return Get(ptr, "gamePhase"); }
  public static IntPtr LineGameAdvertiseConfiguration_setGamePhase(HandleRef ptr, string value) { return Set(ptr, "gamePhase", value); }
  public static string LineGameAdvertiseConfiguration_getUserId(HandleRef ptr) { return Get(ptr, "userId"); }
  public static IntPtr LineGameAdvertiseConfiguration_setUserId(HandleRef ptr, string value) { return Set(ptr, "userId", value); }
  public static string LineGameAdvertiseConfiguration_getCountryCode(HandleRef ptr) { return Get(ptr, "countryCode"); }
  public static IntPtr LineGameAdvertiseConfiguration_setCountryCode(HandleRef ptr, string value) { return Set(ptr, "countryCode", value); }
  public static string LineGameAdvertiseConfiguration_getServiceName(HandleRef ptr) { return Get(ptr, "serviceName"); }
  public static IntPtr LineGameAdvertiseConfiguration_setServiceName(HandleRef ptr, string value) { return Set(ptr, "serviceName", value); }
  public static string LineGameAdvertiseConfiguration_getServiceVersion(HandleRef ptr) { return Get(ptr, "serviceVersion"); }
  public static IntPtr LineGameAdvertiseConfiguration_setServiceVersion(HandleRef ptr, string value) { return Set(ptr, "serviceVersion", value); }
  public static string LineGameAdvertiseConfiguration_getSiteKey(HandleRef ptr) { return Get(ptr, "siteKey"); }
  public static IntPtr LineGameAdvertiseConfiguration_setSiteKey(HandleRef ptr, string value) { return Set(ptr, "siteKey", value); }
  public static string LineGameAdvertiseConfiguration_getInventoryKey(HandleRef ptr) { return Get(ptr, "inventoryKey"); }
  public static IntPtr LineGameAdvertiseConfiguration_setInventoryKey(HandleRef ptr, string value) { return Set(ptr, "inventoryKey", value); }
  public static bool LineGameAdvertiseConfiguration_getDebugMode(HandleRef ptr) {
    object value;
    return Of(ptr).TryGetValue("debugMode", out value) && (bool)value;
  }
  public static IntPtr LineGameAdvertiseConfiguration_setDebugMode(HandleRef ptr, bool value) { return Set(ptr, "debugMode", value); }
}

}
