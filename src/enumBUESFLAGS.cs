namespace ElveRo.SCommWrapper
{
    /// <summary>
    /// Only one flag is defined, and its value 0x0001 is a single bit.
    /// </summary>
    public enum enumBUESFLAGS
    {
        BUES_RAW_MODE = 0x0001        /* turn the raw mode on for async communication */
    }
}
