namespace CsLib {
    /// <summary>
    /// What the library needs to know of the running application (GvApp implements it): its names
    /// for dialog titles and event-log sources and the Interlocution that shows notices.
    /// </summary>
    public interface IApp {
        string ProductName { get; }
        string NameShort { get; }
        string DialogTitlebarPrefix { get; }
        string ProductIdentificationPrefix { get; }
        IInterlocution TheInterlocution { get; }
    }
} // namespace
