namespace CsLib {
    /// <summary>
    /// The message window's log of messages.
    /// </summary>
    public static class MessageLogger {
        /// <summary>
        /// How many messages the message window keeps when the registry names no other count.
        /// </summary>
        public const int DefaultMaximumMessageCount = 1000;
    }
} // namespace
