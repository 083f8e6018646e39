namespace KSP.Controls
{
    /// <summary>
    /// Rows of the soft panel. Row0 is the top row of small buttons, Rows 1 to 3 are the big source
    /// rows. The rows count from the top as the panel stripe rows do, so a row casts to
    /// SharedEnums.PanelStripeButtonRows.
    /// </summary>
    public enum KSPPanelRow
    {
        None = -1,
        Row0,
        Row1,
        Row2,
        Row3,
        First = Row0
    }

    /// <summary>
    /// Lamp state of a panel button. Each state picks a bitmap of the button's colour set.
    /// </summary>
    public enum TallyState
    {
        None,
        Off,
        Low,
        Med,
        High,
        Preview,
        OnAir,
        Blink
    }

    /// <summary>
    /// Colour sets of the panel buttons; each name is part of the bitmap file names.
    /// </summary>
    public enum ColorSet
    {
        White,
        Red,
        LightRed,
        Green,
        LightGreen,
        Yellow,
        LightYellow,
        Orange,
        LightOrange,
        Magenta,
        LightMagenta,
        Cyan,
        LightBlue,
        Purple
    }

    /// <summary>
    /// Travel of the lever arm: a stroke that reaches the end reverses it.
    /// </summary>
    public enum LeverArmDirection
    {
        Forward,
        Reverse
    }

    /// <summary>
    /// A source button of the panel rows.
    /// </summary>
    public interface IKSPPanelButton
    {
        TallyState Tally { get; set; }
        ColorSet ButtonColor { get; set; }
        System.Windows.Forms.Keys KeyBinding { get; set; }
        string SourceName { get; set; }
        int SourceNumber { get; set; }
        uint ButtonNumber { get; set; }
        KSPPanelRow PanelRow { get; set; }
    }
}
