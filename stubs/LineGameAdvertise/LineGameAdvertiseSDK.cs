// Stands in for the ad SDK's native object. Inert: with no ad service to reach, initialize fails,
// a banner reports failure with an error, and there is no cookie data.
namespace LineGameAdvertise {
using System;

public class LineGameAdvertiseSDK : IDisposable {
  public enum LineGameAdvertiseActionType {
    None
  }

  public delegate void ShowBannerCallbackDelegate(bool isSuccess, LineGameAdvertiseActionType actionType, Error error);

  public static LineGameAdvertiseSDK getInstance() {
    return new LineGameAdvertiseSDK();
  }

  public bool initialize(LineGameAdvertiseConfiguration config) {
    return false;
  }

  public void showBanner(ShowBannerCallbackDelegate callback) {
    callback(false, LineGameAdvertiseActionType.None, new Error(-1, "not initialized"));
  }

  public string getGData() {
    return string.Empty;
  }

  public void Dispose() {
  }
}

public class Error {
  int _code;
  string _message;

  public Error(int code, string message) {
    _code = code;
    _message = message;
  }

  public int getCode() {
    return _code;
  }

  public string getMessage() {
    return _message;
  }
}

}
