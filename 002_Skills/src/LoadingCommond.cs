/// <summary>
/// String constants grouped by class; the message entries carry their class name as a dotted
/// prefix, such as "Loading.Main", while title, error and other entries are bare words that a
/// caller gets only through these names.
/// </summary>
public class Loading
{
    /// <summary>
    /// ロード画面で使用するメッセージ
    /// </summary>
    public const string Main  = "Loading.Main";
    public const string First = "Loading.First";
    public const string Nomad = "Loading.Nomad";
    public const string Social = "Loading.Social";

    // タイトル部分
    public const string Feed    = "Feed";
    public const string Message = "Message";
    public const string Service = "Service";

    // エラー関連
    public const string Error      = "Error";
    public const string ErrorCode  = "ErrorCode";
    
    public const string Image      = "Image";
    public const string Contents   = "Contents";
    public const string Friend     = "Friend";
}

public class Warning
{
    /// <summary> コンテンツバージョンが更新されているときの警告メッセージ</summary>
    public const string Version  = "Warning.Version";
    public const string Security = "Warning.Security";
    
    /// <summary>
    /// Unlike Version and Security, this value has no "Warning." prefix.
    /// </summary>
    public const string URL = "URL";
}
