namespace Shared
{
    /// <summary>
    /// Where a view sits in its parent; Frame keeps the X and Y that were set.
    /// </summary>
    public enum Gravity
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        CenterVertical,
        CenterHorizontal,
        Frame,
    }

    /// <summary>
    /// How a view comes in when it is refreshed; None plays nothing.
    /// </summary>
    public enum Animate
    {
        None,
        DownToUp,
        UpToDown,
        LeftToRight,
        RightToLeft,
        Rotation,
    }

    public enum Device
    {
        Android,
        IOS,
    }

    public enum AMPopTipDirection
    {
    }

    /// <summary>
    /// Where the text sits inside a control.
    /// </summary>
    public enum TextAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
    }
}
