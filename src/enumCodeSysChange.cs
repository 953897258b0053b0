/*
 * Holds a single code, PCD_SYSCHG_SBUS, with value zero.
 */
namespace ElveRo.SCommWrapper
{
    public enum enumCodeSysChange
    {
        PCD_SYSCHG_SBUS = 0x00
    } 
}
