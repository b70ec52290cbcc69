/// <summary>
/// How the trial window was closed. None is the default and is never assigned.
/// </summary>
public enum DialogOutcome {
    None,
    Accept,
    Cancel
}
