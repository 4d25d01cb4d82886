namespace GooglePlayGames.BasicApi {
/// <summary>
/// Places where an invitation notification, a notification or another modal popup can be shown.
/// </summary>
  public enum Gravity {
    /// <summary>
    /// This enum has no [Flags], so any value outside these names prints as a bare number.
    /// </summary>
    TOP = 0x30 ,
    BOTTOM = 0x50 ,
    LEFT = 0x03 ,
    RIGHT = 0x05 ,
    CENTER_HORIZONTAL = 0x01 ,
  };
}
