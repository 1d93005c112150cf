namespace AUForCWDC8
{
    /// <summary>
    /// Component an <see cref="AUError"/> comes from.
    /// </summary>
    public enum AUErrorComponentID : byte
    {
        /// <summary>The updater library (LaunchChecker).</summary>
        AU = 1,

        /// <summary>This wrapper.</summary>
        AUForCWDC8 = 2
    }

    /// <summary>
    /// Error codes of the updater library.
    /// </summary>
    public enum AUErrorID : ushort
    {
        /// <summary>No error.</summary>
        OK = 0,

        /// <summary>Any code that is not defined here.</summary>
        Unkown = 0xFFFF
    }

    /// <summary>
    /// Kind of work a progress report is about.
    /// </summary>
    public enum AUWActionType
    {
        /// <summary>A component is being downloaded.</summary>
        Download = 1,

        /// <summary>A component is being installed.</summary>
        Install = 2
    }

    /// <summary>
    /// Receives the progress of <see cref="AUWrapper.UpdateComponents"/>.
    /// </summary>
    /// <returns>false to cancel the update.</returns>
    public delegate bool AUWComponentsProgressCB(AUWActionType actionType, uint progress, string currentComponentID, uint currentComponentNum, uint totalComponentNum, ulong currentComponentSum, ulong totalComponentSum);
}
