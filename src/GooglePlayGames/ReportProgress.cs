#if UNITY_ANDROID || (UNITY_IPHONE && !NO_GPGS) || (UNITY_WSA_10_0 && ENABLE_DOTNET)
namespace GooglePlayGames {
  /// <summary>
  /// Report progress callback method.
  /// </summary>
  /// <remarks> The callback method has the
  /// <c>callback(string, double, <see cref="System.Action"/>(<c>bool</c>))</c>
  /// signature where the arguments are:
  /// <c>achievementID</c>, <c>progress</c>, and <c>callback</c>, in order.</remarks>
  internal delegate void ReportProgress(string id, double progress,
                                                       System.Action<bool> callback);
}
#endif
