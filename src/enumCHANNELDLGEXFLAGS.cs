/*
 * Declares a single bit flag with value 1, meant for OR-combined int masks.
 */
namespace ElveRo.SCommWrapper
{
public enum enumCHANNELDLGEXFLAGS: int
{
    CHANNELEX_MERGE = (1 << 0),
}

}
