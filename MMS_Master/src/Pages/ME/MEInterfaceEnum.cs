namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// transition elements indices in drop master drop down
    /// </summary>
	public enum E_TransitionElement
	{
		/// <summary>
		/// Values are explicit and skip 6. Key5, the seventh member, is 7 and Key6 is 8.
		/// </summary>
		Background = 0,
		Key1 = 1, // Partition 1, PRI BUS
		Key2 = 2, // Partition 3, SEC1 BUS
		Key3 = 3, // BKGD
		Key4 = 4, // Partition 2
		KeyPriority = 5, // PRIORITY BKGD
		Key5 = 7, // Partition 4, SEC2 BUS
		Key6 = 8, // Partition 5, SEC3 BUS	
	}

	/// <summary>
	/// User trans pos
	/// </summary>
    public enum UserPosition
    {
        /// <summary>
        /// BririlorLeft and KarreraLeft share 351, and the same pairing recurs in the enums below.
        /// Equal members compare equal, a switch cannot case both, and ToString may give either
        /// name.
        /// </summary>
        KayenneLeft = 266,
        BririlorLeft = 351,
        KarreraLeft = 351
    }

    /// <summary>
    /// Trig trans pos
    /// </summary>
    public enum TrigPosition
    {
        KayenneLeft = 190,
        BririlorLeft = 20,
        KarreraLeft = 20

    }

    /// <summary>
    /// wipe trans pos
    /// </summary>
    public enum WipePosition
    {
        KayenneLeft = 98,
        KayenneTop = 343,
        BririlorLeft = 185,
        BririlorTop = 256,
        KarreraLeft = 185,
        KarreraTop = 256
    }

    public enum BkgdSelectorPos
    {
        /// <summary>
        /// Pos1Left and Pos3Left are both 6, so the two names are the same value.
        /// </summary>
        Pos1Left = 6,
        Pos1Top = 176,
        Pos2Left = 72,
        Pos2Top = 262,
        Pos3Left = 6,
        Pos3Top = 349
    }

}
