/// <summary>
/// All available aligment enum for admob
/// </summary>
public enum Alignment {
    /// <summary>
    /// Ad placement choices on the screen.
    /// </summary>
    None,
    LeftTop,
    RightTop,
    LeftBot,
    RightBot,
    MiddleTop,
    MiddleBot
}
